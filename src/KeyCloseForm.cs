/*
 * Shows a dialog with a view filling the form above a bottom strip, and closes it when Escape is
 * pressed. Setup and key handling each run between an aspect holder's entry, exception and exit
 * callbacks, and the holder's flow setting decides whether an exception is swallowed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class KeyCloseForm : Form {
    private IContainer components;

    private Panel bottomPanel;

    private ContentView contentView;

    /// <summary>The form over the host's main window; its view saves the current query by the action.</summary>
    public KeyCloseForm(Host host, Action<string> saveTab) {
        InitializeComponent();
        // Only valid after InitializeComponent, which creates contentView.
        contentView.Save = saveTab;
    }

    private void OnKeyDown(object sender, KeyEventArgs e) {
        MethodExecutionArgs _ = new MethodExecutionArgs(null, new Arguments<object, KeyEventArgs> { Arg0 = sender, Arg1 = e });
        MethodCacheHolder20.KeyDownAspect.OnEntry(_);
        try { if (e.KeyCode == Keys.Escape) { Close(); } }
        catch (Exception ex) {
            _.Exception = ex;
            MethodCacheHolder20.KeyDownAspect.OnException(_);
            // Continue and Return swallow the exception; ThrowException throws the aspect's
            // exception object; other values rethrow the original.
            switch (_.FlowBehavior) {
                case FlowBehavior.Continue:
                case FlowBehavior.Return: _.Exception = null; return;
                case FlowBehavior.ThrowException: throw _.Exception;
                default: throw;
            }
        }
        finally { MethodCacheHolder20.KeyDownAspect.OnExit(_); }
    }

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) { components.Dispose(); }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        MethodExecutionArgs _ = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder20.InitializeComponentAspect.OnEntry(_);
        try {
            bottomPanel = new Panel();
            contentView = new ContentView();
            SuspendLayout();
            bottomPanel.BackColor = Color.FromArgb(0, 127, 128);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new Point(0, 319);
            bottomPanel.Margin = new Padding(4);
            bottomPanel.Name = "panel1";
            bottomPanel.Size = new Size(320, 25);
            bottomPanel.TabIndex = 1;
            contentView.Dock = DockStyle.Fill;
            contentView.Location = new Point(0, 0);
            contentView.Name = "SSMSToolsPackC15.Controls.UcAtEndOfProgram";
            contentView.Size = new Size(320, 319);
            contentView.TabIndex = 132;
            AutoScaleDimensions = new SizeF(7F, 8F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(320, 321);
            Controls.Add(contentView);
            Controls.Add(bottomPanel);
            KeyPreview = true;
            Name = "AtEndOfProgram";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Application Finsished - Press Esc";
            KeyDown += OnKeyDown;
            ResumeLayout(false);
        }
        catch (Exception ex) {
            _.Exception = ex;
            MethodCacheHolder20.InitializeComponentAspect.OnException(_);
            switch (_.FlowBehavior) {
                case FlowBehavior.Continue:
                case FlowBehavior.Return: _.Exception = null; return;
                case FlowBehavior.ThrowException: throw _.Exception;
                default: throw;
            }
        }
        finally { MethodCacheHolder20.InitializeComponentAspect.OnExit(_); }
    }

    /// <summary>
    /// Readies the aspect holder before any instance runs its handlers.
    /// </summary>
    [DebuggerAspectGeneratedCode] static KeyCloseForm() { MethodCacheHolder20.Initialize(); }
}
