/*
 * Holds a value from 0 to 1 and shows it on one docked panel, in one of two ways chosen by an
 * integer display mode. In mode 4, each mouse click steps through a fixed list of presets, redraws
 * the panel's background image and raises the value-changed callback at once. In every other mode
 * the user drags a marker: mouse-down starts the drag, mouse-move tracks the value and repaints,
 * and only mouse-up raises the callback. ApplyValue sets the value from code without raising it,
 * and Panel_Paint draws the split bar from markerPosition and the value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class ImageSlider : UserControl
{
    /// <summary>
    /// True only between a mouse-down and the next mouse-up outside mode 4; mouse-move ignores
    /// motion at other times.
    /// </summary>
    private bool isDragging;
    /// <summary>
    /// Pixel column that splits the white and coloured areas, kept in step with currentValue as
    /// value times panel width.
    /// </summary>
    private int markerPosition;
    private IList<double> presetValues;
    /// <summary>
    /// Index into presetValues for mode 4. ApplyValue does not change it, so the next click steps
    /// on from the last clicked preset, not from an applied value.
    /// </summary>
    private int presetIndex;
    private bool isHovered;
    private EventHandler<SampleEventArgs> valueChanged;
    private double currentValue;
    private int displayMode;
    private IContainer components;
    private Panel panel;
    private ToolTip toolTip;

    internal ImageSlider()
    {
        this.InitializeComponent();
        // currentValue still holds its default of 0 here, so the marker starts at column 0.
        this.markerPosition = Convert.ToInt32(this.panel.Width * this.GetValue());
        this.isDragging = false;
        // Setting the mode does not refresh the tooltip or background image; those change on the
        // next ApplyValue or click.
        this.SetDisplayMode(1);
        this.InitPresetValues();
    }

    internal void AddValueChangedHandler(EventHandler<SampleEventArgs> handler)
    {
        this.valueChanged = (EventHandler<SampleEventArgs>)Delegate.Combine(this.valueChanged, handler);
    }

    internal void RemoveValueChangedHandler(EventHandler<SampleEventArgs> handler)
    {
        this.valueChanged = (EventHandler<SampleEventArgs>)Delegate.Remove(this.valueChanged, handler);
    }

    internal double GetValue()
    {
        return this.currentValue;
    }

    private void SetValue(double value)
    {
        this.currentValue = value;
    }

    internal int GetDisplayMode()
    {
        return this.displayMode;
    }

    internal void SetDisplayMode(int mode)
    {
        this.displayMode = mode;
    }

    internal void ApplyValue(double value)
    {
        // Clamps to 0..1. For example, ApplyValue(1.3) stores 1 and puts the marker at the full
        // panel width. Unlike the mouse paths, this does not raise the value-changed callback.
        this.SetValue(Math.Min(Math.Max(value, 0), 1));
        this.markerPosition = Convert.ToInt32(this.GetValue() * this.panel.Width);
        this.UpdateToolTip();
        if (this.GetDisplayMode() == 4)
        {
            this.panel.BackgroundImage = NumberFormatter.DrawPresetBar(this.GetValue());
        }
        this.Refresh();
    }

    private void UpdateToolTip()
    {
        // Modes other than 4, 1 and 8 leave whatever tooltip was set before.
        if (this.GetDisplayMode() == 4)
        {
            this.toolTip.SetToolTip(this.panel, NumberFormatter.FormatPercent(this.GetValue()));
        }
        else if (this.GetDisplayMode() == 1)
        {
            this.toolTip.SetToolTip(this.panel, "(A) Filter results of the last query: " + NumberFormatter.FormatScaled(this.GetValue()));
        }
        else if (this.GetDisplayMode() == 8)
        {
            this.toolTip.SetToolTip(this.panel, "(B) Execute query on the last result: " + NumberFormatter.FormatScaled(this.GetValue()));
        }
    }

    private void OnValueChanged()
    {
        this.UpdateToolTip();
        // Handlers receive both the value and the mode, so one subscriber can tell a preset click
        // from a finished drag.
        this.valueChanged(this, new SampleEventArgs(this.GetValue(), this.GetDisplayMode()));
    }

    private void Panel_MouseDown(object sender, MouseEventArgs e)
    {
        if (this.GetDisplayMode() == 4)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click steps forward and wraps: with five presets, index 4 goes to 0. A
                // right click steps back, with 0 going to 4. Other buttons keep the index but
                // still reapply the value and raise the callback.
                if (this.presetIndex == this.presetValues.Count - 1)
                {
                    this.presetIndex = 0;
                }
                else
                {
                    this.presetIndex += 1;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (this.presetIndex == 0)
                {
                    this.presetIndex = this.presetValues.Count - 1;
                }
                else
                {
                    this.presetIndex -= 1;
                }
            }
            this.SetValue(this.presetValues[this.presetIndex]);
            this.panel.BackgroundImage = NumberFormatter.DrawPresetBar(this.GetValue());
            this.OnValueChanged();
        }
        else
        {
            // Clears any preset bar image left from mode 4, so the painted split shows.
            this.panel.BackgroundImage = null;
            this.isDragging = true;
            this.markerPosition = e.X;
            this.Refresh();
        }
    }

    private void Panel_MouseUp(object sender, MouseEventArgs e)
    {
        this.isDragging = false;
        if (this.GetDisplayMode() != 4)
        {
            var senderPanel = sender as Panel;
            // Kept within 0 to Width - 1 as while dragging, when released outside the panel.
            this.markerPosition = Math.Min(Math.Max(e.X, 0), senderPanel.Width - 1);
            // The value is marker over width, so at most (Width - 1) / Width. With a width of 100,
            // releasing at x = 150 gives marker 99 and value 0.99, so a drag never yields exactly
            // 1.
            this.SetValue((double)this.markerPosition * 1 / senderPanel.Width);
            this.OnValueChanged();
            this.Refresh();
        }
    }

    private void Panel_MouseMove(object sender, MouseEventArgs e)
    {
        if (this.isDragging && this.GetDisplayMode() != 4)
        {
            var senderPanel = sender as Panel;
            if (e.X < 0)
            {
                this.markerPosition = 0;
            }
            else if (e.X > senderPanel.Width - 1)
            {
                this.markerPosition = senderPanel.Width - 1;
            }
            else
            {
                this.markerPosition = e.X;
            }
            // The callback is not raised while moving; subscribers see the value once, on
            // mouse-up.
            this.SetValue((double)this.markerPosition * 1 / senderPanel.Width);
            this.Refresh();
        }
    }

    private void Panel_Paint(object sender, PaintEventArgs e)
    {
        // In mode 4 nothing is painted here, and the panel shows the background image from
        // DrawPresetBar.
        if (this.GetDisplayMode() != 4)
        {
            var senderPanel = sender as Panel;
            Brush brush = Brushes.DarkRed;
            // The right-hand colour depends on the value: below 0.2 is dark green, 0.2 up to 0.8
            // is dark orange, and 0.8 and above is dark red.
            if (this.GetValue() < 0.2)
            {
                brush = Brushes.DarkGreen;
            }
            else if (this.GetValue() >= 0.2 && this.GetValue() < 0.8)
            {
                brush = Brushes.DarkOrange;
            }
            var leftArea = new Rectangle(0, 0, this.markerPosition, senderPanel.Height);
            var rightArea = new Rectangle(this.markerPosition, 0, senderPanel.Width - this.markerPosition, senderPanel.Height);
            e.Graphics.FillRectangle(Brushes.White, leftArea);
            e.Graphics.FillRectangle(brush, rightArea);
            if (this.isHovered)
            {
                // A one-pixel black line at the split, drawn only while the pointer is over the
                // panel.
                var marker = new Rectangle(this.markerPosition, 0, 1, senderPanel.Height);
                brush = Brushes.Black;
                if (this.GetValue() >= 1)
                {
                    // A value of 1 comes only from ApplyValue, which sets markerPosition to Width,
                    // past the last column, so the line is drawn 8 pixels in from the right edge
                    // instead.
                    marker = new Rectangle(senderPanel.Width - 8, 0, 1, senderPanel.Height);
                }
                e.Graphics.FillRectangle(brush, marker);
            }
        }
    }

    private void Panel_MouseEnter(object sender, EventArgs e)
    {
        // Hover state only decides whether Panel_Paint draws the marker line.
        this.isHovered = true;
        this.Refresh();
    }

    private void Panel_MouseLeave(object sender, EventArgs e)
    {
        this.isHovered = false;
        this.Refresh();
    }

    /// <summary>
    /// The values that the preset mode steps through, starting at the first.
    /// </summary>
    private void InitPresetValues()
    {
        this.presetValues = new List<double> { 0, 0.25, 0.5, 0.75, 1 };
        this.presetIndex = 0;
    }

    /// <summary>
    /// Disposing the container also disposes the tooltip created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the docked panel, wires the paint and five mouse handlers to it, and sets the tooltip
    /// delays. It must run before any code reads panel or toolTip, as the constructor's next line
    /// does.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.panel = new Panel();
        this.toolTip = new ToolTip(this.components);
        this.SuspendLayout();
        //
        // panel2
        //
        this.panel.BackColor = Color.White;
        this.panel.BorderStyle = BorderStyle.FixedSingle;
        this.panel.Dock = DockStyle.Fill;
        this.panel.Location = new Point(0, 0);
        this.panel.Name = "panel2";
        this.panel.Size = new Size(100, 33);
        this.panel.TabIndex = 1;
        this.panel.Paint += this.Panel_Paint;
        this.panel.MouseEnter += this.Panel_MouseEnter;
        this.panel.MouseLeave += this.Panel_MouseLeave;
        this.panel.MouseDown += this.Panel_MouseDown;
        this.panel.MouseUp += this.Panel_MouseUp;
        this.panel.MouseMove += this.Panel_MouseMove;
        //
        // toolTip1
        //
        this.toolTip.AutoPopDelay = 5000;
        this.toolTip.InitialDelay = 1000;
        this.toolTip.ReshowDelay = 100;
        //
        // ScrollingBar
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.panel);
        this.DoubleBuffered = true;
        this.Name = "ScrollingBar";
        this.Size = new Size(100, 33);
        this.ResumeLayout(false);
    }
}
