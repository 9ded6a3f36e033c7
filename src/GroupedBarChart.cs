/*
 * A WinForms control that stacks one tile per bucket key in a scrolling panel, ordered by each
 * bucket's largest weight. A status indicator above the tiles lists the key -1 items, or shows "No
 * data" when nothing matches. SetGroups must run before slider events, because percentage and
 * threshold modes read the dictionaries it stores. Every change goes through SetUpButtonsStateBy,
 * which rebuilds the panel and records the shown set in _epaBuckets for slicer mode. The control
 * widens by one scrollbar width when the stacked tiles overflow its height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SSMSToolsPackFeatures.SqlEPA;

internal sealed partial class GroupedBarChart : UserControl
{
    private readonly List<PictureTooltipControl> _buttons;
    private StatusIndicator _statusIndicator;
    private IDictionary<long, IList<InvoiceLine>> _epaBuckets;
    /// <summary>
    /// Width captured right after InitializeComponent, so it holds the designer size of 240;
    /// UpdateWidthIfNeeded only ever adds a scrollbar width to it.
    /// </summary>
    private int _fullWidth;
    /// <summary>
    /// Bottom of the last control placed in the panel. It is not reset when the panel is cleared,
    /// so UpdateWidthIfNeeded also checks that a tile is visible.
    /// </summary>
    private int _lastButtonBottom;
    private int _numberOfBuckets;
    private double _sliderPercentage;
    private IContainer _components;
    private Panel _emptyMessagePanel;
    private ToolTip _toolTip;
    private ImageSlider _slider;
    private Label _emptyMessageLabel;
    private IDictionary<long, IList<InvoiceLine>> _percentageGroups;
    private IDictionary<long, IList<InvoiceLine>> _thresholdGroups;

    internal GroupedBarChart(IEnumerable<PictureTooltipControl> buckets)
    {
        InitializeComponent();
        this._buttons = buckets.ToList();
        this._numberOfBuckets = this._buttons.Count;
        this._epaBuckets = new Dictionary<long, IList<InvoiceLine>>();
        this._statusIndicator = new StatusIndicator();
        // The indicator is not added to any container here; SetUpButtonsStateBy adds it to the
        // panel when it is shown, at this fixed top position.
        this._statusIndicator.Location = new Point(3, 3);
        this._sliderPercentage = EPACustomSettings.Default().SliderStartingPercentage / 100.0;
        this._fullWidth = this.Width;
        this.Dock = DockStyle.Left;
        this._slider.AddValueChangedHandler(OnSliderValueChanged);
    }

    private void OnSliderValueChanged(object sender, SampleEventArgs e)
    {
        // The event's mode picks the handler: 1 sets the percentage, 2 the threshold, 3 the
        // slicer state. The summary is refreshed after any of them.
        if (e.GetMode() == 2)
        {
            this.OnThresholdChanged(e.GetPercent());
        }
        else if (e.GetMode() == 1)
        {
            this.OnSliderPercentageChanged(e.GetPercent());
        }
        else if (e.GetMode() == 3)
        {
            this.OnSlicerStateChanged(e.GetPercent());
        }

        this.UpdateSummary();
    }

    private void UpdateSummary()
    {
        // Only tiles added by the last rebuild are in the panel, so this counts the buckets that
        // passed the slider filter, for example "4 / 10".
        int count = _emptyMessagePanel.Controls.OfType<PictureTooltipControl>().Count();
        _emptyMessageLabel.Text = count + " / " + _numberOfBuckets;
        _toolTip.SetToolTip(_emptyMessageLabel,
            $"Full percentage buckets: {count}{Environment.NewLine}All buckets {_numberOfBuckets}");
    }

    internal void SetGroups(IDictionary<long, IList<InvoiceLine>> epaBuckets)
    {
        this.ResetEntries();
        // Both modes start from the same dictionary. Threshold filtering builds a new dictionary
        // and never replaces these.
        this._percentageGroups = epaBuckets;
        this._thresholdGroups = epaBuckets;
        // A 0.0 percentage shows every tile whose load is not below zero.
        this.SetUpButtonsStateBy(0.0, epaBuckets);
        this.UpdateSummary();
    }

    internal void ResetEntries()
    {
        this._buttons.ForEach(button => button.ResetHighlight());
    }

    internal void ShowEntry(PictureTooltipControl button)
    {
        button.ApplyStatusColor();
    }

    private void OnSliderPercentageChanged(double percentage)
    {
        this._sliderPercentage = percentage;
        this.UpdateForPercentage(percentage, this._percentageGroups);
    }

    private void OnThresholdChanged(double threshold)
    {
        // The slider value is rebuilt with 0.0, and _epaBuckets becomes the filtered set, so a
        // later slicer change filters within it.
        this.UpdateForThreshold(threshold, this._thresholdGroups);
    }

    private void UpdateForPercentage(double percentage, IDictionary<long, IList<InvoiceLine>> groups)
    {
        this.SetUpButtonsStateBy(percentage, groups);
    }

    /// <summary>
    /// Keeps only the findings that weigh at least the threshold; an operator left with none loses
    /// its tile. The plan's own findings (key -1) stay as they are.
    /// </summary>
    private void UpdateForThreshold(double threshold, IDictionary<long, IList<InvoiceLine>> groups)
    {
        Dictionary<long, IList<InvoiceLine>> kept = groups
            .Select(pair => new KeyValuePair<long, IList<InvoiceLine>>(pair.Key,
                pair.Key == -1L ? pair.Value : pair.Value.Where(line => line.GetWeight() >= threshold).ToList()))
            .Where(pair => pair.Key == -1L || pair.Value.Count > 0)
            .ToDictionary(pair => pair.Key, pair => pair.Value);
        this.SetUpButtonsStateBy(0.0, kept);
    }

    private string ShortenText(string text)
    {
        // For example, a 40-character text becomes its first 27 characters plus "...", so the
        // result is 30 characters.
        if (text.Length <= 30)
        {
            return text;
        }

        return text.Substring(0, 27) + "...";
    }

    private void OnSlicerStateChanged(double percentage)
    {
        // Works on whatever set the last rebuild showed, which may be the threshold-filtered one.
        this.SetUpButtonsStateBy(percentage, this._epaBuckets);
    }

    private void SetUpButtonsStateBy(double percentage, IDictionary<long, IList<InvoiceLine>> epaBuckets)
    {
        if (epaBuckets == null)
        {
            throw new ArgumentNullException("sessions");
        }

        // Only tiles whose GetIndex is a key in the dictionary take part. Max needs each matched
        // list to be non-empty, or it throws when the query runs.
        IOrderedEnumerable<Partner<PictureTooltipControl, IList<InvoiceLine>>> ordered = this._buttons
            .Where(b => epaBuckets.ContainsKey(b.GetIndex()))
            .Select(b => new Partner<PictureTooltipControl, IList<InvoiceLine>>(b, epaBuckets[b.GetIndex()]))
            .OrderByDescending(p => p.GetSecond().Max(line => line.GetWeight()));
        // The ordered query is lazy. It runs here and again in the loop below.
        int count = ordered.Count();

        // Hide every tile and clear the panel first, so tiles from an earlier rebuild do not stay
        // behind.
        this._buttons.ForEach(button => button.Visible = false);
        this._statusIndicator.Visible = false;
        this._epaBuckets = epaBuckets;
        this._emptyMessagePanel.Controls.Clear();
        this._slider.SetDisplayMode(3);
        this._slider.ApplyValue(percentage);

        // The empty case returns before UpdateWidthIfNeeded, so the width stays as the previous
        // rebuild left it.
        if (epaBuckets.Count == 0 || count == 0)
        {
            this._statusIndicator.SetIconState(false);
            this._statusIndicator.Visible = true;
            this._statusIndicator.SetToolTipText("No data");
            this._emptyMessagePanel.Controls.Add(this._statusIndicator);
            return;
        }

        Point location = new Point(3, 3);
        // Key -1 holds the unassigned items shown on the status indicator; without it there are
        // none.
        IList<InvoiceLine> unassigned = epaBuckets.ContainsKey(-1L) ? epaBuckets[-1L] : new List<InvoiceLine>();
        if (unassigned.Count > 0)
        {
            this._statusIndicator.SetIconState(true);
            this._statusIndicator.SetToolTipText(
                "Unassigned items:" + Environment.NewLine + Environment.NewLine + this.BuildItemsText(unassigned));
            this._statusIndicator.SetLevel(unassigned.Max(line => line.GetWeight()));
            this._statusIndicator.Visible = true;
            this._emptyMessagePanel.Controls.Add(this._statusIndicator);
            this._lastButtonBottom = this._statusIndicator.Bottom;
            // Tiles start 7 pixels below the indicator instead of at the top.
            location = new Point(3, this._statusIndicator.Bottom + 7);
        }

        foreach (Partner<PictureTooltipControl, IList<InvoiceLine>> pair in ordered)
        {
            PictureTooltipControl button = pair.GetFirst();
            // The reading is updated before the check, so GetLoad reflects this bucket's largest
            // weight.
            button.UpdateReading(pair.GetSecond().Max(line => line.GetWeight()), 3);
            if (button.GetLoad() < percentage)
            {
                // A skipped tile stays hidden and out of the panel, because of the reset above.
                continue;
            }

            button.UpdateTooltip(NumberFormatter.FormatScaled(button.GetLoad()) + "%");
            button.Entries = pair.GetSecond();
            button.Visible = true;
            this._emptyMessagePanel.Controls.Add(button);
            button.Location = location;
            // Tiles stack with a 3-pixel gap: a tile at y=3 that is 20 high ends at 23, so the
            // next starts at 26.
            location.Y = button.Bottom + 3;
            this._lastButtonBottom = button.Bottom;
        }

        this.UpdateWidthIfNeeded();
        this.Refresh();
    }

    private string BuildItemsText(IList<InvoiceLine> lines)
    {
        // Each line gets a three-field block followed by two empty lines, which separate the
        // entries once they are joined.
        string format = string.Concat(new[]
        {
            "Share: {0}", Environment.NewLine,
            "Label: {1}", Environment.NewLine,
            "Category: {2}", Environment.NewLine,
            string.Empty, Environment.NewLine,
            string.Empty, Environment.NewLine
        });

        List<string> texts = new List<string>(lines.Count);
        foreach (InvoiceLine line in lines.OrderByDescending(l => l.GetWeight()))
        {
            // The weight is a fraction. For example, 0.25 becomes "25%".
            double share = line.GetWeight() * 100.0;
            // ToString uses the current culture and does not round, so 0.125 shows as "12.5%".
            texts.Add(string.Format(format, share.ToString() + "%", line.GetLabel(), line.GetCategory()));
        }

        return string.Join(Environment.NewLine, texts.ToArray());
    }

    private void GroupedBarChart_SizeChanged(object sender, EventArgs e)
    {
        this.UpdateWidthIfNeeded();
    }

    private void UpdateWidthIfNeeded()
    {
        bool anyVisible = this._emptyMessagePanel.Controls.OfType<PictureTooltipControl>().Any(button => button.Visible);

        // 14 pixels of margin: with Height 344, a last bottom of 335 gives 349 > 344, so the width
        // grows.
        if (this._lastButtonBottom + 14 > this.Height && anyVisible)
        {
            this.Width = this._fullWidth + SystemInformation.VerticalScrollBarWidth;
        }
        else
        {
            this.Width = this._fullWidth;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this._components != null)
        {
            // The container owns the tooltip, so this also disposes it.
            this._components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this._components = new System.ComponentModel.Container();
        this._toolTip = new ToolTip(this._components);
        this._emptyMessageLabel = new Label();
        this._slider = new ImageSlider();
        this._emptyMessagePanel = new Panel();
        this.SuspendLayout();
        // 
        // _slider
        // 
        this._slider.BackColor = Color.White;
        this._slider.Location = new Point(2, 2);
        this._slider.Name = "slider";
        this._slider.Size = new Size(100, 8);
        this._slider.TabIndex = 0;
        // 
        // _emptyMessagePanel
        // 
        this._emptyMessagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._emptyMessagePanel.AutoScroll = true;
        this._emptyMessagePanel.BackColor = Color.Gainsboro;
        this._emptyMessagePanel.Location = new Point(2, 87);
        this._emptyMessagePanel.Name = "emptyMessagePanel";
        this._emptyMessagePanel.Size = new Size(100, 179);
        this._emptyMessagePanel.TabIndex = 0;
        // 
        // _toolTip
        // 
        this._toolTip.AutoPopDelay = 340;
        this._toolTip.InitialDelay = 66;
        this._toolTip.ReshowDelay = 66;
        // 
        // _emptyMessageLabel
        // 
        this._emptyMessageLabel.BackColor = Color.Gainsboro;
        this._emptyMessageLabel.FlatStyle = FlatStyle.Flat;
        this._emptyMessageLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this._emptyMessageLabel.ForeColor = SystemColors.ControlText;
        this._emptyMessageLabel.Location = new Point(2, 13);
        this._emptyMessageLabel.Name = "emptyMessageLabel";
        this._emptyMessageLabel.Size = new Size(100, 12);
        this._emptyMessageLabel.TabIndex = 1;
        this._emptyMessageLabel.Text = "There are not full percentage buckets";
        this._emptyMessageLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // GroupedBarChart
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.Controls.Add(this._slider);
        this.Controls.Add(this._emptyMessagePanel);
        this.Controls.Add(this._emptyMessageLabel);
        this.DoubleBuffered = true;
        this.Name = "EPAMultipleBucketMenu";
        this.Size = new Size(240, 344);
        this.SizeChanged += new EventHandler(this.GroupedBarChart_SizeChanged);
        this.ResumeLayout(false);
    }
}
