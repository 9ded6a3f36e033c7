using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

sealed partial class PageSelectionForm : System.Windows.Forms.Form
{
    bool showFlagList = false;
    List<Column> selectedItems;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel sessionPanel;
    private System.Windows.Forms.TextBox flagsTextBox;
    private System.Windows.Forms.TextBox commandPreviewTextBox;
    private System.Windows.Forms.Label sessionFlagsLabel;
    private System.Windows.Forms.Panel folderPanel;
    private System.Windows.Forms.Button browseButton;
    private System.Windows.Forms.TextBox folderTextBox;
    private System.Windows.Forms.Panel flagListPanel;
    private System.Windows.Forms.Button resetButton;
    private System.Windows.Forms.RadioButton uncheckedListRadioButton;
    private System.Windows.Forms.RadioButton manualListRadioButton;
    private System.Windows.Forms.Label typeLabel;
    private System.Windows.Forms.TextBox numberTextBox;
    private System.Windows.Forms.Panel headerPanel;
    private System.Windows.Forms.CheckBox checkAllCheckBox;
    private System.Windows.Forms.Label checkAllLabel;
    private System.Windows.Forms.Label flagListLabel;
    private System.Windows.Forms.CheckedListBox flagListBox;
    private System.Windows.Forms.Button openTraceFlagGuiButton;
    private System.Windows.Forms.RadioButton manualSetRadioButton;
    private System.Windows.Forms.RadioButton monitorRadioButton;
    private System.Windows.Forms.CheckBox cascadeCheckBox;

    /// <summary>
    /// The trace flags typed for the session, or, with showFlagList, chosen from a list.
    /// </summary>
    public PageSelectionForm(bool showFlagList)
    {
        this.showFlagList = showFlagList;
        this.InitializeComponent();
        this.InitializeMode();
    }

    /// <summary>
    /// Lists, to check, the trace flags that the session's text names.
    /// </summary>
    private void FillFlagList()
    {
        foreach (string flag in this.flagsTextBox.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            this.flagListBox.Items.Add(new Column(false, "flag", flag.Trim()));
        }
    }

    /// <summary>The statement that the preview shows.</summary>
    public string GetCommandPreview()
    {
        return this.commandPreviewTextBox.Text;
    }

