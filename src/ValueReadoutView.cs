/*
 * Shows an ObjectSummary's Min and Max as two labels beside a track panel, with lblRestingTime
 * keeping its designer text because no shown method changes it. The constructor builds the
 * controls through InitializeComponent, and UpdateReadout then rewrites the two label texts and
 * pins the max label to the right edge. Every instance method runs between ReadoutAspects OnEntry
 * and OnExit hooks, and OnException decides through FlowBehavior whether an error is swallowed or
 * rethrown.
 */
using PostSharp.Aspects;
using PostSharp.Extensibility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class ValueReadoutView : UserControl
{
    #region Definitions
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlBackground;
    private System.Windows.Forms.Panel pnlTrack;
    private System.Windows.Forms.Label lblMax;
    private System.Windows.Forms.Label lblRestingTime;
    private System.Windows.Forms.Label lblMin;
    #endregion

    #region Constructor
    /// <summary>
    /// Calls ReadoutAspects.a() once, before any instance is built or any hook is used.
    /// </summary>
    static ValueReadoutView()
    {
        ReadoutAspects.a();
    }

    public ValueReadoutView()
    {
        var ctx
        = new MethodExecutionArgs(null, Arguments.Empty);
        ReadoutAspects.b.OnEntry(ctx);
        try
        {
            // The AutoScaleMode and Dock assigned after this call override the ones
            // InitializeComponent sets.
            this.InitializeComponent();
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.fm(0);
            this.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
        }
        catch (Exception e)
        {
            ctx.Exception = e;
            ReadoutAspects.b.OnException(ctx);
            // Continue or Return swallow the error and return, ThrowException throws ctx.Exception
            // as the hook left it, and anything else rethrows the original with its stack trace.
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
            ReadoutAspects.b.OnExit(ctx);
        }
    }
    #endregion

    #region Setters
    public void UpdateReadout(ObjectSummary summary)
    {
        var args = new PostSharp.Aspects.Internals.Arguments<ObjectSummary>();
        args.Arg0 = summary;
        var ctx
        = new MethodExecutionArgs(null, args);
        ReadoutAspects.d.OnEntry(ctx);
        try
        {
            // The track colour is reset from a constant on every update, and no marker is moved
            // here.
            this.pnlTrack.BackColor = Color.FromArgb(IntConstants.fm(507));

            // Uses ToString with no format, so the text follows the runtime type of Min. If
            // Min is null this throws, and the aspect hook decides the outcome.
            this.lblMin.Text = StringLookup.fi(32620)
                + summary.Min.ToString();

            this.lblMax.Text = StringLookup.fi(32618) + summary.Max.ToString();

            // Runs after the text is set and uses the label's current width. For example,
            // background width 400 and label width 100 give Left 300 minus the constant margin.
            this.lblMax.Left = this.pnlBackground.Width
                - this.lblMax.Width - IntConstants.fm(7);
        }
        catch (Exception e)
        {
            ctx.Exception = e;
            ReadoutAspects.d.OnException(ctx);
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
            ReadoutAspects.d.OnExit(ctx);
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
    /// Builds the background, the track and three labels while layout is suspended, adds the
    /// background to this control, then resumes layout and lays out the background once.
    /// </summary>
    private void InitializeComponent()
    {
        var ctx
        = new MethodExecutionArgs(null, Arguments.Empty);
        ReadoutAspects.f.OnEntry(ctx);
        try
        {
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.lblRestingTime = new System.Windows.Forms.Label();
            this.pnlTrack = new System.Windows.Forms.Panel();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.pnlBackground.SuspendLayout();
            this.SuspendLayout();
            this.pnlBackground.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBackground.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.fm(1);
            this.pnlBackground.Controls.Add(this.lblRestingTime);
            this.pnlBackground.Controls.Add(this.pnlTrack);
            this.pnlBackground.Controls.Add(this.lblMin);
            this.pnlBackground.Controls.Add(this.lblMax);
            this.pnlBackground.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
            this.pnlBackground.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(0));
            this.pnlBackground.Name = StringLookup.fi(32591);
            this.pnlBackground.Size = new System.Drawing.Size(IntConstants.fm(449), IntConstants.fm(148));
            this.pnlBackground.TabIndex = IntConstants.fm(168);
            this.lblRestingTime.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(8);
            this.lblRestingTime.AutoSize = IntConstants.fm(1) != 0;
            this.lblRestingTime.ForeColor = System.Drawing.Color.Black;
            this.lblRestingTime.Location = new System.Drawing.Point(IntConstants.fm(142), IntConstants.fm(133));
            this.lblRestingTime.Name = StringLookup.fi(32639);
            this.lblRestingTime.Size = new System.Drawing.Size(IntConstants.fm(111), IntConstants.fm(31));
            this.lblRestingTime.TabIndex = IntConstants.fm(375);
            this.lblRestingTime.Text = StringLookup.fi(32567);
            this.lblRestingTime.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fm(43);
            this.pnlTrack.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(31);
            this.pnlTrack.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTrack.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.fm(1);
            this.pnlTrack.Location = new System.Drawing.Point(IntConstants.fm(45), IntConstants.fm(113));
            this.pnlTrack.Name = StringLookup.fi(32607);
            this.pnlTrack.Size = new System.Drawing.Size(IntConstants.fm(522), IntConstants.fm(7));
            this.pnlTrack.TabIndex = IntConstants.fm(1);
            this.lblMin.AutoSize = IntConstants.fm(1) != 0;
            this.lblMin.ForeColor = System.Drawing.Color.Black;
            this.lblMin.Location = new System.Drawing.Point(IntConstants.fm(8), IntConstants.fm(45));
            this.lblMin.Name = StringLookup.fi(32517);
            this.lblMin.Size = new System.Drawing.Size(IntConstants.fm(107), IntConstants.fm(31));
            this.lblMin.TabIndex = IntConstants.fm(4);
            this.lblMin.Text = StringLookup.fi(32614);
            this.lblMax.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.fm(52);
            this.lblMax.ForeColor = System.Drawing.Color.Black;
            this.lblMax.Location = new System.Drawing.Point(IntConstants.fm(256), IntConstants.fm(45));
            this.lblMax.Name = StringLookup.fi(32542);
            this.lblMax.Size = new System.Drawing.Size(IntConstants.fm(500), IntConstants.fm(31));
            this.lblMax.TabIndex = IntConstants.fm(7);
            this.lblMax.Text = StringLookup.fi(32582);
            this.lblMax.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fm(7);
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.fo(7), IntConstants.fo(8));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.fm(1);
            this.Controls.Add(this.pnlBackground);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = StringLookup.fi(32554);
            this.Size = new System.Drawing.Size(IntConstants.fm(449), IntConstants.fm(148));
            this.pnlBackground.ResumeLayout(IntConstants.fm(0) != 0);
            this.pnlBackground.PerformLayout();
            this.ResumeLayout(IntConstants.fm(0) != 0);
        }
        catch (Exception e)
        {
            ctx.Exception = e;
            ReadoutAspects.f.OnException(ctx);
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
            ReadoutAspects.f.OnExit(ctx);
        }
    }
    #endregion
}
