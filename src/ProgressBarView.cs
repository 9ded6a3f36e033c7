/*
 * Shows one Reading as text labels plus two markers placed along a horizontal bar inside a docked
 * panel. The constructor builds the child controls, and then UpdateDisplay fills the label text
 * from the Reading. It places the average and median markers by scaling each value between
 * Shortest.Value and Longest.Value onto pnlBar's width, and sets each marker's label beside it.
 * All positions come from control widths at the moment of the call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class ProgressBarView : UserControl
{
    private IContainer components;
    private Panel pnl;
    private Panel pnlAverageMarker;
    private Panel pnlMedianMarker;
    private Panel pnlBar;
    private Label lblLowest;
    private Label lblHighest;
    private Label lblAverage;
    private Label lblMedian;
    private Label lblLongest;
    private Label lblShortest;

    public ProgressBarView()
    {
        InitializeComponent();
        // This runs after InitializeComponent, which sets AutoScaleMode to Font, so the control
        // ends with no automatic font scaling.
        AutoScaleMode = AutoScaleMode.None;
        Dock = DockStyle.Fill;
    }

    public void UpdateDisplay(Reading reading)
    {
        pnlBar.BackColor = Color.FromArgb(191, 219, 255);
        // Text is cut to at most 223 characters; Math.Min keeps Substring in range when the string
        // is shorter.
        string lowest = reading.Min.Substring(0, Math.Min(reading.Min.Length, 223));
        string highest = reading.Max.Substring(0, Math.Min(reading.Max.Length, 223));
        lblLowest.Text = "Query Length: " + lowest;
        lblHighest.Text = "Plan Length: " + highest;
        lblAverage.Text = "Avg MS: " + reading.AverageLength.ToString("N0");
        lblMedian.Text = "Avg Reads: " + reading.MedianLength.ToString("N0");
        lblShortest.Text = string.Format("Exec Count: {0}({1})", reading.Shortest.Value, reading.Shortest.Key);
        lblLongest.Text = string.Format("Exec Count: {0}({1})", reading.Longest.Value, reading.Longest.Key);
        // Right-aligns lblLongest with a 7-pixel margin from the panel's right edge.
        lblLongest.Left = pnl.Width - lblLongest.Width - 7;

        // averageFraction is the fraction along the Shortest-to-Longest span. Example: AverageLength
        // 50, Shortest.Value 0, Longest.Value 100 gives 50 / 100 = 0.5, putting the marker halfway
        // along pnlBar.
        double averageFraction = (reading.AverageLength - reading.Shortest.Value) / (reading.Longest.Value - reading.Shortest.Value);
        // Equal Shortest and Longest values divide by zero and give NaN or Infinity, which
        // Convert.ToInt32 cannot take, so averageFraction falls back to 2.0.
        if (double.IsNaN(averageFraction) || double.IsInfinity(averageFraction))
        {
            // With 2.0, the marker lands one full bar width past the bar's right end.
            averageFraction = 2.0;
        }
        pnlAverageMarker.Left = pnlBar.Left + Convert.ToInt32(averageFraction * pnlBar.Width);
        if (averageFraction > 10.0)
        {
            pnlAverageMarker.Left -= pnlBar.Left;
        }
        // Example: pnl width 449 and lblAverage width 93 give a limit of 356, so a marker at 400
        // puts the label at 307, ending at the marker.
        if (pnlAverageMarker.Left > pnl.Width - lblAverage.Width)
        {
            lblAverage.Left = pnlAverageMarker.Left - lblAverage.Width;
        }
        else
        {
            lblAverage.Left = pnlAverageMarker.Right;
        }

        // Same scaling and fallback as for AverageLength, applied to MedianLength.
        double medianFraction = (reading.MedianLength - reading.Shortest.Value) / (reading.Longest.Value - reading.Shortest.Value);
        if (double.IsNaN(medianFraction) || double.IsInfinity(medianFraction))
        {
            medianFraction = 2.0;
        }
        pnlMedianMarker.Left = pnlBar.Left + Convert.ToInt32(medianFraction * pnlBar.Width);
        if (medianFraction > 10.0)
        {
            pnlMedianMarker.Left -= pnlBar.Left;
        }
        if (pnlMedianMarker.Left > pnl.Width - lblMedian.Width)
        {
            lblMedian.Left = pnlMedianMarker.Left - lblMedian.Width;
        }
        else
        {
            lblMedian.Left = pnlMedianMarker.Right;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // The base class also disposes the child controls held in Controls.
        base.Dispose(disposing);
    }

    /// <summary>
    /// pnlBar is anchored left and right, so its width follows the panel, which is what the marker
    /// scaling uses.
    /// </summary>
    private void InitializeComponent()
    {
        pnl = new Panel();
        lblLongest = new Label();
        lblShortest = new Label();
        pnlAverageMarker = new Panel();
        pnlMedianMarker = new Panel();
        pnlBar = new Panel();
        lblLowest = new Label();
        lblHighest = new Label();
        lblAverage = new Label();
        lblMedian = new Label();
        pnl.SuspendLayout();
        SuspendLayout();
        pnl.BackColor = SystemColors.Control;
        pnl.BorderStyle = BorderStyle.FixedSingle;
        pnl.Controls.Add(lblLongest);
        pnl.Controls.Add(lblShortest);
        pnl.Controls.Add(pnlAverageMarker);
        pnl.Controls.Add(pnlMedianMarker);
        pnl.Controls.Add(pnlBar);
        pnl.Controls.Add(lblLowest);
        pnl.Controls.Add(lblHighest);
        pnl.Controls.Add(lblAverage);
        pnl.Controls.Add(lblMedian);
        pnl.Dock = DockStyle.Fill;
        pnl.Location = new Point(0, 0);
        pnl.Name = "pnl";
        pnl.Size = new Size(449, 284);
        pnl.TabIndex = 499;
        lblLongest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblLongest.ForeColor = Color.Black;
        lblLongest.Location = new Point(256, 45);
        lblLongest.Name = "lblExecCount";
        lblLongest.Size = new Size(500, 31);
        lblLongest.TabIndex = 40;
        lblLongest.Text = "Exec Count";
        lblLongest.TextAlign = ContentAlignment.MiddleRight;
        lblShortest.AutoSize = true;
        lblShortest.ForeColor = Color.Black;
        lblShortest.Location = new Point(8, 45);
        lblShortest.Name = "lblMaxLabel";
        lblShortest.Size = new Size(374, 31);
        lblShortest.TabIndex = 342;
        lblShortest.Text = "Exec Count";
        pnlAverageMarker.BackColor = Color.Green;
        pnlAverageMarker.Location = new Point(438, 261);
        pnlAverageMarker.Name = "pnlMaxDivider";
        pnlAverageMarker.Size = new Size(4, 27);
        pnlAverageMarker.TabIndex = 510;
        pnlMedianMarker.BackColor = Color.FromArgb(0, 127, 128);
        pnlMedianMarker.ForeColor = SystemColors.ControlText;
        pnlMedianMarker.Location = new Point(438, 264);
        pnlMedianMarker.Name = "pnlDivider";
        pnlMedianMarker.Size = new Size(4, 27);
        pnlMedianMarker.TabIndex = 118;
        pnlBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        pnlBar.BackColor = SystemColors.Control;
        pnlBar.BorderStyle = BorderStyle.FixedSingle;
        pnlBar.Location = new Point(45, 199);
        pnlBar.Name = "pnlBar";
        pnlBar.Size = new Size(522, 7);
        pnlBar.TabIndex = 1;
        lblLowest.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        lblLowest.AutoEllipsis = true;
        lblLowest.ForeColor = Color.Black;
        lblLowest.Location = new Point(8, 98);
        lblLowest.Name = "lblQuery";
        lblLowest.Size = new Size(523, 31);
        lblLowest.TabIndex = 4;
        lblLowest.Text = "Query String";
        lblHighest.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        lblHighest.AutoEllipsis = true;
        lblHighest.ForeColor = Color.Black;
        lblHighest.Location = new Point(8, 109);
        lblHighest.Name = "lblPlan";
        lblHighest.Size = new Size(523, 31);
        lblHighest.TabIndex = 7;
        lblHighest.Text = "Plan Handle";
        lblAverage.AutoSize = true;
        lblAverage.BackColor = SystemColors.Control;
        lblAverage.ForeColor = Color.Green;
        lblAverage.Location = new Point(8, 240);
        lblAverage.Name = "lblMax";
        lblAverage.Size = new Size(93, 31);
        lblAverage.TabIndex = 44;
        lblAverage.Text = "Max/Min/Avg";
        lblMedian.AutoSize = true;
        lblMedian.ForeColor = Color.FromArgb(0, 127, 128);
        lblMedian.Location = new Point(8, 264);
        lblMedian.Name = "lblMin";
        lblMedian.Size = new Size(70, 31);
        lblMedian.TabIndex = 33;
        lblMedian.Text = "CPU - ms";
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