    private void InitializeMode()
    {
        this.selectedItems = new List<Column>();
        this.sessionPanel.Visible = this.showFlagList == false;
        this.flagListPanel.Visible = this.showFlagList;
        this.uncheckedListRadioButton.Checked = this.showFlagList;
        if (this.showFlagList)
        {
            this.FillFlagList();
            this.checkAllCheckBox.Checked = true;
        }
        else
        {
            this.UpdateCommandPreview();
            this.folderPanel.Enabled = false;
        }
        this.FocusInput(this.showFlagList);
    }
    private void NumberTextBox_Leave(object sender, EventArgs e)
    {
        TextBox textBox = sender as TextBox;
        UInt64 value;
        if (UInt64.TryParse(textBox.Text, out value) == false)
        {
            textBox.Text = "";
        }
    }
    private void Input_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            this.Confirm();
        }
    }
    private void Confirm()
    {
        if (uncheckedListRadioButton.Checked || monitorRadioButton.Checked)
        {
            if (Directory.Exists(this.GetFolderPath()) == false)
            {
                MessageBox.Show(this, "Base directory does not exist." +
                    "\nChoose an existing directory.", "Allert", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        if (showFlagList)
        {
            if (flagListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show("Choose atleast one trace flag.");
                return;
            }
        }
        foreach (object item in flagListBox.CheckedItems)
        {
            selectedItems.Add(item as Column);
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
    }
    public bool IsOptionChecked()
    {
        return this.cascadeCheckBox.Checked;
    }

    public string GetPageText()
    {
        if (showFlagList)
        {
            return "";
        }
        return this.flagsTextBox.Text;
    }
    public UInt64 GetPageNumber()
    {
        return Convert.ToUInt64(this.numberTextBox.Text);
    }
    public string GetFolderPath()
    {
        return this.folderTextBox.Text;
    }
    public int GetSelectionMode()
    {
        if (manualListRadioButton.Checked)
        {
            return 3;
        }
        if (manualSetRadioButton.Checked)
        {
            return 2;
        }
        if (uncheckedListRadioButton.Checked)
        {
            return 1;
        }
        if (monitorRadioButton.Checked)
        {
            return 4;
        }
        return 0;
    }
    public List<Column> GetSelectedItems()
    {
        return selectedItems;
    }
    private void BrowseButton_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            dialog.ShowNewFolderButton = true;
            dialog.Description = "Choose output directory of SQL Server Monitor.";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.folderTextBox.Text = dialog.SelectedPath;
                resetButton.Enabled = true;
            }
        }
    }
    private void UncheckedListRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        bool isChecked = (sender as RadioButton).Checked;
        this.FocusInput(isChecked);
        this.folderPanel.Enabled = isChecked;
    }
    private void MonitorRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        bool isChecked = (sender as RadioButton).Checked;
        this.FocusInput(isChecked);
        this.folderPanel.Enabled = isChecked;
    }
    private void FocusInput(bool browse)
    {
        if (browse)
        {
            this.browseButton.Focus();
        }
        else
        {
            this.flagsTextBox.Focus();
        }
    }
    private void CheckAllCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        bool isChecked = (sender as CheckBox).Checked;
        for (int i = 0; i < flagListBox.Items.Count; i++)
        {
            flagListBox.SetItemChecked(i, isChecked);
        }
    }
    private void ResetButton_Click(object sender, EventArgs e)
    {
        Confirm();
    }
    private void FlagsTextBox_TextChanged(object sender, EventArgs e)
    {
        this.UpdateCommandPreview();
    }
    private void UpdateCommandPreview()
    {
        commandPreviewTextBox.Text = "DBCC TRACEON (" + numberTextBox.Text + "," + flagsTextBox.Text + ")";
    }
    private void NumberTextBox_TextChanged(object sender, EventArgs e)
    {
        this.UpdateCommandPreview();
    }
    private void OpenTraceFlagGuiButton_Click(object sender, EventArgs e)
    {
        using (SettingsDialog dialog = new SettingsDialog(SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default()))
        {
            dialog.ShowDialog();
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

#region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.sessionPanel = new System.Windows.Forms.Panel();
        this.flagsTextBox = new System.Windows.Forms.TextBox();
        this.commandPreviewTextBox = new System.Windows.Forms.TextBox();
        this.sessionFlagsLabel = new System.Windows.Forms.Label();
        this.cascadeCheckBox = new System.Windows.Forms.CheckBox();
        this.folderPanel = new System.Windows.Forms.Panel();
        this.browseButton = new System.Windows.Forms.Button();
        this.folderTextBox = new System.Windows.Forms.TextBox();
        this.flagListPanel = new System.Windows.Forms.Panel();
        this.checkAllCheckBox = new System.Windows.Forms.CheckBox();
        this.checkAllLabel = new System.Windows.Forms.Label();
        this.flagListLabel = new System.Windows.Forms.Label();
        this.flagListBox = new System.Windows.Forms.CheckedListBox();
        this.resetButton = new System.Windows.Forms.Button();
        this.uncheckedListRadioButton = new System.Windows.Forms.RadioButton();
        this.manualListRadioButton = new System.Windows.Forms.RadioButton();
        this.typeLabel = new System.Windows.Forms.Label();
        this.numberTextBox = new System.Windows.Forms.TextBox();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.openTraceFlagGuiButton = new System.Windows.Forms.Button();
        this.manualSetRadioButton = new System.Windows.Forms.RadioButton();
        this.monitorRadioButton = new System.Windows.Forms.RadioButton();
        this.sessionPanel.SuspendLayout();
        this.folderPanel.SuspendLayout();
        this.flagListPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // sessionPanel
        // 
        this.sessionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.sessionPanel.Controls.Add(this.flagsTextBox);
        this.sessionPanel.Controls.Add(this.commandPreviewTextBox);
        this.sessionPanel.Controls.Add(this.sessionFlagsLabel);
        this.sessionPanel.Controls.Add(this.cascadeCheckBox);
        this.sessionPanel.Location = new System.Drawing.Point(47, 133);
        this.sessionPanel.Margin = new System.Windows.Forms.Padding(4);
        this.sessionPanel.Name = "bda";
        this.sessionPanel.Size = new System.Drawing.Size(416, 477);
        this.sessionPanel.TabIndex = 87;
        // 
        // flagsTextBox
        // 
        this.flagsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.flagsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.flagsTextBox.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.flagsTextBox.Location = new System.Drawing.Point(0, 76);
        this.flagsTextBox.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.flagsTextBox.Multiline = true;
        this.flagsTextBox.Name = "bdb";
        this.flagsTextBox.Size = new System.Drawing.Size(416, 135);
        this.flagsTextBox.TabIndex = 1;
        this.flagsTextBox.TextChanged += new System.EventHandler(this.FlagsTextBox_TextChanged);
        // 
        // commandPreviewTextBox
        // 
        this.commandPreviewTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.commandPreviewTextBox.BackColor = System.Drawing.Color.Gainsboro;
        this.commandPreviewTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.commandPreviewTextBox.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.commandPreviewTextBox.Location = new System.Drawing.Point(0, 447);
        this.commandPreviewTextBox.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.commandPreviewTextBox.Multiline = true;
        this.commandPreviewTextBox.Name = "bdc";
        this.commandPreviewTextBox.ReadOnly = true;
        this.commandPreviewTextBox.Size = new System.Drawing.Size(416, 98);
        this.commandPreviewTextBox.TabIndex = 4;
        // 
        // sessionFlagsLabel
        // 
        this.sessionFlagsLabel.AutoSize = true;
        this.sessionFlagsLabel.BackColor = System.Drawing.SystemColors.Control;
        this.sessionFlagsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.sessionFlagsLabel.Location = new System.Drawing.Point(414, 0);
        this.sessionFlagsLabel.Name = "bdd";
        this.sessionFlagsLabel.Size = new System.Drawing.Size(214, 31);
        this.sessionFlagsLabel.TabIndex = 1;
        this.sessionFlagsLabel.Text = "Session Trace Flags:";
        // 
        // cascadeCheckBox
        // 
        this.cascadeCheckBox.AutoSize = true;
        this.cascadeCheckBox.Location = new System.Drawing.Point(478, 1);
        this.cascadeCheckBox.Name = "z";
        this.cascadeCheckBox.Size = new System.Drawing.Size(272, 76);
        this.cascadeCheckBox.TabIndex = 8;
        this.cascadeCheckBox.Text = "Cascade";
        this.cascadeCheckBox.UseVisualStyleBackColor = true;
        // 
        // folderPanel
        // 
        this.folderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.folderPanel.Controls.Add(this.browseButton);
        this.folderPanel.Controls.Add(this.folderTextBox);
        this.folderPanel.Location = new System.Drawing.Point(199, 479);
        this.folderPanel.Margin = new System.Windows.Forms.Padding(4);
        this.folderPanel.Name = "bde";
        this.folderPanel.Size = new System.Drawing.Size(480, 63);
        this.folderPanel.TabIndex = 63;
        // 
        // browseButton
        // 
        this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.browseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.browseButton.FlatAppearance.BorderSize = 0;
        this.browseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
        this.browseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
        this.browseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.browseButton.Location = new System.Drawing.Point(481, 1);
        this.browseButton.Margin = new System.Windows.Forms.Padding(4);
        this.browseButton.Name = "bdf";
        this.browseButton.Size = new System.Drawing.Size(146, 42);
        this.browseButton.TabIndex = 33;
        this.browseButton.Text = "Browse";
        this.browseButton.UseVisualStyleBackColor = true;
        this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
        // 
        // folderTextBox
        // 
        this.folderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.folderTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.folderTextBox.Location = new System.Drawing.Point(4, 4);
        this.folderTextBox.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.folderTextBox.Name = "bdg";
        this.folderTextBox.Size = new System.Drawing.Size(350, 22);
        this.folderTextBox.TabIndex = 45;
        // 
        // flagListPanel
        // 
        this.flagListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.flagListPanel.Controls.Add(this.checkAllCheckBox);
        this.flagListPanel.Controls.Add(this.checkAllLabel);
        this.flagListPanel.Controls.Add(this.flagListLabel);
        this.flagListPanel.Controls.Add(this.flagListBox);
        this.flagListPanel.Location = new System.Drawing.Point(47, 133);
        this.flagListPanel.Margin = new System.Windows.Forms.Padding(4);
        this.flagListPanel.Name = "bdh";
        this.flagListPanel.Size = new System.Drawing.Size(416, 477);
        this.flagListPanel.TabIndex = 42;
        // 
        // checkAllCheckBox
        // 
        this.checkAllCheckBox.AutoSize = true;
        this.checkAllCheckBox.BackColor = System.Drawing.Color.White;
        this.checkAllCheckBox.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.checkAllCheckBox.Location = new System.Drawing.Point(4, 92);
        this.checkAllCheckBox.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.checkAllCheckBox.Name = "bdo";
        this.checkAllCheckBox.Size = new System.Drawing.Size(27, 50);
        this.checkAllCheckBox.TabIndex = 4;
        this.checkAllCheckBox.UseVisualStyleBackColor = false;
        this.checkAllCheckBox.CheckedChanged += new System.EventHandler(this.CheckAllCheckBox_CheckedChanged);
        // 
        // checkAllLabel
        // 
        this.checkAllLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.checkAllLabel.BackColor = System.Drawing.Color.White;
        this.checkAllLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.checkAllLabel.Location = new System.Drawing.Point(0, 76);
        this.checkAllLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.checkAllLabel.Name = "bdp";
        this.checkAllLabel.Padding = new System.Windows.Forms.Padding(27, 0, 0, 0);
        this.checkAllLabel.Size = new System.Drawing.Size(416, 76);
        this.checkAllLabel.TabIndex = 1;
        this.checkAllLabel.Text = "Check/unchek all trace flags at once, by checking or unchecking this ckeckbox.";
        this.checkAllLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // flagListLabel
        // 
        this.flagListLabel.AutoSize = true;
        this.flagListLabel.BackColor = System.Drawing.SystemColors.Control;
        this.flagListLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.flagListLabel.Location = new System.Drawing.Point(414, 0);
        this.flagListLabel.Name = "bdq";
        this.flagListLabel.Size = new System.Drawing.Size(144, 31);
        this.flagListLabel.TabIndex = 47;
        this.flagListLabel.Text = "Trace Flags:";
        // 
        // flagListBox
        // 
        this.flagListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.flagListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.flagListBox.CheckOnClick = true;
        this.flagListBox.FormattingEnabled = true;
        this.flagListBox.IntegralHeight = false;
        this.flagListBox.Location = new System.Drawing.Point(0, 48);
        this.flagListBox.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.flagListBox.Name = "bdr";
        this.flagListBox.Size = new System.Drawing.Size(416, 482);
        this.flagListBox.TabIndex = 4;
        this.flagListBox.ThreeDCheckBoxes = true;
        // 
        // resetButton
        // 
        this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.resetButton.BackColor = System.Drawing.SystemColors.Control;
        this.resetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.resetButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.resetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.resetButton.Location = new System.Drawing.Point(482, 141);
        this.resetButton.Margin = new System.Windows.Forms.Padding(4);
        this.resetButton.Name = "bdi";
        this.resetButton.Size = new System.Drawing.Size(483, 63);
        this.resetButton.TabIndex = 52;
        this.resetButton.Text = "Reset To Default Flags";
        this.resetButton.UseVisualStyleBackColor = false;
        this.resetButton.Click += new System.EventHandler(this.ResetButton_Click);
        // 
        // uncheckedListRadioButton
        // 
        this.uncheckedListRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.uncheckedListRadioButton.AutoSize = true;
        this.uncheckedListRadioButton.Location = new System.Drawing.Point(47, 484);
        this.uncheckedListRadioButton.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.uncheckedListRadioButton.Name = "bdj";
        this.uncheckedListRadioButton.Size = new System.Drawing.Size(462, 76);
        this.uncheckedListRadioButton.TabIndex = 25;
        this.uncheckedListRadioButton.Text = "Unchecked List (Under development)";
        this.uncheckedListRadioButton.UseVisualStyleBackColor = true;
        this.uncheckedListRadioButton.CheckedChanged += new System.EventHandler(this.UncheckedListRadioButton_CheckedChanged);
        // 
        // manualListRadioButton
        // 
        this.manualListRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.manualListRadioButton.AutoSize = true;
        this.manualListRadioButton.Checked = true;
        this.manualListRadioButton.Location = new System.Drawing.Point(47, 485);
        this.manualListRadioButton.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.manualListRadioButton.Name = "bdk";
        this.manualListRadioButton.Size = new System.Drawing.Size(486, 76);
        this.manualListRadioButton.TabIndex = 7;
        this.manualListRadioButton.TabStop = true;
        this.manualListRadioButton.Text = "Manual List (Most reliable)";
        this.manualListRadioButton.UseVisualStyleBackColor = true;
        // 
        // typeLabel
        // 
        this.typeLabel.AutoSize = true;
        this.typeLabel.BackColor = System.Drawing.SystemColors.Control;
        this.typeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.typeLabel.Location = new System.Drawing.Point(106, 27);
        this.typeLabel.Name = "bdl";
        this.typeLabel.Size = new System.Drawing.Size(41, 31);
        this.typeLabel.TabIndex = 122;
        this.typeLabel.Text = "Type:";
        // 
        // numberTextBox
        // 
        this.numberTextBox.Location = new System.Drawing.Point(47, 47);
        this.numberTextBox.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.numberTextBox.Name = "bdm";
        this.numberTextBox.Size = new System.Drawing.Size(98, 22);
        this.numberTextBox.TabIndex = 0;
        this.numberTextBox.Text = "36019";
        this.numberTextBox.TextChanged += new System.EventHandler(this.NumberTextBox_TextChanged);
        this.numberTextBox.Leave += new System.EventHandler(this.NumberTextBox_Leave);
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(128)))));
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerPanel.Location = new System.Drawing.Point(0, 129);
        this.headerPanel.Margin = new System.Windows.Forms.Padding(4);
        this.headerPanel.Name = "bdn";
        this.headerPanel.Size = new System.Drawing.Size(487, 25);
        this.headerPanel.TabIndex = 217;
        // 
        // openTraceFlagGuiButton
        // 
        this.openTraceFlagGuiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.openTraceFlagGuiButton.BackColor = System.Drawing.SystemColors.Control;
        this.openTraceFlagGuiButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.openTraceFlagGuiButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.openTraceFlagGuiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.openTraceFlagGuiButton.Location = new System.Drawing.Point(488, 47);
        this.openTraceFlagGuiButton.Margin = new System.Windows.Forms.Padding(4);
        this.openTraceFlagGuiButton.Name = "btnOpenTraceFlagGui";
        this.openTraceFlagGuiButton.Size = new System.Drawing.Size(344, 63);
        this.openTraceFlagGuiButton.TabIndex = 35;
        this.openTraceFlagGuiButton.Text = "Open Trace Flag GUI";
        this.openTraceFlagGuiButton.UseVisualStyleBackColor = false;
        this.openTraceFlagGuiButton.Click += new System.EventHandler(this.OpenTraceFlagGuiButton_Click);
        // 
        // manualSetRadioButton
        // 
        this.manualSetRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.manualSetRadioButton.AutoSize = true;
        this.manualSetRadioButton.Location = new System.Drawing.Point(47, 158);
        this.manualSetRadioButton.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.manualSetRadioButton.Name = "x";
        this.manualSetRadioButton.Size = new System.Drawing.Size(489, 76);
        this.manualSetRadioButton.TabIndex = 8;
        this.manualSetRadioButton.Text = "Manual Set (Not reliable)";
        this.manualSetRadioButton.UseVisualStyleBackColor = true;
        // 
        // monitorRadioButton
        // 
        this.monitorRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.monitorRadioButton.AutoSize = true;
        this.monitorRadioButton.Location = new System.Drawing.Point(97, 484);
        this.monitorRadioButton.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.monitorRadioButton.Name = "btnMainServerType";
        this.monitorRadioButton.Size = new System.Drawing.Size(336, 76);
        this.monitorRadioButton.TabIndex = 44;
        this.monitorRadioButton.Text = "SQL Monitor";
        this.monitorRadioButton.UseVisualStyleBackColor = true;
        this.monitorRadioButton.CheckedChanged += new System.EventHandler(this.MonitorRadioButton_CheckedChanged);
        // 
        // PageSelectionForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(487, 103);
        this.Controls.Add(this.monitorRadioButton);
        this.Controls.Add(this.manualSetRadioButton);
        this.Controls.Add(this.openTraceFlagGuiButton);
        this.Controls.Add(this.headerPanel);
        this.Controls.Add(this.folderPanel);
        this.Controls.Add(this.resetButton);
        this.Controls.Add(this.uncheckedListRadioButton);
        this.Controls.Add(this.manualListRadioButton);
        this.Controls.Add(this.typeLabel);
        this.Controls.Add(this.numberTextBox);
        this.Controls.Add(this.sessionPanel);
        this.Controls.Add(this.flagListPanel);
        this.Margin = new System.Windows.Forms.Padding(4);
        this.MinimumSize = new System.Drawing.Size(490, 490);
        this.Name = "eb";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Trace Flags";
        this.sessionPanel.ResumeLayout(false);
        this.sessionPanel.PerformLayout();
        this.folderPanel.ResumeLayout(false);
        this.folderPanel.PerformLayout();
        this.flagListPanel.ResumeLayout(false);
        this.flagListPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
