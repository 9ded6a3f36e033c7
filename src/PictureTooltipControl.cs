/*
 * A small WinForms tile that shows an image, a thin status strip and a bordered bar, and reports
 * single left clicks on any part through one click callback carrying its index and level. Callers
 * build it with the four-argument constructor, store readings with UpdateReading, then call
 * ApplyStatusColor to paint the strip from the load or ResetHighlight to return it to white.
 * UpdateTooltip builds a hint from the index and name and attaches it to every child. Handlers
 * live in one delegate field that the add and remove methods update without locks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class PictureTooltipControl: UserControl
{
    // Click event handlers
    private EventHandler<RangeEventArgs> clickHandlers;
    /// <summary>
    /// Compare-and-swap loop: combines the handler onto a snapshot and retries if another thread
    /// replaced the field in between, so concurrent registrations are not lost.
    /// </summary>
    internal void AddClickHandler(EventHandler<RangeEventArgs> handler)
    {
        EventHandler<RangeEventArgs> current = this.clickHandlers;
        EventHandler<RangeEventArgs> expected;
        do
        {
            expected = current;
            EventHandler<RangeEventArgs> value = (EventHandler<RangeEventArgs>)Delegate.Combine(expected, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler<RangeEventArgs>>(ref this.clickHandlers, value, expected);
        }
        while (current != expected);
    }
    /// <summary>
    /// Mirrors AddClickHandler; removing the last handler leaves the field null, which each click
    /// method checks before invoking.
    /// </summary>
    internal void RemoveClickHandler(EventHandler<RangeEventArgs> handler)
    {
        EventHandler<RangeEventArgs> current = this.clickHandlers;
        EventHandler<RangeEventArgs> expected;
        do
        {
            expected = current;
            EventHandler<RangeEventArgs> value = (EventHandler<RangeEventArgs>)Delegate.Remove(expected, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler<RangeEventArgs>>(ref this.clickHandlers, value, expected);
        }
        while (current != expected);
    }

    // Create members
    private string tooltipText;
    /// <summary>
    /// Filled with an empty list only by the four-argument constructor; it stays null when only the
    /// parameterless constructor runs.
    /// </summary>
    internal System.Collections.Generic.IList<InvoiceLine> Entries;
    private Int64 index;
    private Int32 level;
    private double load;
    private bool highlighted;

    private IContainer components;
    private PictureBox iconPictureBox;
    private Panel iconPanel;
    private Panel barPanel;
    private Panel barBorderPanel;
    private ToolTip toolTip;
    private Panel statusPanel;

    /// <summary>
    /// Chains to this() so the child controls exist before the image is assigned to the picture
    /// box.
    /// </summary>
    internal PictureTooltipControl(Image image, Int64 index, Int32 level, string name): this()
    {
        Name = name;
		
        SetLevel(level);
        iconPictureBox.Image = image;
        SetIndex(index);

        SetHighlighted(false);
		
        this.Entries = new System.Collections.Generic.List<InvoiceLine>();
    }

    internal PictureTooltipControl()
    {
        InitializeComponent();
    }

    // Create public acccessors
    internal string GetTooltipText()
    {
        return this.tooltipText;
    }

    internal void UpdateTooltip(string details)
    {
        this.tooltipText = (this.GetIndex().ToString() + " " + this.Name);
        // With empty details the text is just the index and name, for example index 7 gives "7 "
        // followed by the name; otherwise a blank line separates the details.
        if (details != "")
        {
            this.tooltipText += ((Environment.NewLine + Environment.NewLine) + details);
        }
        // The same text goes on each child, so the hint appears wherever the pointer rests inside
        // the tile.
        toolTip.SetToolTip(iconPictureBox, this.tooltipText);
        toolTip.SetToolTip(barPanel, this.tooltipText);
        toolTip.SetToolTip(statusPanel, this.tooltipText);
        toolTip.SetToolTip(barBorderPanel, this.tooltipText);
        toolTip.SetToolTip(iconPanel, this.tooltipText);
    }

    internal long GetIndex()
    {
        return this.index;
    }
    private void SetIndex(long value)
    {
        this.index = value;
    }

    internal int GetLevel()
    {
        return this.level;
    }
    private void SetLevel(int value)
    {
        this.level = value;
    }

    internal double GetLoad()
    {
        return this.load;
    }
    private void SetLoad(double value)
    {
        this.load = value;
    }

    internal bool IsHighlighted()
    {
            return this.highlighted;
    }
    private void SetHighlighted(bool value)
    {
            this.highlighted = value;
    }

    /// <summary>
    /// Only stores values; the strip colour changes when ApplyStatusColor is called next.
    /// </summary>
    internal void UpdateReading(double load, int level)
    {
        SetLoad(load);
        SetLevel(level);
    }

    internal void ResetHighlight()
    {
        statusPanel.BackColor = Color.White;
        SetHighlighted(false);
    }

    internal void ApplyStatusColor()
    {
        statusPanel.BackColor = GetStatusColor();
        SetHighlighted(true);
    }

    // Get status color
    private Color GetStatusColor()
    {
        // Bands: 33.0 gives green, 33.5 gives orange, 66.1 gives red; NaN fails both comparisons
        // and falls through to red.
        if (GetLoad() <= 33.0)
        {
            return Color.DarkGreen;
        }
        else if (GetLoad() > 33.0 && GetLoad() <= 66.0)
        {
            return Color.DarkOrange;
        }
        else
        {
            return Color.DarkRed;
        }
    }

    // Event handlers
    private void OnPictureMouseClick(object sender, MouseEventArgs e)
    {
        // e.Clicks is 2 on a double click, so only single left clicks raise the callback.
        if (e.Button == MouseButtons.Left && e.Clicks == 1)
        {
            if (this.clickHandlers != null)
            {
                this.clickHandlers(this, new RangeEventArgs(GetIndex(), GetLevel()));
            }
        }
    }
    /// <summary>
    /// The bordered bar is the only part that passes the third argument true; the other parts use
    /// the two-argument form.
    /// </summary>
    private void OnBarMouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1)
        {
            if (this.clickHandlers != null)
            {
                this.clickHandlers(this, new RangeEventArgs(GetIndex(), GetLevel(), true));
            }
        }
    }
    private void OnIconPanelMouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1)
        {
            if (this.clickHandlers != null)
            {
                this.clickHandlers(this, new RangeEventArgs(GetIndex(), GetLevel()));
            }
        }
    }
    private void OnBarPanelMouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1)
        {
            if (this.clickHandlers != null)
            {
                this.clickHandlers(this, new RangeEventArgs(GetIndex(), GetLevel()));
            }
        }
    }
    private void OnStatusPanelMouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1)
        {
            if (this.clickHandlers != null)
            {
                this.clickHandlers(this, new RangeEventArgs(GetIndex(), GetLevel()));
            }
        }
    }

    /// <summary>
    /// The components container owns the tooltip, so disposing it releases the tooltip as well.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The icon panel is docked left at 28 pixels and holds the 3-pixel status strip and the 22x22
    /// picture; the bar panel fills the rest of the 100x28 tile. Layout is suspended until every
    /// child is configured.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.iconPictureBox = new PictureBox();
        this.iconPanel = new Panel();
        this.statusPanel = new Panel();
        this.barPanel = new Panel();
        this.barBorderPanel = new Panel();
        this.toolTip = new ToolTip(this.components);
        ((ISupportInitialize)this.iconPictureBox).BeginInit();
        this.iconPanel.SuspendLayout();
        this.barPanel.SuspendLayout();
        this.SuspendLayout();
        // iconPictureBox
        this.iconPictureBox.Anchor = AnchorStyles.Left;
        this.iconPictureBox.BackColor = Color.White;
        this.iconPictureBox.Location = new Point(3, 3);
        this.iconPictureBox.Name = "image_FileTypeImage";
        this.iconPictureBox.Size = new Size(22, 22);
        this.iconPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        this.iconPictureBox.TabIndex = 0;
        this.iconPictureBox.TabStop = false;
        this.iconPictureBox.MouseClick += new MouseEventHandler(this.OnPictureMouseClick);
        // iconPanel
        this.iconPanel.BackColor = Color.White;
        this.iconPanel.Controls.Add(this.statusPanel);
        this.iconPanel.Controls.Add(this.iconPictureBox);
        this.iconPanel.Dock = DockStyle.Left;
        this.iconPanel.Location = new Point(0, 0);
        this.iconPanel.Name = "iconPanel";
        this.iconPanel.Size = new Size(28, 28);
        this.iconPanel.TabIndex = 3;
        this.iconPanel.MouseClick += new MouseEventHandler(this.OnIconPanelMouseClick);
        // statusPanel
        this.statusPanel.Dock = DockStyle.Left;
        this.statusPanel.Location = new Point(0, 0);
        this.statusPanel.Name = "statusPanel";
        this.statusPanel.Size = new Size(3, 28);
        this.statusPanel.TabIndex = 1;
        this.statusPanel.MouseClick += new MouseEventHandler(this.OnStatusPanelMouseClick);
        // barPanel
        this.barPanel.BackColor = Color.White;
        this.barPanel.Controls.Add(this.barBorderPanel);
        this.barPanel.Dock = DockStyle.Fill;
        this.barPanel.Location = new Point(28, 0);
        this.barPanel.Name = "barPanel";
        this.barPanel.Size = new Size(72, 28);
        this.barPanel.TabIndex = 1;
        this.barPanel.MouseClick += new MouseEventHandler(this.OnBarPanelMouseClick);
        // barBorderPanel
        this.barBorderPanel.Anchor = AnchorStyles.Left;
        this.barBorderPanel.BackColor = Color.White;
        this.barBorderPanel.BorderStyle = BorderStyle.FixedSingle;
        this.barBorderPanel.Location = new Point(1, 3);
        this.barBorderPanel.Name = "barBorderPanel";
        this.barBorderPanel.Size = new Size(60, 22);
        this.barBorderPanel.TabIndex = 3;
        this.barBorderPanel.MouseClick += new MouseEventHandler(this.OnBarMouseClick);
        // toolTip
        this.toolTip.AutomaticDelay = 500;
        this.toolTip.AutoPopDelay = 5000;
        this.toolTip.InitialDelay = 500;
        this.toolTip.ReshowDelay = 100;
        // PictureTooltipControl
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.CausesValidation = false;
        this.Controls.Add(this.iconPanel);
        this.Controls.Add(this.barPanel);
        this.DoubleBuffered = true;
        this.Name = "PictureTooltipControl";
        this.Size = new Size(100, 28);
        ((ISupportInitialize)this.iconPictureBox).EndInit();
        this.iconPanel.ResumeLayout(false);
        this.barPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
