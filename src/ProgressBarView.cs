using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class ProgressBarView : UserControl
{
    private IContainer components;
    private Panel pnl;
    private Panel pnlMaxDivider;
    private Panel pnlDivider;
    private Panel pnlBar;
    private Label lblQuery;
    private Label lblPlan;
    private Label lblMax;
    private Label lblMin;
    private Label lblExecCount;
    private Label lblMaxLabel;

    public ProgressBarView()
    {
        InitializeComponent();
        // Set after InitializeComponent, so this overrides the Font scaling the designer code sets
        // up.
        AutoScaleMode = AutoScaleMode.None;
        Dock = DockStyle.Fill;
    }

    public void UpdateDisplay(Reading reading)
    {
        pnlBar.BackColor = Color.FromArgb(191, 219, 255);
        // Cuts both strings to at most 223 characters and never slices past a shorter string's
        // end.
        string query = reading.Min.Substring(0, Math.Min(reading.Min.Length, 223));
        string plan = reading.Max.Substring(0, Math.Min(reading.Max.Length, 223));
        lblQuery.Text = "Query Length: " + query;
        lblPlan.Text = "Plan Length: " + plan;
        lblMax.Text = "Avg MS: " + reading.AverageLength.ToString("N0");
        lblMin.Text = "Avg Reads: " + reading.MedianLength.ToString("N0");
        lblMaxLabel.Text = string.Format("Exec Count: {0}({1})", reading.Shortest.Value, reading.Shortest.Key);
        lblExecCount.Text = string.Format("Exec Count: {0}({1})", reading.Longest.Value, reading.Longest.Key);
        lblExecCount.Left = pnl.Width - lblExecCount.Width - 7;

        // num is the fraction along the Shortest-to-Longest span. Example: AverageLength 50,
        // Shortest.Value 0, Longest.Value 100 gives 50 / 100 = 0.5, putting the marker halfway
        // along pnlBar.
        double num = (reading.AverageLength - reading.Shortest.Value) / (reading.Longest.Value - reading.Shortest.Value);
        // Equal Shortest and Longest values divide by zero and give NaN or Infinity, which
        // Convert.ToInt32 cannot take, so num falls back to 2.0.
        if (double.IsNaN(num) || double.IsInfinity(num))
        {
            num = 2.0;
        }
        pnlMaxDivider.Left = pnlBar.Left + Convert.ToInt32(num * pnlBar.Width);
        if (num > 10.0)
        {
            pnlMaxDivider.Left -= pnlBar.Left;
        }
        // If the label would run past the panel's right edge, it sits left of the marker;
        // otherwise it starts at the marker's right side.
        if (pnlMaxDivider.Left > pnl.Width - lblMax.Width)
        {
            lblMax.Left = pnlMaxDivider.Left - lblMax.Width;
        }
        else
        {
            lblMax.Left = pnlMaxDivider.Right;
        }

        // Same scaling and fallback as for AverageLength, applied to MedianLength.
        double num2 = (reading.MedianLength - reading.Shortest.Value) / (reading.Longest.Value - reading.Shortest.Value);
        if (double.IsNaN(num2) || double.IsInfinity(num2))
        {
            num2 = 2.0;
        }
        pnlDivider.Left = pnlBar.Left + Convert.ToInt32(num2 * pnlBar.Width);
        if (num2 > 10.0)
        {
            pnlDivider.Left -= pnlBar.Left;
        }
        if (pnlDivider.Left > pnl.Width - lblMin.Width)
        {
            lblMin.Left = pnlDivider.Left - lblMin.Width;
        }
        else
        {
            lblMin.Left = pnlDivider.Right;
        }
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
        pnl = new Panel();
        lblExecCount = new Label();
        lblMaxLabel = new Label();
        pnlMaxDivider = new Panel();
        pnlDivider = new Panel();
        pnlBar = new Panel();
        lblQuery = new Label();
        lblPlan = new Label();
        lblMax = new Label();
        lblMin = new Label();
        pnl.SuspendLayout();
        SuspendLayout();
        pnl.BackColor = SystemColors.Control;
        pnl.BorderStyle = BorderStyle.FixedSingle;
        pnl.Controls.Add(lblExecCount);
        pnl.Controls.Add(lblMaxLabel);
        pnl.Controls.Add(pnlMaxDivider);
        pnl.Controls.Add(pnlDivider);
        pnl.Controls.Add(pnlBar);
        pnl.Controls.Add(lblQuery);
        pnl.Controls.Add(lblPlan);
        pnl.Controls.Add(lblMax);
        pnl.Controls.Add(lblMin);
        pnl.Dock = DockStyle.Fill;
        pnl.Location = new Point(0, 0);
        pnl.Name = "pnl";
        pnl.Size = new Size(449, 284);
        pnl.TabIndex = 499;
        lblExecCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblExecCount.ForeColor = Color.Black;
        lblExecCount.Location = new Point(256, 45);
        lblExecCount.Name = "lblExecCount";
        lblExecCount.Size = new Size(500, 31);
        lblExecCount.TabIndex = 40;
        lblExecCount.Text = "Exec Count";
        lblExecCount.TextAlign = ContentAlignment.MiddleRight;
        lblMaxLabel.AutoSize = true;
        lblMaxLabel.ForeColor = Color.Black;
        lblMaxLabel.Location = new Point(8, 45);
        lblMaxLabel.Name = "lblMaxLabel";
        lblMaxLabel.Size = new Size(374, 31);
        lblMaxLabel.TabIndex = 342;
        lblMaxLabel.Text = "Exec Count";
        pnlMaxDivider.BackColor = Color.Green;
        pnlMaxDivider.Location = new Point(438, 261);
        pnlMaxDivider.Name = "pnlMaxDivider";
        pnlMaxDivider.Size = new Size(4, 27);
        pnlMaxDivider.TabIndex = 510;
        pnlDivider.BackColor = Color.FromArgb(0, 127, 128);
        pnlDivider.ForeColor = SystemColors.ControlText;
        pnlDivider.Location = new Point(438, 264);
        pnlDivider.Name = "pnlDivider";
        pnlDivider.Size = new Size(4, 27);
        pnlDivider.TabIndex = 118;
        pnlBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        pnlBar.BackColor = SystemColors.Control;
        pnlBar.BorderStyle = BorderStyle.FixedSingle;
        pnlBar.Location = new Point(45, 199);
        pnlBar.Name = "pnlBar";
        pnlBar.Size = new Size(522, 7);
        pnlBar.TabIndex = 1;
        lblQuery.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        lblQuery.AutoEllipsis = true;
        lblQuery.ForeColor = Color.Black;
        lblQuery.Location = new Point(8, 98);
        lblQuery.Name = "lblQuery";
        lblQuery.Size = new Size(523, 31);
        lblQuery.TabIndex = 4;
        lblQuery.Text = "Query String";
        lblPlan.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        lblPlan.AutoEllipsis = true;
        lblPlan.ForeColor = Color.Black;
        lblPlan.Location = new Point(8, 109);
        lblPlan.Name = "lblPlan";
        lblPlan.Size = new Size(523, 31);
        lblPlan.TabIndex = 7;
        lblPlan.Text = "Plan Handle";
        lblMax.AutoSize = true;
        lblMax.BackColor = SystemColors.Control;
        lblMax.ForeColor = Color.Green;
        lblMax.Location = new Point(8, 240);
        lblMax.Name = "lblMax";
        lblMax.Size = new Size(93, 31);
        lblMax.TabIndex = 44;
        lblMax.Text = "Max/Min/Avg";
        lblMin.AutoSize = true;
        lblMin.ForeColor = Color.FromArgb(0, 127, 128);
        lblMin.Location = new Point(8, 264);
        lblMin.Name = "lblMin";
        lblMin.Size = new Size(70, 31);
        lblMin.TabIndex = 33;
        lblMin.Text = "CPU - ms";
        AutoScaleDimensions = new SizeF(7f, 16f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(pnl);
        Name = "qvp";
        Size = new Size(449, 284);
        pnl.ResumeLayout(performLayout: false);
        pnl.PerformLayout();
        ResumeLayout(performLayout: false);
    }
}
