using PostSharp.Aspects;
using PostSharp.Extensibility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Gauge panel that places two markers along a horizontal track in proportion to where their values
/// fall between a start value and an end value, with a label beside each marker.
/// </summary>
public class PanelGaugeView : UserControl
{
    #region Definitions
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlBackground;
    private System.Windows.Forms.Panel pnlBackgroundTimePassed;
    private System.Windows.Forms.Panel pnlGauge;
    private System.Windows.Forms.Panel pnlGaugeBackground;
    private System.Windows.Forms.Label lblProjectStartDate;
    private System.Windows.Forms.Label lblDateActionNow;
    private System.Windows.Forms.Label lblActionDate;
    private System.Windows.Forms.Label lblProjectEndDate;
    private System.Windows.Forms.Label lblRestingTime;
    private System.Windows.Forms.Label lblTimeCounter;
    #endregion

    #region Constructor
    static PanelGaugeView()
    {
        PanelAspects.a();
    }

    public PanelGaugeView()
    {
        // Each method hands its own context to the aspect's OnEntry, OnException and OnExit hooks,
        // so the hook decides whether a failure propagates.
        var ctx
        = new MethodExecutionArgs(null, Arguments.Empty);
        PanelAspects.b.OnEntry(ctx);
        try
        {
            this.InitializeComponent();
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.fm(0);
            this.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
        }
        catch (Exception e)
        {
            ctx.Exception = e;
            PanelAspects.b.OnException(ctx);
            // With Continue or Return the exception is swallowed and the constructor returns,
            // which can leave the control only partly built.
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
    /// <summary>
    /// Refreshes every label from the reading, then repositions both markers. The labels must get
    /// their text first, because the right-edge checks below read their widths.
    /// </summary>
    public void UpdateRange(GaugeReading Tl)
    {
        double iLeft;
        double iRight;
        var args = new PostSharp.Aspects.Internals.Arguments<GaugeReading>();
        args.Arg0 = Tl;
        var ctx
        = new MethodExecutionArgs(null, args);
        PanelAspects.d.OnEntry(ctx);
        try
        {
            this.pnlGaugeBackground.BackColor = Color.FromArgb(IntConstants.fm(503));

            // Every value uses the same format string, so all the labels read alike.
            this.lblDateActionNow.Text = StringLookup.fi(30843) + Tl.TotalSum.ToString(StringLookup.fi(30816));

            this.lblActionDate.Text = StringLookup.fi(30794) + Tl.SampleStandardDeviation.ToString(StringLookup.fi(30816));

            this.lblProjectStartDate.Text = StringLookup.fi(30830)
                + Tl.Min.ToString(StringLookup.fi(30816));

            this.lblTimeCounter.Text = StringLookup.fi(30789)
                + Tl.Max.ToString(StringLookup.fi(30816));

            this.lblProjectEndDate.Text = StringLookup.fi(30832) + Tl.Mean.ToString(StringLookup.fi(30816));

            this.lblRestingTime.Text = StringLookup.fi(30815) + Tl.Median.ToString(StringLookup.fi(30816));

            // Keeps the counter label 7 pixels in from the right edge of the panel. This uses the
            // panel's current width, so it must run again after a resize.
            this.lblTimeCounter.Left = pnlBackground.Width
                - lblTimeCounter.Width - IntConstants.fm(7);

            // Fraction of the way from Min to Max. For example, Min 10, Max 20 and mean 15
            // give 0.5, and on a 522-pixel track that is an offset of 261.
            iLeft = (Tl.Mean - Tl.Min)
                / (Tl.Max - Tl.Min);
            // When Min equals Max the division gives NaN or infinity. A fallback fraction
            // replaces it because Convert.ToInt32 throws OverflowException on those values.
            if (double.IsNaN(iLeft) || double.IsInfinity(iLeft))
            {
                iLeft = IntConstants.fp(2);
            }
            this.pnlGauge.Left = this.pnlGaugeBackground.Left
                + Convert.ToInt32(iLeft * this.pnlGaugeBackground.Width);
            // Above this threshold the track's own left offset is taken back out of the marker
            // position.
            if (iLeft > IntConstants.fp(14))
            {
                this.pnlGauge.Left -= this.pnlGaugeBackground.Left;
            }
            // Near the right edge the label goes to the left of the marker so it stays inside the
            // panel. Otherwise it sits just right of the marker.
            if (this.pnlGauge.Left > this.pnlBackground.Width
                - this.lblProjectEndDate.Width)
            {
                this.lblProjectEndDate.Left = this.pnlGauge.Left
                    - this.lblProjectEndDate.Width;
            }
            else
            {
                this.lblProjectEndDate.Left = this.pnlGauge.Right;
            }

            // Same proportion for the second marker. It uses the same divisor, so the same
            // fallback applies.
            iRight = (Tl.Median - Tl.Min)
                / (Tl.Max - Tl.Min);
            if (double.IsNaN(iRight) || double.IsInfinity(iRight))
            {
                iRight = IntConstants.fp(2);
            }
            this.pnlBackgroundTimePassed.Left = this.pnlGaugeBackground.Left +
                Convert.ToInt32(iRight * this.pnlGaugeBackground.Width);
            if (iRight > IntConstants.fp(14))
            {
                this.pnlBackgroundTimePassed.Left -= this.pnlGaugeBackground.Left;
            }
            if (this.pnlBackgroundTimePassed.Left > this.pnlBackground.Width
                - this.lblRestingTime.Width)
            {
                this.lblRestingTime.Left = this.pnlBackgroundTimePassed.Left
                    - this.lblRestingTime.Width;
            }
            else
            {
                this.lblRestingTime.Left = this.pnlBackgroundTimePassed.Right;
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
    /// <summary>
    /// Frees the designer component container only on an explicit dispose, not during finalization.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        var ctx
        = new MethodExecutionArgs(null, Arguments.Empty);
        PanelAspects.f.OnEntry(ctx);
        try
        {
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.pnlGauge = new System.Windows.Forms.Panel();
            this.pnlBackgroundTimePassed = new System.Windows.Forms.Panel();
            this.pnlGaugeBackground = new System.Windows.Forms.Panel();
            this.lblProjectStartDate = new System.Windows.Forms.Label();
            this.lblDateActionNow = new System.Windows.Forms.Label();
            this.lblActionDate = new System.Windows.Forms.Label();
            this.lblTimeCounter = new System.Windows.Forms.Label();
            this.lblProjectEndDate = new System.Windows.Forms.Label();
            this.lblRestingTime = new System.Windows.Forms.Label();
            this.pnlBackground.SuspendLayout();
            this.SuspendLayout();
            this.pnlBackground.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBackground.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.fm(1);
            this.pnlBackground.Controls.Add(this.pnlGauge);
            this.pnlBackground.Controls.Add(this.pnlBackgroundTimePassed);
            this.pnlBackground.Controls.Add(this.pnlGaugeBackground);
            this.pnlBackground.Controls.Add(this.lblProjectStartDate);
            this.pnlBackground.Controls.Add(this.lblDateActionNow);
            this.pnlBackground.Controls.Add(this.lblActionDate);
            this.pnlBackground.Controls.Add(this.lblTimeCounter);
            this.pnlBackground.Controls.Add(this.lblProjectEndDate);
            this.pnlBackground.Controls.Add(this.lblRestingTime);
            this.pnlBackground.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
            this.pnlBackground.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(0));
            this.pnlBackground.Name = StringLookup.fi(30806);
            this.pnlBackground.Size = new System.Drawing.Size(IntConstants.fm(449), IntConstants.fm(284));
            this.pnlBackground.TabIndex = IntConstants.fm(128);
            this.pnlGauge.BackColor = System.Drawing.Color.Green;
            this.pnlGauge.Location = new System.Drawing.Point(IntConstants.fm(372), IntConstants.fm(261));
            this.pnlGauge.Name = StringLookup.fi(30765);
            this.pnlGauge.Size = new System.Drawing.Size(IntConstants.fm(4), IntConstants.fm(27));
            this.pnlGauge.TabIndex = IntConstants.fm(510);
            this.pnlBackgroundTimePassed.BackColor = System.Drawing.Color.FromArgb(
                IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
            this.pnlBackgroundTimePassed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlBackgroundTimePassed.Location = new System.Drawing.Point(IntConstants.fm(372), IntConstants.fm(264));
            this.pnlBackgroundTimePassed.Name = StringLookup.fi(30780);
            this.pnlBackgroundTimePassed.Size = new System.Drawing.Size(IntConstants.fm(4), IntConstants.fm(27));
            this.pnlBackgroundTimePassed.TabIndex = IntConstants.fm(118);
            this.pnlGaugeBackground.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(31);
            this.pnlGaugeBackground.BackColor = System.Drawing.SystemColors.Control;
            this.pnlGaugeBackground.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.fm(1);
            this.pnlGaugeBackground.Location = new System.Drawing.Point(IntConstants.fm(45), IntConstants.fm(199));
            this.pnlGaugeBackground.Name = StringLookup.fi(30732);
            this.pnlGaugeBackground.Size = new System.Drawing.Size(IntConstants.fm(522), IntConstants.fm(7));
            this.pnlGaugeBackground.TabIndex = IntConstants.fm(1);
            this.lblProjectStartDate.AutoSize = IntConstants.fm(1) != 0;
            this.lblProjectStartDate.ForeColor = System.Drawing.Color.Black;
            this.lblProjectStartDate.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(45));
            this.lblProjectStartDate.Name = StringLookup.fi(30751);
            this.lblProjectStartDate.Size = new System.Drawing.Size(IntConstants.fm(107), IntConstants.fm(31));
            this.lblProjectStartDate.TabIndex = IntConstants.fm(4);
            this.lblProjectStartDate.Text = StringLookup.fi(30736);
            this.lblDateActionNow.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(31);
            this.lblDateActionNow.AutoEllipsis = IntConstants.fm(1) != 0;
            this.lblDateActionNow.ForeColor = System.Drawing.Color.Black;
            this.lblDateActionNow.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(98));
            this.lblDateActionNow.Name = StringLookup.fi(30953);
            this.lblDateActionNow.Size = new System.Drawing.Size(IntConstants.fm(523), IntConstants.fm(31));
            this.lblDateActionNow.TabIndex = IntConstants.fm(169);
            this.lblDateActionNow.Text = StringLookup.fi(30946);
            this.lblActionDate.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(31);
            this.lblActionDate.AutoEllipsis = IntConstants.fm(1) != 0;
            this.lblActionDate.ForeColor = System.Drawing.Color.Black;
            this.lblActionDate.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(109));
            this.lblActionDate.Name = StringLookup.fi(30974);
            this.lblActionDate.Size = new System.Drawing.Size(IntConstants.fm(523), IntConstants.fm(31));
            this.lblActionDate.TabIndex = IntConstants.fm(165);
            this.lblActionDate.Text = StringLookup.fi(30965);
            this.lblTimeCounter.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(52);
            this.lblTimeCounter.ForeColor = System.Drawing.Color.Black;
            this.lblTimeCounter.Location = new System.Drawing.Point(IntConstants.fm(256), IntConstants.fm(45));
            this.lblTimeCounter.Name = StringLookup.fi(30919);
            this.lblTimeCounter.Size = new System.Drawing.Size(IntConstants.fm(500), IntConstants.fm(31));
            this.lblTimeCounter.TabIndex = IntConstants.fm(7);
            this.lblTimeCounter.Text = StringLookup.fi(30936);
            this.lblTimeCounter.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fm(7);
            this.lblProjectEndDate.AutoSize = IntConstants.fm(1) != 0;
            this.lblProjectEndDate.BackColor = System.Drawing.SystemColors.Control;
            this.lblProjectEndDate.ForeColor = System.Drawing.Color.Green;
            this.lblProjectEndDate.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(240));
            this.lblProjectEndDate.Name = StringLookup.fi(30929);
            this.lblProjectEndDate.Size = new System.Drawing.Size(IntConstants.fm(243), IntConstants.fm(31));
            this.lblProjectEndDate.TabIndex = IntConstants.fm(44);
            this.lblProjectEndDate.Text = StringLookup.fi(30894);
            this.lblRestingTime.AutoSize = IntConstants.fm(1) != 0;
            this.lblRestingTime.ForeColor = System.Drawing.Color.FromArgb(
                IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
            this.lblRestingTime.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(264));
            this.lblRestingTime.Name = StringLookup.fi(30907);
            this.lblRestingTime.Size = new System.Drawing.Size(IntConstants.fm(294), IntConstants.fm(31));
            this.lblRestingTime.TabIndex = IntConstants.fm(33);
            this.lblRestingTime.Text = StringLookup.fi(30897);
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
