/*
 * Draws a caption bar whose colored fill and border depend on which side the control is docked to,
 * with one Label for the caption text. The constructor sizes the label font from the label height
 * and turns on double-buffered user painting. All drawing happens in OnPaintBackground, which also
 * re-syncs the label's font and back color on every paint, because the color setters do not
 * repaint. The bar's color is the custom color when one is set, otherwise the default color.
 */
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;
using PostSharp.Aspects;
using PostSharp.Extensibility;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class LabelBarControl : UserControl
{
	/// <summary>
	/// Returned by GetEffectiveBackColor only while the custom color equals Color.Empty.
	/// </summary>
	Color defaultBackColor;
	bool noBorder;
	GroupControlTabItem tabItem;
	bool executing;
	/// <summary>
	/// Left at its default of Color.Empty, this means no custom color is set.
	/// </summary>
	Color customColor;

	public LabelBarControl(bool noBorder)
	{
		defaultBackColor = Color.Empty;

		InitializeComponent();

		int height;
		height = captionLabel.Height;

		// Falls back to 20 if the label has no height. With the designer's height of 33, the font
		// becomes 24.75.
		if (height == 0)
			height = 20;

		captionLabel.Font = new Font(captionLabel.Font.Name, Convert.ToSingle(height * 0.75));

		this.SetStyle(ControlStyles.ResizeRedraw, true);

		this.SetStyle(ControlStyles.DoubleBuffer, true);

		this.SetStyle(ControlStyles.UserPaint, true);

		this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

		this.noBorder = noBorder;

		// Gives the label its starting color; OnPaintBackground overwrites it whenever the
		// effective color changes.
		captionLabel.BackColor = GetEffectiveBackColor();
	}

	public bool IsExecuting()
	{
		return executing;
	}

	public void SetExecuting(bool state)
	{
		executing = state;
	}

	public GroupControlTabItem GetTabItem()
	{
		return tabItem;
	}

	public void SetTabItem(GroupControlTabItem value)
	{
		tabItem = value;
	}

	/// <summary>
	/// Color equality also compares the color's name and state, so a color built with FromArgb(0,
	/// 0, 0, 0) is not equal to Color.Empty and still counts as custom.
	/// </summary>
	public Color GetEffectiveBackColor()
	{
		if (this.GetCustomBackColor() != Color.Empty)
			return this.GetCustomBackColor();

		return defaultBackColor;
	}

	public void SetDefaultBackColor(Color value)
	{
		defaultBackColor = value;
	}

	public Color GetCustomBackColor()
	{
		return customColor;
	}

	public void SetCustomBackColor(Color value)
	{
		customColor = value;
	}

	protected override void OnPaintBackground(PaintEventArgs e)
	{
		// The label height is clamped to at least 20, so the smallest font size is 15 points; a
		// height of 33 gives 24.75.
		var height = Convert.ToSingle(Math.Max(20, captionLabel.Height) * 0.75);

		// The font is replaced only when its unit or size differs, so a new Font is not created on
		// every paint.
		if (this.captionLabel.Font.Unit != GraphicsUnit.Point ||
			(this.captionLabel.Font.Unit == GraphicsUnit.Point && this.captionLabel.Font.Size != height))
		{
			this.captionLabel.Font = new Font(captionLabel.Font.Name, height, GraphicsUnit.Point);				
		}

		if (this.captionLabel.BackColor != GetEffectiveBackColor())
			this.captionLabel.BackColor = GetEffectiveBackColor();

		if (this.Dock == DockStyle.Top)
		{
			this.captionLabel.Visible = true;

			Rectangle aboveRect;

			// Fills the control gray, then paints a colored band that starts 3 px above the top
			// and is 2 px shorter. With a height of 33, rows 0–27 are colored and the bottom 5
			// rows stay gray.
			if (noBorder)
			{
				//Draw a rectangle above the text label in the background color so I have a
				//nice label for the window
				aboveRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y - 3, this.ClientRectangle.Width, this.ClientRectangle.Height - 2);

				using (var brush = new SolidBrush(SystemColors.Control))
				{
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
				}
				using (var brush = new SolidBrush(GetEffectiveBackColor()))
				{
					e.Graphics.FillRectangle(brush, aboveRect);
				}
				return;
			}

			// Same band as above, but 3 px narrower so a gray strip shows on the right. The
			// ControlDark outline starts above the client area, so its top edge is clipped.
			aboveRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y - 3, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 2);

			using (var brush = new SolidBrush(SystemColors.Control))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
			using (var brush = new SolidBrush(GetEffectiveBackColor()))
			{
				e.Graphics.FillRectangle(brush, aboveRect);
			}
			using (var p = new Pen(SystemColors.ControlDark))
			{
				e.Graphics.DrawLine(p, this.ClientRectangle.Left, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Right, this.ClientRectangle.Bottom - 1);
				e.Graphics.DrawRectangle(p, this.ClientRectangle.X, this.ClientRectangle.Y - 3, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 6);
			}
		}
		else if (this.Dock == DockStyle.Bottom)
		{
			// When docked at the bottom the caption is hidden. The colored area starts 3 px down
			// and extends past the bottom edge.
			this.captionLabel.Visible = false;

			Rectangle aboveRect;

			aboveRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 3, this.ClientRectangle.Width - 3, this.ClientRectangle.Height);
			using (var brush = new SolidBrush(SystemColors.Control))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
			using (var brush = new SolidBrush(GetEffectiveBackColor()))
			{
				e.Graphics.FillRectangle(brush, aboveRect);
			}

			using (Pen p = new Pen(SystemColors.ControlDark))
			{
				e.Graphics.DrawRectangle(p, this.ClientRectangle.X, this.ClientRectangle.Y + 3, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 1);
			}

			e.Graphics.DrawLine(Pens.White, this.ClientRectangle.X, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Width - 4, this.ClientRectangle.Bottom - 1);
		}
		else if (this.Dock == DockStyle.Left)
		{
			this.captionLabel.Visible = false;

			Rectangle aboveRect;

			// Insets the colored area 4 px from the top and left. It overruns the right and bottom
			// edges, where it is clipped.
			aboveRect = new Rectangle(this.ClientRectangle.X+4, this.ClientRectangle.Y+4, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
			using (var brush = new SolidBrush(SystemColors.Control))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
			using (var brush = new SolidBrush(GetEffectiveBackColor()))
			{
				e.Graphics.FillRectangle(brush, aboveRect);
			}

			using (Pen p = new Pen(SystemColors.ControlDark))
			{
				e.Graphics.DrawRectangle(p, this.ClientRectangle.X+1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);
			}

			e.Graphics.DrawLine(Pens.White, this.ClientRectangle.X + 1, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Bottom - 1);
		}
		else
		{
			// For any other dock value the caption stays visible and the whole area is filled with
			// the effective color, with no border.
			this.captionLabel.Visible = true;

			using (var brush = new SolidBrush(GetEffectiveBackColor()))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
		}
	}

	public void SetCaption(string text, Color foreColor)
	{
		captionLabel.Text = text;
		captionLabel.ForeColor = foreColor;
	}

	/// <summary>
	/// Wired to SizeChanged in InitializeComponent. Refresh repaints at once so the dock-dependent
	/// geometry follows the new size.
	/// </summary>
	private void label_Resize(object sender, EventArgs e)
	{
		this.Refresh();
	}
}
