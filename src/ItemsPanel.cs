using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;
using Label = System.Windows.Forms.Label;

internal sealed class ItemsPanel : UserControl
{
	private Point _mousePosition;
	private Panel panel1;
	private Panel _panel2;
	private Button _cancelButton;
	private ToolTip _toolTip;
	private IContainer components;
	private Label label1;

	public ItemsPanel()
	{
		InitializeComponent();
		ResizeRedraw = true;
	}

	public void SetTitle(string title)
	{
		// Both quote kinds become ’ in the title and its tooltip.
		label1.Text = title.Replace('\'', '’').Replace('"', '’');
		_toolTip.SetToolTip(label1, label1.Text);
	}

	public void LoadItems(IList<PlanFinding> items)
	{
		panel1.Controls.Cast<Control>().ToList().ForEach(control => control.Dispose());
		panel1.Controls.Clear();

		var num = _panel2.Height + 4;
		foreach (var item in items.OrderBy(line => line.GetWeight()))
		{
			var row = new FindingLabel(item.GetWeight(), item.GetLabel(), item.GetCategory());
			// Dock Top stacks each newly added row above the earlier ones.
			row.Dock = DockStyle.Top;
			panel1.Controls.Add(row);
			num += row.Height;
		}

		// Header height plus 4 plus each row's height, capped at 300; past that the fill panel
		// scrolls.
		Height = Math.Min(num, 300);
	}

	public void Close()
	{
		Hide();
		Dispose();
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
		components = new System.ComponentModel.Container();
		this.panel1 = new Panel();
		this._panel2 = new Panel();
		this._cancelButton = new Button();
		this.label1 = new Label();
		this._toolTip = new ToolTip(this.components);
		_panel2.SuspendLayout();

		SuspendLayout();

		panel1.AutoScroll = true;
		panel1.BackColor = SystemColors.Control;
		panel1.Dock = DockStyle.Fill;
		panel1.Location = new Point(0, 92);
		panel1.Name = "panel1";
		panel1.Size = new Size(352, 301);
		panel1.TabIndex = 8;

		_panel2.BackColor = Color.LightGray;
		_panel2.Location = new Point(0, 0);
		_panel2.Size = new Size(352, 92);
		_panel2.Name = "panel2";
		_panel2.TabIndex = 4;
		_panel2.MouseDown += new MouseEventHandler(panel2_MouseDown);
		_panel2.MouseMove += new MouseEventHandler(panel2_MouseMove);
		_panel2.Controls.Add(_cancelButton);
		_panel2.Controls.Add(label1);
		_panel2.Dock = DockStyle.Top;

		_cancelButton.Anchor = AnchorStyles.Top|AnchorStyles.Right;
		_cancelButton.BackColor = Color.White;
		_cancelButton.FlatAppearance.BorderSize = 0;
		_cancelButton.FlatStyle = FlatStyle.Flat;
		_cancelButton.Image = Resources.GetBitmap4();
		_cancelButton.Location = new Point(321, 4);
		_cancelButton.Name = "button1";
		_cancelButton.Size = new Size(27, 27);
		_cancelButton.TabIndex = 0;
		_cancelButton.UseVisualStyleBackColor = false;
		_cancelButton.Click += new EventHandler(button1_Click);

		label1.Anchor = AnchorStyles.Left|AnchorStyles.Right;
		label1.AutoEllipsis = true;
		label1.ForeColor = SystemColors.ControlText;
		label1.Location = new Point(1, 8);
		label1.Name = "label1";
		label1.Size = new Size(164, 31);
		label1.TabIndex = 1;
		label1.Text = "Printing Exact Query Working without Selection";
		label1.TextAlign = ContentAlignment.BottomCenter;
		label1.MouseDown += new MouseEventHandler(panel2_MouseDown);
		label1.MouseMove += new MouseEventHandler(panel2_MouseMove);

		BackColor = Color.White;
		BorderStyle = BorderStyle.FixedSingle;
		Controls.Add(panel1);
		Controls.Add(_panel2);
		Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
		Name = "ListItemToast";
		Size = new Size(352, 352);
		MouseDown += new MouseEventHandler(panel2_MouseDown);
		MouseMove += new MouseEventHandler(panel2_MouseMove);
		_panel2.ResumeLayout(false);
		ResumeLayout(false);
	}

	private void panel2_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}

		_mousePosition = e.Location;
	}

	private void panel2_MouseMove(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}

		// Offset from the grab point: with the press at X=10, a move event at X=25 shifts Left by
		// 15. The same handler serves the header, title and control, so each sender's own
		// coordinates must match the ones stored on press.
		Left = e.X + Left - _mousePosition.X;
		Top = e.Y + Top - _mousePosition.Y;
	}

	private void button1_Click(object sender, EventArgs e)
	{
		Close();
	}
}
