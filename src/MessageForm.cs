/*
 * Displays a caller-supplied message in a borderless dialog whose coloured header acts as a drag
 * handle. The one button is both accept and cancel button, so Enter and Escape both close it with
 * OK.
 */
using PostSharp.Patterns.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class MessageForm : Form
{
	private IContainer components;
	private Label label2;
	private Panel panel1;
	private Button buttonOk;
	private Panel panel2;
	private Label label1;
	private Panel panel3;

	[Log]
	public MessageForm(string message)
	{
		InitializeComponent();
		label2.Text = message;
	}

	[Log]
	private void label1_MouseDown(object sender, MouseEventArgs e)
	{
		// Releasing capture and then sending a caption-area button-down lets Windows drag the
		// borderless window.
		if (e.Button == MouseButtons.Left)
		{
			NativeMethods.ReleaseCapture();
			NativeMethods.SendMessage(Handle, NativeMethods.WM_NCLBUTTONDOWN, NativeMethods.HTCAPTION, 0);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	[Log]
	private void InitializeComponent()
	{
		panel1 = new Panel();
		buttonOk = new Button();
		panel2 = new Panel();
		label1 = new Label();
		label2 = new Label();
		panel3 = new Panel();
		panel1.SuspendLayout();
		panel2.SuspendLayout();
		panel3.SuspendLayout();
		SuspendLayout();
		panel1.Controls.Add(buttonOk);
		panel1.Dock = DockStyle.Bottom;
		panel1.Location = new Point(0, 218);
		panel1.Name = "panel1";
		panel1.Size = new Size(64, 55);
		panel1.TabIndex = 1;
		buttonOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		buttonOk.DialogResult = DialogResult.OK;
		buttonOk.Location = new Point(220, 33);
		buttonOk.Name = "buttonOk";
		buttonOk.Size = new Size(94, 35);
		buttonOk.TabIndex = 0;
		buttonOk.Text = "枒";
		buttonOk.UseVisualStyleBackColor = true;
		panel2.BorderStyle = BorderStyle.FixedSingle;
		panel2.Controls.Add(panel3);
		panel2.Controls.Add(label1);
		panel2.Controls.Add(panel1);
		panel2.Dock = DockStyle.Fill;
		panel2.Location = new Point(0, 0);
		panel2.Name = "panel2";
		panel2.Size = new Size(222, 163);
		panel2.TabIndex = 2;
		label1.BackColor = Color.FromArgb(0, 127, 128);
		label1.Dock = DockStyle.Top;
		label1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		label1.ForeColor = Color.White;
		label1.Location = new Point(0, 0);
		label1.Margin = new Padding(0);
		label1.Name = "label1";
		label1.Size = new Size(64, 57);
		label1.TabIndex = 0;
		label1.Text = "STO キCilar";
		label1.TextAlign = ContentAlignment.MiddleCenter;
		label1.MouseDown += label1_MouseDown;
		label2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		label2.BackColor = Color.White;
		label2.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
		label2.ForeColor = Color.DarkRed;
		label2.Location = new Point(33, 0);
		label2.Margin = new Padding(0);
		label2.Name = "label2";
		label2.Size = new Size(216, 217);
		label2.TabIndex = 0;
		label2.TextAlign = ContentAlignment.MiddleCenter;
		panel3.BackColor = Color.White;
		panel3.Controls.Add(label2);
		panel3.Dock = DockStyle.Fill;
		panel3.Location = new Point(0, 57);
		panel3.Name = "panel3";
		panel3.Size = new Size(64, 38);
		panel3.TabIndex = 15;
		AcceptButton = buttonOk;
		AutoScaleDimensions = new SizeF(7f, 8f);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = buttonOk;
		ClientSize = new Size(222, 163);
		Controls.Add(panel2);
		FormBorderStyle = FormBorderStyle.None;
		Name = "AlertForm";
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = " Low Rain Fall Alert";
		panel1.ResumeLayout(performLayout: false);
		panel2.ResumeLayout(performLayout: false);
		panel3.ResumeLayout(performLayout: false);
		ResumeLayout(performLayout: false);
	}
}
