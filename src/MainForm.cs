/*
 * Shows a fixed-border dialog listing three preset entries with the first preselected; the caller
 * shows it, then reads the choice through GetSelectedText. Both buttons carry dialog results, and
 * Escape triggers Cancel.
 */
using PostSharp.Patterns.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class MainForm : Form
{
	private IContainer components;
	private Panel panel1;
	private ListBox listBoxCfgExplorer;
	private Button buttonOK;
	private Button buttonCancel;
	private Panel panel2;

	[Log]
	public MainForm()
	{
		InitializeComponent();
		listBoxCfgExplorer.Items.Add("Radiomic_periphery");
		listBoxCfgExplorer.Items.Add("Radiomic_tumor");
		listBoxCfgExplorer.Items.Add("Radiomics_radiomic");
		listBoxCfgExplorer.SelectedIndex = 0;
	}

	[Log]
	public string GetSelectedText()
	{
		if (listBoxCfgExplorer.SelectedItem != null)
		{
			return listBoxCfgExplorer.SelectedItem.ToString();
		}
		// Gives an empty string instead of null when nothing is selected.
		return "";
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
		listBoxCfgExplorer = new ListBox();
		buttonOK = new Button();
		buttonCancel = new Button();
		panel2 = new Panel();
		panel1.SuspendLayout();
		SuspendLayout();
		listBoxCfgExplorer.FormattingEnabled = true;
		listBoxCfgExplorer.IntegralHeight = false;
		listBoxCfgExplorer.Location = new Point(0, 0);
		listBoxCfgExplorer.Name = "ListBoxCfgExplorer";
		listBoxCfgExplorer.Size = new Size(210, 211);
		listBoxCfgExplorer.TabIndex = 0;
		panel1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		panel1.BorderStyle = BorderStyle.FixedSingle;
		panel1.Controls.Add(listBoxCfgExplorer);
		panel1.Location = new Point(0, 0);
		panel1.Name = "panel1";
		panel1.Size = new Size(208, 209);
		panel1.TabIndex = 4;
		listBoxCfgExplorer.BorderStyle = BorderStyle.None;
		listBoxCfgExplorer.Dock = DockStyle.Fill;
		buttonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		buttonOK.BackColor = SystemColors.Control;
		buttonOK.DialogResult = DialogResult.OK;
		buttonOK.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		buttonOK.ImageAlign = ContentAlignment.MiddleRight;
		buttonOK.Location = new Point(212, 79);
		buttonOK.Name = "buttonOK";
		buttonOK.Size = new Size(58, 63);
		buttonOK.TabIndex = 32;
		buttonOK.Text = "&OK";
		buttonOK.UseVisualStyleBackColor = false;
		buttonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		buttonCancel.BackColor = SystemColors.Control;
		buttonCancel.DialogResult = DialogResult.Cancel;
		buttonCancel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		buttonCancel.ImageAlign = ContentAlignment.MiddleRight;
		buttonCancel.Location = new Point(213, 79);
		buttonCancel.Name = "buttonCancel";
		buttonCancel.Size = new Size(58, 63);
		buttonCancel.TabIndex = 47;
		buttonCancel.Text = "&Cancel";
		buttonCancel.UseVisualStyleBackColor = false;
		panel2.BackColor = Color.FromArgb(0, 127, 128);
		panel2.Dock = DockStyle.Bottom;
		panel2.Location = new Point(0, 55);
		panel2.Margin = new Padding(2);
		panel2.Name = "panel2";
		panel2.Size = new Size(208, 5);
		panel2.TabIndex = 132;
		AutoScaleDimensions = new SizeF(7f, 8f);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = buttonCancel;
		ClientSize = new Size(208, 214);
		Controls.Add(panel2);
		Controls.Add(buttonOK);
		Controls.Add(buttonCancel);
		Controls.Add(panel1);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "AddComment";
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Edit Comment";
		panel1.ResumeLayout(performLayout: false);
		ResumeLayout(performLayout: false);
	}
}
