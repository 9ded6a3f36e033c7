/*
 * Shows a count, a minimum and a maximum from a summary statistics object in labels laid over a
 * bordered background panel. The constructor builds the child controls, so SetDetails must run
 * afterwards because it writes into them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class InfoPanel : UserControl
{
    private IContainer components;
    private Panel plBackground;
    private Panel plTrack;
    private Label lbMin;
    private Label lbMax;
    private Label lbCount;

    public InfoPanel()
    {
        InitializeComponent();
        // This overrides the scaling mode that InitializeComponent sets.
        AutoScaleMode = AutoScaleMode.None;
        Dock = (DockStyle)IntConstants.fm(25);
    }

    public void SetDetails<T>(SummaryStatistics<T> statistics)
    {
        lbCount.Text = string.Concat(StringLookup.fi(32535), statistics.ValueCount);
        // Centred from the label's width after its text is set; for example, a width of 449 and a
        // label 129 wide give 160.
        lbCount.Left = (Width - lbCount.Width) / 2;
        plTrack.BackColor = Color.FromArgb(IntConstants.fm(505));
        lbMin.Text = string.Concat(StringLookup.fi(32737), statistics.FormatValue(statistics.Min));
        lbMax.Text = string.Concat(StringLookup.fi(32763), statistics.FormatValue(statistics.Max));
        // The max label is placed from the background panel's width so it sits near the right
        // edge.
        lbMax.Left = plBackground.Width - lbMax.Width - IntConstants.fm(7);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        plBackground = new Panel();
        lbCount = new Label();
        plTrack = new Panel();
        lbMin = new Label();
        lbMax = new Label();
        plBackground.SuspendLayout();
        SuspendLayout();

        plBackground.BackColor = SystemColors.Control;
        plBackground.BorderStyle = (BorderStyle)IntConstants.fm(1);
        plBackground.Controls.Add(lbCount);
        plBackground.Controls.Add(plTrack);
        plBackground.Controls.Add(lbMin);
        plBackground.Controls.Add(lbMax);
        plBackground.Dock = (DockStyle)IntConstants.fm(25);
        plBackground.Location = new Point(0, 0);
        plBackground.Name = StringLookup.fi(32379);
        plBackground.Size = new Size(IntConstants.fm(449), IntConstants.fm(148));
        plBackground.TabIndex = IntConstants.fm(499);

        lbCount.Anchor = (AnchorStyles)IntConstants.fm(8);
        lbCount.AutoSize = IntConstants.fm(1) != 0;
        lbCount.ForeColor = Color.Black;
        lbCount.Location = new Point(IntConstants.fm(75), IntConstants.fm(133));
        lbCount.Name = StringLookup.fi(32656);
        lbCount.Size = new Size(IntConstants.fm(329), IntConstants.fm(31));
        lbCount.TabIndex = IntConstants.fm(168);
        lbCount.Text = StringLookup.fi(32719);
        lbCount.TextAlign = (ContentAlignment)IntConstants.fm(43);

        plTrack.Anchor = (AnchorStyles)IntConstants.fm(31);
        plTrack.BackColor = SystemColors.Control;
        plTrack.BorderStyle = (BorderStyle)IntConstants.fm(1);
        plTrack.Location = new Point(IntConstants.fm(45), IntConstants.fm(113));
        plTrack.Name = StringLookup.fi(32699);
        plTrack.Size = new Size(IntConstants.fm(522), IntConstants.fm(7));
        plTrack.TabIndex = IntConstants.fm(1);

        lbMin.AutoSize = IntConstants.fm(1) != 0;
        lbMin.ForeColor = Color.Black;
        lbMin.Location = new Point(IntConstants.fm(8), IntConstants.fm(45));
        lbMin.Name = StringLookup.fi(32765);
        lbMin.Size = new Size(IntConstants.fm(107), IntConstants.fm(31));
        lbMin.TabIndex = 2;
        lbMin.Text = StringLookup.fi(32354);

        lbMax.Anchor = (AnchorStyles)IntConstants.fm(52);
        lbMax.ForeColor = Color.Black;
        lbMax.Location = new Point(IntConstants.fm(256), IntConstants.fm(45));
        lbMax.Name = StringLookup.fi(32674);
        lbMax.Size = new Size(IntConstants.fm(500), IntConstants.fm(31));
        lbMax.TabIndex = IntConstants.fm(7);
        lbMax.Text = StringLookup.fi(32758);
        lbMax.TextAlign = (ContentAlignment)IntConstants.fm(7);

        AutoScaleDimensions = new SizeF(IntConstants.fo(7), IntConstants.fo(8));
        AutoScaleMode = (AutoScaleMode)IntConstants.fm(1);
        Controls.Add(plBackground);
        ForeColor = Color.Black;
        Name = StringLookup.fi(32694);
        Size = new Size(IntConstants.fm(449), IntConstants.fm(148));
        plBackground.ResumeLayout(false);
        plBackground.PerformLayout();
        ResumeLayout(false);
    }
}
