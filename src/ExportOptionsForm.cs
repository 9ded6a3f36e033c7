/*
 * A modal dialog that collects the options for an Excel export in one of two modes, chosen at
 * construction: the checked columns of the selected table, or a SQL statement with a row-count
 * preview. The constructor builds the controls, and then InitializeOptions shows one panel and
 * either fills the column list or seeds selectedItems with the selected object. Export checks the
 * folder and, in column mode, the checked columns. It then appends the checked items and closes
 * with OK, after which callers read BodyText, TopRows, FolderPath and GetSelectedItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ExportOptionsForm : Form
{
	/// <summary>
	/// The options of an export of the selected table's columns (showColumns), or of the rows of
	/// a SQL statement.
	/// </summary>
	public ExportOptionsForm(bool showColumns)
	{
		// The mode has to be stored before InitializeOptions reads it. InitializeComponent has to
		// run before it too, because it creates the panels and boxes that InitializeOptions
		// touches.
		this.showColumns = showColumns;
		this.InitializeComponent();
		this.InitializeOptions();
	}

	/// <summary>
	/// Lists the columns of the table selected in the Object Explorer.
	/// </summary>
	private void LoadColumns()
	{
		ExportItemSource item = ExportItemSource.Selected;
		// With no named selection the column list stays empty, so Export in column mode refuses
		// with the "at least one column" message.
		if (item.GetName() == null)
			return;
		foreach (string name in Host.Current.DbCache.GetColumns(Host.Current.Shell.SelectionConnectionInfo, item.GetSchema(), item.GetName()))
		{
			this.columnsListBox.Items.Add(new Column(false, item.GetSchema(), name));
		}
	}

	private void InitializeOptions()
	{
		this.selectedItems = new List<Column>();
		this.columnsPanel.Visible = this.showColumns;
		this.sqlPanel.Visible = !this.showColumns;
		if (this.showColumns)
		{
			this.LoadColumns();
			// The box starts unchecked, so setting it raises SelectAllCheckBox_CheckedChanged,
			// which checks every loaded column by default.
			this.selectAllCheckBox.Checked = true;
		}
		else
		{
			string schema = ExportItemSource.Selected.GetSchema();
			string tableName = ExportItemSource.Selected.GetName();
			// In SQL mode the column list is never loaded, so this seeded entry is what
			// GetSelectedItems returns after Export.
			this.selectedItems.Add(new Column(false, schema, tableName));
			this.UpdatePreview();
		}
		this.folderTextBox.Text = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Default().LastUsedFolder;
	}

	private void NumberTextBox_Leave(object sender, EventArgs e)
	{
		TextBox textBox = sender as TextBox;
		ulong num;
		// Any text that is not a ulong is reset to "1", for example "-5", "abc", an empty box or a
		// value above 18446744073709551615. This keeps TopRows' conversion valid.
		if (!ulong.TryParse(textBox.Text, out num))
		{
			textBox.Text = "1";
		}
	}

	private void NumberTextBox_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			// The box is checked as on leaving it, since the dialog may close without that.
			this.NumberTextBox_Leave(sender, e);
			this.Export();
		}
	}

	private void Export()
	{
		if (this.folderTextBox.Text == "")
		{
			MessageBox.Show(this, "Output folder required.", "Required Field Missing", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		else if (this.showColumns && this.columnsListBox.CheckedItems.Count == 0)
		{
			MessageBox.Show("Must select at least one column to export.");
		}
		else
		{
			// In SQL mode CheckedItems is empty and nothing is added here.
			foreach (object obj in this.columnsListBox.CheckedItems)
			{
				this.selectedItems.Add(obj as Column);
			}
			base.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	public string BodyText
	{
		get
		{
			if (this.showColumns)
			{
				return "";
			}
			return this.sqlTextBox.Text;
		}
	}

	public ulong TopRows
	{
		get
		{
			// This depends on the Leave and Return checks having left a parseable number in the
			// box.
			return Convert.ToUInt64(this.numberTextBox.Text);
		}
	}

	public string FolderPath
	{
		get
		{
			return this.folderTextBox.Text;
		}
	}

	internal List<Column> GetSelectedItems()
	{
		return this.selectedItems;
	}

	private void SelectFolderButton_Click(object sender, EventArgs e)
	{
		using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
		{
			folderBrowserDialog.SelectedPath = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Default().LastUsedFolder;
			folderBrowserDialog.Description = "Select one folder. This is where the exported files will go.";
			folderBrowserDialog.ShowNewFolderButton = true;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				// The folder is saved to the settings at once, so it becomes the starting folder
				// next time even if the export is cancelled.
				SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Default().LastUsedFolder = folderBrowserDialog.SelectedPath;
				SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Default().Save();
				this.folderTextBox.Text = folderBrowserDialog.SelectedPath;
				this.exportButton.Enabled = true;
			}
		}
	}

	private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		bool flag = (sender as CheckBox).Checked;
		for (int i = 0; i < this.columnsListBox.Items.Count; i++)
		{
			// Each row is set one at a time by index, so clearing the box unchecks every column.
			this.columnsListBox.SetItemChecked(i, flag);
		}
	}

	private void ExportButton_Click(object sender, EventArgs e)
	{
		this.Export();
	}

	private void SqlTextBox_TextChanged(object sender, EventArgs e)
	{
		this.UpdatePreview();
	}

	private void UpdatePreview()
	{
		// The preview is plain concatenation and is rebuilt on each edit of either box. For
		// example, top "10" with "SELECT a FROM t" gives "SELECT 10 'Row Count', * FROM (SELECT a
		// FROM t".
		this.previewTextBox.Text = "SELECT " + this.numberTextBox.Text + " 'Row Count', * FROM (" + this.sqlTextBox.Text;
	}

	private void NumberTextBox_TextChanged(object sender, EventArgs e)
	{
		this.UpdatePreview();
	}

	private void InfoButton_Click(object sender, EventArgs e)
	{
		using (InfoDialog infoDialog = new InfoDialog())
		{
			infoDialog.ShowDialog();
		}
	}

	private void Form_Shown(object sender, EventArgs e)
	{
		// Focus goes to the main input of whichever panel InitializeOptions made visible.
		if (this.showColumns)
		{
			this.columnsListBox.Focus();
		}
		else
		{
			this.sqlTextBox.Focus();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.infoButton = new Button();
		this.bottomStripPanel = new Panel();
		this.exportButton = new Button();
		this.topLabel = new Label();
		this.numberTextBox = new TextBox();
		this.selectAllCheckBox = new CheckBox();
		this.columnsHeaderLabel = new Label();
		this.folderTextBox = new TextBox();
		this.columnsTitleLabel = new Label();
		this.columnsListBox = new CheckedListBox();
		this.selectFolderButton = new Button();
		this.folderPanel = new Panel();
		this.sqlTextBox = new TextBox();
		this.previewTextBox = new TextBox();
		this.sqlLabel = new Label();
		this.columnsPanel = new Panel();
		this.sqlPanel = new Panel();
		this.warningLabel = new Label();
		this.folderPanel.SuspendLayout();
		this.columnsPanel.SuspendLayout();
		this.sqlPanel.SuspendLayout();
		base.SuspendLayout();
		this.infoButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.infoButton.BackColor = SystemColors.Control;
		this.infoButton.Font = new Font("Consolas", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.infoButton.ForeColor = SystemColors.ControlText;
		this.infoButton.ImageAlign = ContentAlignment.MiddleLeft;
		this.infoButton.Location = new Point(488, 12);
		this.infoButton.Margin = new Padding(2);
		this.infoButton.Name = "bo_mycommand";
		this.infoButton.Size = new Size(344, 63);
		this.infoButton.TabIndex = 15;
		this.infoButton.Text = "Select with Row Count";
		this.infoButton.UseVisualStyleBackColor = false;
		this.infoButton.Click += this.InfoButton_Click;
		this.bottomStripPanel.BackColor = Color.FromArgb(0, 107, 128);
		this.bottomStripPanel.Dock = DockStyle.Bottom;
		this.bottomStripPanel.Location = new Point(0, 553);
		this.bottomStripPanel.Margin = new Padding(2);
		this.bottomStripPanel.Name = "bo_rightmargin";
		this.bottomStripPanel.Size = new Size(487, 5);
		this.bottomStripPanel.TabIndex = 151;
		this.exportButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.exportButton.BackColor = SystemColors.Control;
		this.exportButton.Font = new Font("Consolas", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.exportButton.ForeColor = SystemColors.ControlText;
		this.exportButton.ImageAlign = ContentAlignment.MiddleLeft;
		this.exportButton.Location = new Point(482, 358);
		this.exportButton.Margin = new Padding(2);
		this.exportButton.Name = "bo_export";
		this.exportButton.Size = new Size(483, 63);
		this.exportButton.TabIndex = 14;
		this.exportButton.Text = "Export to Excel";
		this.exportButton.UseVisualStyleBackColor = false;
		this.exportButton.Click += this.ExportButton_Click;
		this.topLabel.AutoSize = true;
		this.topLabel.BackColor = SystemColors.Control;
		this.topLabel.ForeColor = SystemColors.ControlText;
		this.topLabel.Location = new Point(106, 15);
		this.topLabel.Name = "bo_label15";
		this.topLabel.Size = new Size(41, 13);
		this.topLabel.TabIndex = 132;
		this.topLabel.Text = "Top";
		this.numberTextBox.Location = new Point(12, 12);
		this.numberTextBox.Margin = new Padding(3, 2, 3, 2);
		this.numberTextBox.Name = "bo_router15";
		this.numberTextBox.Size = new Size(98, 22);
		this.numberTextBox.TabIndex = 38;
		this.numberTextBox.Text = "1";
		this.numberTextBox.TextChanged += this.NumberTextBox_TextChanged;
		this.numberTextBox.KeyUp += this.NumberTextBox_KeyUp;
		this.numberTextBox.Leave += this.NumberTextBox_Leave;
		this.selectAllCheckBox.AutoSize = true;
		this.selectAllCheckBox.BackColor = Color.White;
		this.selectAllCheckBox.FlatAppearance.BorderColor = Color.Black;
		this.selectAllCheckBox.Location = new Point(2, 92);
		this.selectAllCheckBox.Margin = new Padding(3, 2, 3, 2);
		this.selectAllCheckBox.Name = "bo_check15";
		this.selectAllCheckBox.Size = new Size(15, 14);
		this.selectAllCheckBox.TabIndex = 11;
		this.selectAllCheckBox.UseVisualStyleBackColor = false;
		this.selectAllCheckBox.CheckedChanged += this.SelectAllCheckBox_CheckedChanged;
		this.columnsHeaderLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.columnsHeaderLabel.BackColor = Color.White;
		this.columnsHeaderLabel.BorderStyle = BorderStyle.FixedSingle;
		this.columnsHeaderLabel.Location = new Point(0, 76);
		this.columnsHeaderLabel.Margin = new Padding(2, 0, 2, 0);
		this.columnsHeaderLabel.Name = "bo_label13";
		this.columnsHeaderLabel.Padding = new Padding(15, 0, 0, 0);
		this.columnsHeaderLabel.Size = new Size(416, 76);
		this.columnsHeaderLabel.TabIndex = 16;
		this.columnsHeaderLabel.Text = "Columns to Export";
		this.columnsHeaderLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.folderTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.folderTextBox.BackColor = SystemColors.Window;
		this.folderTextBox.Location = new Point(2, 2);
		this.folderTextBox.Margin = new Padding(3, 2, 3, 2);
		this.folderTextBox.Name = "bo_filepath15";
		this.folderTextBox.ReadOnly = true;
		this.folderTextBox.Size = new Size(554, 22);
		this.folderTextBox.TabIndex = 5;
		this.columnsTitleLabel.AutoSize = true;
		this.columnsTitleLabel.BackColor = SystemColors.Control;
		this.columnsTitleLabel.ForeColor = SystemColors.ControlText;
		this.columnsTitleLabel.Location = new Point(414, 0);
		this.columnsTitleLabel.Name = "bo_label12";
		this.columnsTitleLabel.Size = new Size(144, 13);
		this.columnsTitleLabel.TabIndex = 12;
		this.columnsTitleLabel.Text = "Who dat?";
		this.columnsListBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.columnsListBox.BorderStyle = BorderStyle.FixedSingle;
		this.columnsListBox.CheckOnClick = true;
		this.columnsListBox.FormattingEnabled = true;
		this.columnsListBox.IntegralHeight = false;
		this.columnsListBox.Location = new Point(0, 48);
		this.columnsListBox.Margin = new Padding(3, 2, 3, 2);
		this.columnsListBox.Name = "bo_checklistbox15";
		this.columnsListBox.Size = new Size(416, 531);
		this.columnsListBox.TabIndex = 10;
		this.columnsListBox.ThreeDCheckBoxes = true;
		this.selectFolderButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.selectFolderButton.BackgroundImageLayout = ImageLayout.None;
		this.selectFolderButton.FlatAppearance.BorderSize = 0;
		this.selectFolderButton.FlatAppearance.MouseDownBackColor = Color.White;
		this.selectFolderButton.FlatAppearance.MouseOverBackColor = Color.White;
		this.selectFolderButton.Font = new Font("Consolas", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.selectFolderButton.Location = new Point(555, 1);
		this.selectFolderButton.Margin = new Padding(2);
		this.selectFolderButton.Name = "bo_selectFolder15";
		this.selectFolderButton.Size = new Size(146, 22);
		this.selectFolderButton.TabIndex = 13;
		this.selectFolderButton.Text = "Select folder";
		this.selectFolderButton.UseVisualStyleBackColor = true;
		this.selectFolderButton.Click += this.SelectFolderButton_Click;
		this.folderPanel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.folderPanel.Controls.Add(this.selectFolderButton);
		this.folderPanel.Controls.Add(this.folderTextBox);
		this.folderPanel.Location = new Point(80, 449);
		this.folderPanel.Margin = new Padding(2);
		this.folderPanel.Name = "bo_outputpath15";
		this.folderPanel.Size = new Size(522, 63);
		this.folderPanel.TabIndex = 149;
		this.sqlTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.sqlTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.sqlTextBox.Font = new Font("Consolas", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.sqlTextBox.Location = new Point(0, 76);
		this.sqlTextBox.Margin = new Padding(3, 2, 3, 2);
		this.sqlTextBox.Multiline = true;
		this.sqlTextBox.Name = "bo_sql15";
		this.sqlTextBox.Size = new Size(416, 263);
		this.sqlTextBox.TabIndex = 1;
		this.sqlTextBox.TextChanged += this.SqlTextBox_TextChanged;
		this.previewTextBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.previewTextBox.BackColor = Color.Gainsboro;
		this.previewTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.previewTextBox.Font = new Font("Consolas", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.previewTextBox.Location = new Point(0, 110);
		this.previewTextBox.Margin = new Padding(3, 2, 3, 2);
		this.previewTextBox.Multiline = true;
		this.previewTextBox.Name = "bo_samplesql15";
		this.previewTextBox.ReadOnly = true;
		this.previewTextBox.Size = new Size(416, 98);
		this.previewTextBox.TabIndex = 2;
		this.sqlLabel.AutoSize = true;
		this.sqlLabel.BackColor = SystemColors.Control;
		this.sqlLabel.ForeColor = SystemColors.ControlText;
		this.sqlLabel.Location = new Point(414, 0);
		this.sqlLabel.Name = "bo_label14_1";
		this.sqlLabel.Size = new Size(214, 13);
		this.sqlLabel.TabIndex = 1;
		this.sqlLabel.Text = "SQL Statement";
		this.columnsPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.columnsPanel.Controls.Add(this.selectAllCheckBox);
		this.columnsPanel.Controls.Add(this.columnsHeaderLabel);
		this.columnsPanel.Controls.Add(this.columnsTitleLabel);
		this.columnsPanel.Controls.Add(this.columnsListBox);
		this.columnsPanel.Location = new Point(12, 133);
		this.columnsPanel.Margin = new Padding(2);
		this.columnsPanel.Name = "bo_panelColumns";
		this.columnsPanel.Size = new Size(416, 348);
		this.columnsPanel.TabIndex = 142;
		this.sqlPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.sqlPanel.Controls.Add(this.sqlTextBox);
		this.sqlPanel.Controls.Add(this.previewTextBox);
		this.sqlPanel.Controls.Add(this.sqlLabel);
		this.sqlPanel.Location = new Point(12, 133);
		this.sqlPanel.Margin = new Padding(2);
		this.sqlPanel.Name = "bo_panelExportCommand";
		this.sqlPanel.Size = new Size(416, 348);
		this.sqlPanel.TabIndex = 147;
		this.warningLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.warningLabel.AutoSize = true;
		this.warningLabel.BackColor = SystemColors.Control;
		this.warningLabel.ForeColor = SystemColors.ControlText;
		this.warningLabel.Location = new Point(52, 393);
		this.warningLabel.Name = "bo_loginWarning";
		this.warningLabel.Size = new Size(180, 13);
		this.warningLabel.TabIndex = 159;
		this.warningLabel.Text = "Login Warning";
		this.AutoScaleDimensions = new SizeF(7f, 15f);
		this.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(487, 521);
		base.Controls.Add(this.warningLabel);
		base.Controls.Add(this.infoButton);
		base.Controls.Add(this.bottomStripPanel);
		base.Controls.Add(this.exportButton);
		base.Controls.Add(this.topLabel);
		base.Controls.Add(this.numberTextBox);
		base.Controls.Add(this.folderPanel);
		base.Controls.Add(this.columnsPanel);
		base.Controls.Add(this.sqlPanel);
		base.MinimumSize = new Size(490, 490);
		base.Name = "fx";
		base.ShowIcon = false;
		base.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Export to Excel";
		base.Shown += this.Form_Shown;
		this.folderPanel.ResumeLayout(false);
		this.folderPanel.PerformLayout();
		this.columnsPanel.ResumeLayout(false);
		this.columnsPanel.PerformLayout();
		this.sqlPanel.ResumeLayout(false);
		this.sqlPanel.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// Set once in the constructor, this picks the column or SQL mode for the life of the form.
	/// </summary>
	private bool showColumns;

	/// <summary>
	/// Seeded in InitializeOptions and extended by Export, this list is returned as-is by
	/// GetSelectedItems.
	/// </summary>
	private List<Column> selectedItems;

	private IContainer components;

	private Button infoButton;

	private Panel bottomStripPanel;

	private Button exportButton;

	private Label topLabel;

	private TextBox numberTextBox;

	private CheckBox selectAllCheckBox;

	private Label columnsHeaderLabel;

	private TextBox folderTextBox;

	private Label columnsTitleLabel;

	private CheckedListBox columnsListBox;

	private Button selectFolderButton;

	private Panel folderPanel;

	private TextBox sqlTextBox;

	private TextBox previewTextBox;

	private Label sqlLabel;

	private Panel columnsPanel;

	private Panel sqlPanel;

	private Label warningLabel;
}
