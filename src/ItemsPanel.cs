/*
 * Shows a title header above a scrollable list of invoice lines, drawn as rows sorted by weight.
 * Callers set the title and load items. Loading rebuilds the rows and sets the control's height,
 * capped at 300 pixels. Dragging the header, the title or the control's own surface moves the
 * control, and the cancel button hides and disposes it.
 */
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
	private Panel _listPanel;
	private Panel _headerPanel;
	private Button _cancelButton;
	private ToolTip _toolTip;
	private IContainer components;
	private Label _titleLabel;

	public ItemsPanel()
	{
		InitializeComponent();
		ResizeRedraw = true;
	}

	public void SetTitle(string title)
	{
		// Straight quotes become a typographic apostrophe. The tooltip repeats the text because
		// the label cuts long titles off with an ellipsis.
		_titleLabel.Text = title.Replace('\'', '’').Replace('"', '’');
		_toolTip.SetToolTip(_titleLabel, _titleLabel.Text);
	}

	public void LoadItems(IList<InvoiceLine> items)
	{
		// Old rows are disposed before the clear, since removing controls does not dispose them.
		_listPanel.Controls.Cast<Control>().ToList().ForEach(control => control.Dispose());
		_listPanel.Controls.Clear();

		// For example, a 92-pixel header and three 30-pixel rows give 186; taller totals stop at
		// 300 and the list panel scrolls.
		var totalHeight = _headerPanel.Height + 4;
		foreach (var item in items.OrderBy(line => line.GetWeight()))
		{
			var row = new FindingLabel(item.GetWeight(), item.GetLabel(), item.GetCategory());
			row.Dock = DockStyle.Top;
			_listPanel.Controls.Add(row);
			totalHeight += row.Height;
		}

		Height = Math.Min(totalHeight, 300);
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
		this._listPanel = new Panel();
		this._headerPanel = new Panel();
		this._cancelButton = new Button();
		this._titleLabel = new Label();
		this._toolTip = new ToolTip(this.components);
		_headerPanel.SuspendLayout();

		SuspendLayout();

		_listPanel.AutoScroll = true;
		_listPanel.BackColor = SystemColors.Control;
		_listPanel.Dock = DockStyle.Fill;
		_listPanel.Location = new Point(0, 92);
		_listPanel.Name = "panel1";
		_listPanel.Size = new Size(352, 301);
		_listPanel.TabIndex = 8;

		_headerPanel.BackColor = Color.LightGray;
		_headerPanel.Location = new Point(0, 0);
		_headerPanel.Size = new Size(352, 92);
		_headerPanel.Name = "panel2";
		_headerPanel.TabIndex = 4;
		_headerPanel.MouseDown += new MouseEventHandler(Header_MouseDown);
		_headerPanel.MouseMove += new MouseEventHandler(Header_MouseMove);
		_headerPanel.Controls.Add(_cancelButton);
		_headerPanel.Controls.Add(_titleLabel);
		_headerPanel.Dock = DockStyle.Top;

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
		_cancelButton.Click += new EventHandler(CancelButton_Click);

		_titleLabel.Anchor = AnchorStyles.Left|AnchorStyles.Right;
		_titleLabel.AutoEllipsis = true;
		_titleLabel.ForeColor = SystemColors.ControlText;
		_titleLabel.Location = new Point(1, 8);
		_titleLabel.Name = "label1";
		_titleLabel.Size = new Size(164, 31);
		_titleLabel.TabIndex = 1;
		_titleLabel.Text = "Printing Exact Query Working without Selection";
		_titleLabel.TextAlign = ContentAlignment.BottomCenter;
		_titleLabel.MouseDown += new MouseEventHandler(Header_MouseDown);
		_titleLabel.MouseMove += new MouseEventHandler(Header_MouseMove);

		BackColor = Color.White;
		BorderStyle = BorderStyle.FixedSingle;
		Controls.Add(_listPanel);
		Controls.Add(_headerPanel);
		Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
		Name = "ListItemToast";
		Size = new Size(352, 352);
		MouseDown += new MouseEventHandler(Header_MouseDown);
		MouseMove += new MouseEventHandler(Header_MouseMove);
		_headerPanel.ResumeLayout(false);
		ResumeLayout(false);
	}

	private void Header_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}

		// The press point is kept in the coordinates of the control that raised the event.
		_mousePosition = e.Location;
	}

	private void Header_MouseMove(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}

		// The control moves by the pointer's offset from the press point, so a press at X 10
		// dragged to X 15 moves Left by 5.
		Left = e.X + Left - _mousePosition.X;
		Top = e.Y + Top - _mousePosition.Y;
	}

	private void CancelButton_Click(object sender, EventArgs e)
	{
		// Close disposes the control, so it cannot be shown again after cancelling.
		Close();
	}
}
