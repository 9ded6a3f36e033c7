/*
 * Shows a GaugeReading as a horizontal gauge. Labels give the sum, sample standard deviation, min,
 * max, mean and median, and two thin panels mark where the mean and median fall between min and
 * max along a track panel. The constructor builds the controls through InitializeComponent, and
 * UpdateRange may then be called repeatedly to rewrite the texts and move the markers. Each
 * instance method runs between PanelAspects OnEntry and OnExit hooks, and OnException decides
 * through FlowBehavior whether an error is swallowed or rethrown.
 */
using PostSharp.Aspects;
using PostSharp.Extensibility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class PanelGaugeView : UserControl
{
    #region Definitions
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlBackground;
    private System.Windows.Forms.Panel pnlMedianMarker;
    private System.Windows.Forms.Panel pnlMeanMarker;
    /// <summary>
    /// Its Left and Width set the scale that UpdateRange maps onto: fraction 0 lands on its left
    /// edge and 1 on its right edge.
    /// </summary>
    private System.Windows.Forms.Panel pnlTrack;
    private System.Windows.Forms.Label lblMin;
    private System.Windows.Forms.Label lblSum;
    private System.Windows.Forms.Label lblStandardDeviation;
    private System.Windows.Forms.Label lblMean;
    private System.Windows.Forms.Label lblMedian;
    private System.Windows.Forms.Label lblMax;
    #endregion

    #region Constructor
    /// <summary>
    /// Calls PanelAspects.a() once, before any instance exists and so before the b, d and f hooks
    /// run.
    /// </summary>
    static PanelGaugeView()
    {
        PanelAspects.a();
    }

    public PanelGaugeView()
    {
        var ctx
        = new MethodExecutionArgs(null, Arguments.Empty);
        PanelAspects.b.OnEntry(ctx);
        try
        {
            // InitializeComponent also sets AutoScaleMode and Dock, so the two assignments after
            // it decide the final values.
            this.InitializeComponent();
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.fm(0);
            this.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
        }
        catch (Exception e)
        {
            ctx.Exception = e;
            PanelAspects.b.OnException(ctx);
            // Continue or Return clear the exception and end the constructor quietly.
            // ThrowException throws whatever the hook left in ctx.Exception, and any other value
            // rethrows the original with its stack trace.
            switch (ctx.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    ctx.Exception = null;
                    return;

                case FlowBehavior.ThrowException:
                    throw ctx.Exception;

                default:
                    throw;
            }
        }
        finally
        {
            PanelAspects.b.OnExit(ctx);
        }
    }
    #endregion

    #region Setters
    public void UpdateRange(GaugeReading reading)
    {
        double meanFraction;
        double medianFraction;
        // The reading is passed to the hooks through the context, but no instance is passed.
        var args = new PostSharp.Aspects.Internals.Arguments<GaugeReading>();
        args.Arg0 = reading;
        var ctx
        = new MethodExecutionArgs(null, args);
        PanelAspects.d.OnEntry(ctx);
        try
        {
            this.pnlTrack.BackColor = Color.FromArgb(IntConstants.fm(503));

            // All six numbers share one format string, so changing it changes every value shown.
            this.lblSum.Text = StringLookup.fi(30843) + reading.TotalSum.ToString(StringLookup.fi(30816));

            this.lblStandardDeviation.Text = StringLookup.fi(30794) + reading.SampleStandardDeviation.ToString(StringLookup.fi(30816));

            this.lblMin.Text = StringLookup.fi(30830)
                + reading.Min.ToString(StringLookup.fi(30816));

            this.lblMax.Text = StringLookup.fi(30789)
                + reading.Max.ToString(StringLookup.fi(30816));

            this.lblMean.Text = StringLookup.fi(30832) + reading.Mean.ToString(StringLookup.fi(30816));

            this.lblMedian.Text = StringLookup.fi(30815) + reading.Median.ToString(StringLookup.fi(30816));

            // Pins lblMax to the background's right edge, less a constant margin, using the
            // label's width after its text was set.
            this.lblMax.Left = pnlBackground.Width
                - lblMax.Width - IntConstants.fm(7);

            // Fraction of the way from Min to Max. For example, Min 10, Max 20 and mean 15
            // give 0.5, and on a 522-pixel track that is an offset of 261.
            meanFraction = (reading.Mean - reading.Min)
                / (reading.Max - reading.Min);
            // When Min equals Max the division gives NaN or infinity. A fallback fraction
            // replaces it because Convert.ToInt32 throws OverflowException on those values.
            if (double.IsNaN(meanFraction) || double.IsInfinity(meanFraction))
            {
                meanFraction = IntConstants.fp(2);
            }
            this.pnlMeanMarker.Left = this.pnlTrack.Left
                + Convert.ToInt32(meanFraction * this.pnlTrack.Width);
            // Above the fp(14) threshold the track offset is removed, so the marker sits at
            // fraction × track width from the background's left edge. For a track at Left 40 and
            // Width 500, fraction 0.9 gives 490, or 450 once shifted, if 0.9 exceeds the
            // threshold.
            if (meanFraction > IntConstants.fp(14))
            {
                this.pnlMeanMarker.Left -= this.pnlTrack.Left;
            }
            // If the label would run past the background's right edge, it is placed to the left of
            // the marker, ending at the marker's Left. For example, background width 400, label
            // width 60 and marker Left 350 give label Left 290; otherwise the label starts at the
            // marker's Right.
            if (this.pnlMeanMarker.Left > this.pnlBackground.Width
                - this.lblMean.Width)
            {
                this.lblMean.Left = this.pnlMeanMarker.Left
                    - this.lblMean.Width;
            }
            else
            {
                this.lblMean.Left = this.pnlMeanMarker.Right;
            }

            // The median uses the same mapping, fallback, shift and label placement as the mean.
            medianFraction = (reading.Median - reading.Min)
                / (reading.Max - reading.Min);
            if (double.IsNaN(medianFraction) || double.IsInfinity(medianFraction))
            {
                medianFraction = IntConstants.fp(2);
            }
            this.pnlMedianMarker.Left = this.pnlTrack.Left +
                Convert.ToInt32(medianFraction * this.pnlTrack.Width);
            if (medianFraction > IntConstants.fp(14))
            {
                this.pnlMedianMarker.Left -= this.pnlTrack.Left;
            }
            if (this.pnlMedianMarker.Left > this.pnlBackground.Width
                - this.lblMedian.Width)
            {
                this.lblMedian.Left = this.pnlMedianMarker.Left
                    - this.lblMedian.Width;
            }
            else
            {
                this.lblMedian.Left = this.pnlMedianMarker.Right;
            }
        }
        catch (Exception e)
        {
            ctx.Exception = e;
            PanelAspects.d.OnException(ctx);
            switch (ctx.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    ctx.Exception = null;
                    return;

                case FlowBehavior.ThrowException:
                    throw ctx.Exception;

                default:
                    throw;
            }
        }
        finally
        {
            PanelAspects.d.OnExit(ctx);
        }
    }
    #endregion

    #region Other Methods
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Creates every control while layout is suspended on both the background and this control,
    /// then resumes layout and calls PerformLayout on the background. Children added earlier sit
    /// higher in z-order, so the markers draw over the track. Positions set here are only starting
    /// values that UpdateRange moves.
    /// </summary>
    private void InitializeComponent()
    {
        var ctx
        = new MethodExecutionArgs(null, Arguments.Empty);
        PanelAspects.f.OnEntry(ctx);
        try
        {
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.pnlMeanMarker = new System.Windows.Forms.Panel();
            this.pnlMedianMarker = new System.Windows.Forms.Panel();
            this.pnlTrack = new System.Windows.Forms.Panel();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.lblStandardDeviation = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMean = new System.Windows.Forms.Label();
            this.lblMedian = new System.Windows.Forms.Label();
            this.pnlBackground.SuspendLayout();
            this.SuspendLayout();
            this.pnlBackground.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBackground.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.fm(1);
            this.pnlBackground.Controls.Add(this.pnlMeanMarker);
            this.pnlBackground.Controls.Add(this.pnlMedianMarker);
            this.pnlBackground.Controls.Add(this.pnlTrack);
            this.pnlBackground.Controls.Add(this.lblMin);
            this.pnlBackground.Controls.Add(this.lblSum);
            this.pnlBackground.Controls.Add(this.lblStandardDeviation);
            this.pnlBackground.Controls.Add(this.lblMax);
            this.pnlBackground.Controls.Add(this.lblMean);
            this.pnlBackground.Controls.Add(this.lblMedian);
            this.pnlBackground.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
            this.pnlBackground.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(0));
            this.pnlBackground.Name = StringLookup.fi(30806);
            this.pnlBackground.Size = new System.Drawing.Size(IntConstants.fm(449), IntConstants.fm(284));
            this.pnlBackground.TabIndex = IntConstants.fm(128);
            this.pnlMeanMarker.BackColor = System.Drawing.Color.Green;
            this.pnlMeanMarker.Location = new System.Drawing.Point(IntConstants.fm(372), IntConstants.fm(261));
            this.pnlMeanMarker.Name = StringLookup.fi(30765);
            this.pnlMeanMarker.Size = new System.Drawing.Size(IntConstants.fm(4), IntConstants.fm(27));
            this.pnlMeanMarker.TabIndex = IntConstants.fm(510);
            this.pnlMedianMarker.BackColor = System.Drawing.Color.FromArgb(
                IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
            this.pnlMedianMarker.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlMedianMarker.Location = new System.Drawing.Point(IntConstants.fm(372), IntConstants.fm(264));
            this.pnlMedianMarker.Name = StringLookup.fi(30780);
            this.pnlMedianMarker.Size = new System.Drawing.Size(IntConstants.fm(4), IntConstants.fm(27));
            this.pnlMedianMarker.TabIndex = IntConstants.fm(118);
            this.pnlTrack.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(31);
            this.pnlTrack.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTrack.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.fm(1);
            this.pnlTrack.Location = new System.Drawing.Point(IntConstants.fm(45), IntConstants.fm(199));
            this.pnlTrack.Name = StringLookup.fi(30732);
            this.pnlTrack.Size = new System.Drawing.Size(IntConstants.fm(522), IntConstants.fm(7));
            this.pnlTrack.TabIndex = IntConstants.fm(1);
            this.lblMin.AutoSize = IntConstants.fm(1) != 0;
            this.lblMin.ForeColor = System.Drawing.Color.Black;
            this.lblMin.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(45));
            this.lblMin.Name = StringLookup.fi(30751);
            this.lblMin.Size = new System.Drawing.Size(IntConstants.fm(107), IntConstants.fm(31));
            this.lblMin.TabIndex = IntConstants.fm(4);
            this.lblMin.Text = StringLookup.fi(30736);
            this.lblSum.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(31);
            this.lblSum.AutoEllipsis = IntConstants.fm(1) != 0;
            this.lblSum.ForeColor = System.Drawing.Color.Black;
            this.lblSum.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(98));
            this.lblSum.Name = StringLookup.fi(30953);
            this.lblSum.Size = new System.Drawing.Size(IntConstants.fm(523), IntConstants.fm(31));
            this.lblSum.TabIndex = IntConstants.fm(169);
            this.lblSum.Text = StringLookup.fi(30946);
            this.lblStandardDeviation.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(31);
            this.lblStandardDeviation.AutoEllipsis = IntConstants.fm(1) != 0;
            this.lblStandardDeviation.ForeColor = System.Drawing.Color.Black;
            this.lblStandardDeviation.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(109));
            this.lblStandardDeviation.Name = StringLookup.fi(30974);
            this.lblStandardDeviation.Size = new System.Drawing.Size(IntConstants.fm(523), IntConstants.fm(31));
            this.lblStandardDeviation.TabIndex = IntConstants.fm(165);
            this.lblStandardDeviation.Text = StringLookup.fi(30965);
            this.lblMax.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(52);
            this.lblMax.ForeColor = System.Drawing.Color.Black;
            this.lblMax.Location = new System.Drawing.Point(IntConstants.fm(256), IntConstants.fm(45));
            this.lblMax.Name = StringLookup.fi(30919);
            this.lblMax.Size = new System.Drawing.Size(IntConstants.fm(500), IntConstants.fm(31));
            this.lblMax.TabIndex = IntConstants.fm(7);
            this.lblMax.Text = StringLookup.fi(30936);
            this.lblMax.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fm(7);
            this.lblMean.AutoSize = IntConstants.fm(1) != 0;
            this.lblMean.BackColor = System.Drawing.SystemColors.Control;
            this.lblMean.ForeColor = System.Drawing.Color.Green;
            this.lblMean.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(240));
            this.lblMean.Name = StringLookup.fi(30929);
            this.lblMean.Size = new System.Drawing.Size(IntConstants.fm(243), IntConstants.fm(31));
            this.lblMean.TabIndex = IntConstants.fm(44);
            this.lblMean.Text = StringLookup.fi(30894);
            this.lblMedian.AutoSize = IntConstants.fm(1) != 0;
            this.lblMedian.ForeColor = System.Drawing.Color.FromArgb(
                IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
            this.lblMedian.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(264));
            this.lblMedian.Name = StringLookup.fi(30907);
            this.lblMedian.Size = new System.Drawing.Size(IntConstants.fm(294), IntConstants.fm(31));
            this.lblMedian.TabIndex = IntConstants.fm(33);
            this.lblMedian.Text = StringLookup.fi(30897);
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.fo(7), IntConstants.fo(8));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.fm(1);
            this.Controls.Add(this.pnlBackground);
            this.Name = StringLookup.fi(30863);
            this.Size = new System.Drawing.Size(IntConstants.fm(449), IntConstants.fm(284));
            this.pnlBackground.ResumeLayout(IntConstants.fm(0) != 0);
            this.pnlBackground.PerformLayout();
            this.ResumeLayout(IntConstants.fm(0) != 0);
        }
        catch (Exception e)
        {
            ctx.Exception = e;
            PanelAspects.f.OnException(ctx);
            switch (ctx.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    ctx.Exception = null;
                    return;

                case FlowBehavior.ThrowException:
                    throw ctx.Exception;

                default:
                    throw;
            }
        }
        finally
        {
            PanelAspects.f.OnExit(ctx);
        }
    }
    #endregion
}
