/*
 * A context menu for a coloured label bar lets the user dock the bar on one edge and change its
 * colour, either for a whole server or for this window only. RememberServerIndex picks which entry
 * of the saved per-server lists the dock and strip-colour items edit. Server-wide changes are
 * saved and reported to stateChanged as no custom colour. A per-window colour goes straight to the
 * LabelBarControl the menu was opened on and is reported as custom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.WindowColoring;

internal sealed partial class TabColorContextMenu : ContextMenuStrip
{
	public delegate void StateChangedHandler(bool hasCustomColor);

	/// <summary>
	/// Index of the server in the saved ServerName list, also used for StripDock and StripColor. It
	/// is zero until RememberServerIndex runs, and -1 when IndexOf finds no match.
	/// </summary>
	private int serverIndex;

	private TabColorContextMenu.StateChangedHandler stateChanged;

	private ToolStripMenuItem dockTopItem;

	private ToolStripMenuItem dockBottomItem;

	private ToolStripMenuItem dockLeftItem;

	private ToolStripMenuItem dockRightItem;

	/// <summary>
	/// The strip's menu; stateChanged learns whether a custom colour is in effect after a change.
	/// </summary>
	public TabColorContextMenu(TabColorContextMenu.StateChangedHandler stateChanged)
	{
		this.stateChanged = stateChanged;
		this.InitializeComponent();
	}

	public void RememberServerIndex(string serverName)
	{
		serverIndex = WindowColoringSettings.Default.ServerName.IndexOf(serverName);
		this.UpdateImages();
	}

	private void DockRight_Click(object sender, EventArgs e)
	{
		this.SetStripDock(DockStyle.Right);
	}

	private void DockLeft_Click(object sender, EventArgs e)
	{
		this.SetStripDock(DockStyle.Left);
	}

	private void DockBottom_Click(object sender, EventArgs e)
	{
		this.SetStripDock(DockStyle.Bottom);
	}

	private void DockTop_Click(object sender, EventArgs e)
	{
		this.SetStripDock(DockStyle.Top);
	}

	private void SetStripDock(DockStyle dock)
	{
		// A server name that is not in the saved list has no entry to change.
		if (serverIndex < 0)
		{
			return;
		}
		// Stored as the enum's integer in text, so DockStyle.Right is saved as "4".
		WindowColoringSettings.Default.StripDock[serverIndex] = ((int)dock).ToString();
		this.SaveSettings();
	}

	private void SaveSettings()
	{
		WindowColoringSettings.Default.Save();
		// Every server-wide save reports false, meaning no custom colour is in effect.
		stateChanged.Invoke(false);
	}

	private void StripColor_Click(object sender, EventArgs e)
	{
		if (serverIndex < 0)
		{
			return;
		}
		using (ColorDialog dialog = new ColorDialog())
		{
			dialog.AllowFullOpen = true;
			dialog.FullOpen = true;
			dialog.SolidColorOnly = false;
			dialog.AnyColor = true;
			// Colours are saved as ARGB integer text, and the dialog opens on the saved one.
			dialog.Color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default.StripColor[serverIndex]));
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// For example, opaque red is saved as "-65536".
			WindowColoringSettings.Default.StripColor[serverIndex] = dialog.Color.ToArgb().ToString();
			// After saving, the window's own colour is set to Color.Empty, which matches the false
			// that SaveSettings reports.
			this.SaveSettings();
			(SourceControl as LabelBarControl).SetCustomBackColor(Color.Empty);
			SourceControl.Refresh();
		}
		this.UpdateImages();
	}

	private void CustomColor_Click(object sender, EventArgs e)
	{
		using (ColorDialog dialog = new ColorDialog())
		{
			dialog.AllowFullOpen = true;
			dialog.FullOpen = true;
			dialog.SolidColorOnly = false;
			dialog.AnyColor = true;
			// With no server entry the dialog opens on its default colour. The choice only affects
			// this window, so it still works.
			if (serverIndex >= 0)
			{
				dialog.Color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default.StripColor[serverIndex]));
			}
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			(SourceControl as LabelBarControl).SetCustomBackColor(dialog.Color);
			SourceControl.Refresh();
			// Unlike the server-wide paths, this reports true.
			stateChanged.Invoke(true);
		}
		this.UpdateImages();
	}

	private void ResetColor_Click(object sender, EventArgs e)
	{
		(SourceControl as LabelBarControl).SetCustomBackColor(Color.Empty);
		SourceControl.Refresh();
		stateChanged.Invoke(false);
		this.UpdateImages();
	}

	private Bitmap CreateStripImage(Color color)
	{
		Bitmap image = new Bitmap(IntConstants.fm(42), IntConstants.fm(42));
		using (Graphics graphics = Graphics.FromImage(image))
		{
			graphics.FillRectangle(Brushes.White, 0, 0, image.Width - 1, image.Height - 1);
			// Width - 1 and Height - 1 keep the one-pixel border inside the bitmap.
			graphics.DrawRectangle(Pens.Black, 0, 0, image.Width - 1, image.Height - 1);
			using (Brush brush = new SolidBrush(color))
			{
				// The nine-pixel band at the top shows a top-docked strip. UpdateImages rotates
				// copies of it for the other edges.
				graphics.FillRectangle(brush, 1, 1, image.Width - 2, 9);
			}
		}
		return image;
	}

	private void UpdateImages()
	{
		if (serverIndex < 0)
		{
			return;
		}
		Color color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default.StripColor[serverIndex]));
		Bitmap image = this.CreateStripImage(color);
		// The images of the last call are released before they are replaced.
		foreach (ToolStripMenuItem item in new[] { dockTopItem, dockBottomItem, dockLeftItem, dockRightItem })
		{
			item.Image?.Dispose();
		}
		// Each item gets its own clone, so the source can be disposed at the end. Rotating by 180,
		// 270 and 90 degrees moves the band to the bottom, left and right.
		dockTopItem.Image = image.Clone() as Bitmap;
		Bitmap rotated = image.Clone() as Bitmap;
		rotated.RotateFlip(RotateFlipType.Rotate180FlipNone);
		dockBottomItem.Image = rotated;
		rotated = image.Clone() as Bitmap;
		rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
		dockLeftItem.Image = rotated;
		rotated = image.Clone() as Bitmap;
		rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
		dockRightItem.Image = rotated;
		image.Dispose();
	}

	/// <summary>
	/// Builds four dock items, a separator and three colour items. It runs once from the
	/// constructor, and images come later from UpdateImages.
	/// </summary>
	private void InitializeComponent()
	{
		this.SuspendLayout();
		this.dockTopItem = new ToolStripMenuItem("Dock top", null, DockTop_Click);
		this.dockBottomItem = new ToolStripMenuItem("Dock bottom", null, DockBottom_Click);
		this.dockLeftItem = new ToolStripMenuItem("Dock left", null, DockLeft_Click);
		this.dockRightItem = new ToolStripMenuItem("Dock right", null, DockRight_Click);
		this.Items.AddRange(new ToolStripItem[]
		{
			dockTopItem, dockBottomItem, dockLeftItem, dockRightItem, new ToolStripSeparator(),
			new ToolStripMenuItem("Strip colour...", null, StripColor_Click),
			new ToolStripMenuItem("Colour of this window...", null, CustomColor_Click),
			new ToolStripMenuItem("Reset this window's colour", null, ResetColor_Click),
		});
		this.ResumeLayout(false);
	}
}
