using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class InfoPanel : UserControl
{
    private IContainer components;
    private Panel plStatus;
    private Panel panel1;
    private Label lbStatus;
    private Label lbTime;
    private Label label1;

    public InfoPanel()
    {
        InitializeComponent();
        // Overrides the scaling mode that InitializeComponent just set, so this must stay after
        // that call.
        AutoScaleMode = AutoScaleMode.None;
        Dock = (DockStyle)IntConstants.fm(25);
    }

    public void SetDetails<T>(SummaryStatistics<T> statistics)
    {
        label1.Text = string.Concat(StringLookup.fi(32535), statistics.ValueCount);
        // Runs after the text is set, because the auto-sized label's width changes with its text.
        // Centring uses the control's current width.
        label1.Left = (Width - label1.Width) / 2;
        panel1.BackColor = Color.FromArgb(IntConstants.fm(505));
        lbStatus.Text = string.Concat(StringLookup.fi(32737), statistics.FormatValue(statistics.Min));
        lbTime.Text = string.Concat(StringLookup.fi(32763), statistics.FormatValue(statistics.Max));
        lbTime.Left = plStatus.Width - lbTime.Width - IntConstants.fm(7);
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
        plStatus = new Panel();
        label1 = new Label();
        panel1 = new Panel();
        lbStatus = new Label();
        lbTime = new Label();
        plStatus.SuspendLayout();
        SuspendLayout();

        plStatus.BackColor = SystemColors.Control;
        plStatus.BorderStyle = (BorderStyle)IntConstants.fm(1);
        plStatus.Controls.Add(label1);
        plStatus.Controls.Add(panel1);
        plStatus.Controls.Add(lbStatus);
        plStatus.Controls.Add(lbTime);
        plStatus.Dock = (DockStyle)IntConstants.fm(25);
        plStatus.Location = new Point(0, 0);
        plStatus.Name = StringLookup.fi(32379);
        plStatus.Size = new Size(IntConstants.fm(449), IntConstants.fm(148));
        plStatus.TabIndex = IntConstants.fm(499);

        label1.Anchor = (AnchorStyles)IntConstants.fm(8);
        label1.AutoSize = IntConstants.fm(1) != 0;
        label1.ForeColor = Color.Black;
        label1.Location = new Point(IntConstants.fm(75), IntConstants.fm(133));
        label1.Name = StringLookup.fi(32656);
        label1.Size = new Size(IntConstants.fm(329), IntConstants.fm(31));
        label1.TabIndex = IntConstants.fm(168);
        label1.Text = StringLookup.fi(32719);
        label1.TextAlign = (ContentAlignment)IntConstants.fm(43);

        panel1.Anchor = (AnchorStyles)IntConstants.fm(31);
        panel1.BackColor = SystemColors.Control;
        panel1.BorderStyle = (BorderStyle)IntConstants.fm(1);
        panel1.Location = new Point(IntConstants.fm(45), IntConstants.fm(113));
        panel1.Name = StringLookup.fi(32699);
        panel1.Size = new Size(IntConstants.fm(522), IntConstants.fm(7));
        panel1.TabIndex = IntConstants.fm(1);

        lbStatus.AutoSize = IntConstants.fm(1) != 0;
        lbStatus.ForeColor = Color.Black;
        lbStatus.Location = new Point(IntConstants.fm(8), IntConstants.fm(45));
        lbStatus.Name = StringLookup.fi(32765);
        lbStatus.Size = new Size(IntConstants.fm(107), IntConstants.fm(31));
        lbStatus.TabIndex = 2;
        lbStatus.Text = StringLookup.fi(32354);

        lbTime.Anchor = (AnchorStyles)IntConstants.fm(52);
        lbTime.ForeColor = Color.Black;
        lbTime.Location = new Point(IntConstants.fm(256), IntConstants.fm(45));
        lbTime.Name = StringLookup.fi(32674);
        lbTime.Size = new Size(IntConstants.fm(500), IntConstants.fm(31));
        lbTime.TabIndex = IntConstants.fm(7);
        lbTime.Text = StringLookup.fi(32758);
        lbTime.TextAlign = (ContentAlignment)IntConstants.fm(7);

        AutoScaleDimensions = new SizeF(IntConstants.fo(7), IntConstants.fo(8));
        AutoScaleMode = (AutoScaleMode)IntConstants.fm(1);
        Controls.Add(plStatus);
        ForeColor = Color.Black;
        Name = StringLookup.fi(32694);
        Size = new Size(IntConstants.fm(449), IntConstants.fm(148));
        plStatus.ResumeLayout(false);
        plStatus.PerformLayout();
        ResumeLayout(false);
    }
}
