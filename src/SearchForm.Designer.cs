using System;

internal sealed partial class SearchForm
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TextBox searchTextBox;
    private System.Windows.Forms.Label searchLabel;
    private System.Windows.Forms.ComboBox searchTypeCB;
    private System.Windows.Forms.Label findWhatLabel;
    private System.Windows.Forms.Button buttonFindAll;
    private System.Windows.Forms.Panel panelForeground;
    private System.Windows.Forms.Button nextButton;
    private System.Windows.Forms.Button previousButton;
    private System.Windows.Forms.Label matchLabel;
    private System.Windows.Forms.Panel resultsPanel;
    private System.Windows.Forms.Panel optionsPanel;
    private System.Windows.Forms.CheckBox searchObjectExplorerSyncCB;
    private System.Windows.Forms.Label runSearchShortCutLabel;
    private System.Windows.Forms.LinkLabel runSearchShortCutLinkLabel;
    private System.Windows.Forms.Label sourceForEresultLabel;
    private System.Windows.Forms.ComboBox highLowCB;
    private System.Windows.Forms.CheckBox matchCaseCB;


    /// <summary>
    /// Разрушение всех используемых ресурсов.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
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
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
        this.searchTextBox = new System.Windows.Forms.TextBox();
        this.searchLabel = new System.Windows.Forms.Label();
        this.searchTypeCB = new System.Windows.Forms.ComboBox();
        this.findWhatLabel = new System.Windows.Forms.Label();
        this.buttonFindAll = new System.Windows.Forms.Button();
        this.panelForeground = new System.Windows.Forms.Panel();
        this.nextButton = new System.Windows.Forms.Button();
        this.previousButton = new System.Windows.Forms.Button();
        this.matchLabel = new System.Windows.Forms.Label();
        this.resultsPanel = new System.Windows.Forms.Panel();
        this.optionsPanel = new System.Windows.Forms.Panel();
        this.searchObjectExplorerSyncCB = new System.Windows.Forms.CheckBox();
        this.runSearchShortCutLabel = new System.Windows.Forms.Label();
        this.runSearchShortCutLinkLabel = new System.Windows.Forms.LinkLabel();
        this.sourceForEresultLabel = new System.Windows.Forms.Label();
        this.highLowCB = new System.Windows.Forms.ComboBox();
        this.matchCaseCB = new System.Windows.Forms.CheckBox();
        this.resultsPanel.SuspendLayout();
        this.optionsPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // searchTextBox
        // 
        this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right))));
        this.searchTextBox.Location = new System.Drawing.Point(47, 264);
        this.searchTextBox.Margin = new System.Windows.Forms.Padding(2);
        this.searchTextBox.Name = "searchReplaceTextBox";
        this.searchTextBox.Size = new System.Drawing.Size(380, 22);
        this.searchTextBox.TabIndex = 0;
        this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyDown);
        // 
        // searchLabel
        // 
        this.searchLabel.AutoSize = true;
        this.searchLabel.Location = new System.Drawing.Point(35, 35);
        this.searchLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.searchLabel.Name = "searchLabel";
        this.searchLabel.Size = new System.Drawing.Size(181, 31);
        this.searchLabel.TabIndex = 1;
        this.searchLabel.Text = ":Result to search for";
        // 
        // searchTypeCB
        // 
        this.searchTypeCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
        | System.Windows.Forms.AnchorStyles.Left)));
        this.searchTypeCB.BackColor = System.Drawing.Color.White;
        this.searchTypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.searchTypeCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.searchTypeCB.FormattingEnabled = true;
        this.searchTypeCB.Items.AddRange(new object[] {
            "Name",
            "Definition",
            "Row Data",
            "Regex",
            ""});
        this.searchTypeCB.Location = new System.Drawing.Point(381, 113);
        this.searchTypeCB.Margin = new System.Windows.Forms.Padding(2);
        this.searchTypeCB.Name = "searchTypeCB";
        this.searchTypeCB.Size = new System.Drawing.Size(93, 56);
        this.searchTypeCB.TabIndex = 4;
        // 
        // findWhatLabel
        // 
        this.findWhatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
        | System.Windows.Forms.AnchorStyles.Left)));
        this.findWhatLabel.AutoSize = true;
        this.findWhatLabel.Location = new System.Drawing.Point(185, 35);
        this.findWhatLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.findWhatLabel.Name = "findWhatLabel";
        this.findWhatLabel.Size = new System.Drawing.Size(58, 31);
        this.findWhatLabel.TabIndex = 5;
        this.findWhatLabel.Text = "Search Type";
        // 
        // buttonFindAll
        // 
        this.buttonFindAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right) 
        | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonFindAll.Location = new System.Drawing.Point(312, 63);
        this.buttonFindAll.Margin = new System.Windows.Forms.Padding(2);
        this.buttonFindAll.Name = "buttonFindNext";
        this.buttonFindAll.Size = new System.Drawing.Size(382, 69);
        this.buttonFindAll.TabIndex = 33;
        this.buttonFindAll.Text = "Find All";
        this.buttonFindAll.UseVisualStyleBackColor = true;
        this.buttonFindAll.Click += new System.EventHandler(this.ButtonFindAll_Click);
        // 
        // panelForeground
        // 
        this.panelForeground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(128)))));
        this.panelForeground.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelForeground.Location = new System.Drawing.Point(0, 206);
        this.panelForeground.Margin = new System.Windows.Forms.Padding(2);
        this.panelForeground.Name = "panelForeground";
        this.panelForeground.Size = new System.Drawing.Size(383, 25);
        this.panelForeground.TabIndex = 33;
        // 
        // nextButton
        // 
        this.nextButton.Location = new System.Drawing.Point(344, -1);
        this.nextButton.Margin = new System.Windows.Forms.Padding(2);
        this.nextButton.Name = "lowTimesExC";
        this.nextButton.Size = new System.Drawing.Size(260, 56);
        this.nextButton.TabIndex = 52;
        this.nextButton.Text = "{0} times";
        this.nextButton.UseVisualStyleBackColor = true;
        this.nextButton.Click += new System.EventHandler(this.NextButton_Click);
        this.nextButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NextButton_KeyDown);
        this.nextButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.NextButton_PreviewKeyDown);
        // 
        // previousButton
        // 
        this.previousButton.Location = new System.Drawing.Point(-1, -1);
        this.previousButton.Margin = new System.Windows.Forms.Padding(2);
        this.previousButton.Name = "highTimesExC";
        this.previousButton.Size = new System.Drawing.Size(260, 56);
        this.previousButton.TabIndex = 35;
        this.previousButton.Text = "Executed {0} Times";
        this.previousButton.UseVisualStyleBackColor = true;
        this.previousButton.Click += new System.EventHandler(this.PreviousButton_Click);
        this.previousButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PreviousButton_KeyDown);
        this.previousButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PreviousButton_PreviewKeyDown);
        // 
        // matchLabel
        // 
        this.matchLabel.AutoSize = true;
        this.matchLabel.Location = new System.Drawing.Point(339, 3);
        this.matchLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.matchLabel.Name = "highCountLabel";
        this.matchLabel.Size = new System.Drawing.Size(63, 31);
        this.matchLabel.TabIndex = 47;
        this.matchLabel.Text = "{0} Times";
        // 
        // resultsPanel
        // 
        this.resultsPanel.Controls.Add(this.previousButton);
        this.resultsPanel.Controls.Add(this.nextButton);
        this.resultsPanel.Controls.Add(this.matchLabel);
        this.resultsPanel.Location = new System.Drawing.Point(47, 68);
        this.resultsPanel.Margin = new System.Windows.Forms.Padding(2);
        this.resultsPanel.Name = "sdropDownPanel";
        this.resultsPanel.Size = new System.Drawing.Size(384, 92);
        this.resultsPanel.TabIndex = 13;
        this.resultsPanel.Visible = false;
        // 
        // optionsPanel
        // 
        this.optionsPanel.Controls.Add(this.searchObjectExplorerSyncCB);
        this.optionsPanel.Location = new System.Drawing.Point(47, 68);
        this.optionsPanel.Margin = new System.Windows.Forms.Padding(2);
        this.optionsPanel.Name = "hdropDownPanel";
        this.optionsPanel.Size = new System.Drawing.Size(384, 92);
        this.optionsPanel.TabIndex = 50;
        // 
        // searchObjectExplorerSyncCB
        // 
        this.searchObjectExplorerSyncCB.AutoSize = true;
        this.searchObjectExplorerSyncCB.Location = new System.Drawing.Point(0, 1);
        this.searchObjectExplorerSyncCB.Margin = new System.Windows.Forms.Padding(2);
        this.searchObjectExplorerSyncCB.Name = "searchObjectExplorerSyncCB";
        this.searchObjectExplorerSyncCB.Size = new System.Drawing.Size(385, 76);
        this.searchObjectExplorerSyncCB.TabIndex = 45;
        this.searchObjectExplorerSyncCB.Text = "Sinhronize with Object Explorer";
        this.searchObjectExplorerSyncCB.UseVisualStyleBackColor = true;
        // 
        // matchCaseCB
        // 
        this.matchCaseCB.AutoSize = true;
        this.matchCaseCB.Location = new System.Drawing.Point(0, 40);
        this.matchCaseCB.Name = "matchCaseCB";
        this.matchCaseCB.Text = "Match case";
        this.optionsPanel.Controls.Add(this.matchCaseCB);
        // 
        // runSearchShortCutLabel
        // 
        this.runSearchShortCutLabel.AutoSize = true;
        this.runSearchShortCutLabel.Location = new System.Drawing.Point(35, 338);
        this.runSearchShortCutLabel.Name = "runSeacrhShortCutLabel";
        this.runSearchShortCutLabel.Size = new System.Drawing.Size(240, 31);
        this.runSearchShortCutLabel.TabIndex = 209;
        this.runSearchShortCutLabel.Text = "::To Run This try";
        // 
        // runSearchShortCutLinkLabel
        // 
        this.runSearchShortCutLinkLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
        this.runSearchShortCutLinkLabel.AutoSize = true;
        this.runSearchShortCutLinkLabel.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
        this.runSearchShortCutLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.runSearchShortCutLinkLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.runSearchShortCutLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 66);
        this.runSearchShortCutLinkLabel.LinkColor = System.Drawing.SystemColors.ControlText;
        this.runSearchShortCutLinkLabel.Location = new System.Drawing.Point(172, 65);
        this.runSearchShortCutLinkLabel.Name = "runSearchShortCutLinkLabel";
        this.runSearchShortCutLinkLabel.Size = new System.Drawing.Size(63, 76);
        this.runSearchShortCutLinkLabel.TabIndex = 180;
        this.runSearchShortCutLinkLabel.TabStop = true;
        this.runSearchShortCutLinkLabel.Text = "Display";
        this.runSearchShortCutLinkLabel.UseCompatibleTextRendering = true;
        this.runSearchShortCutLinkLabel.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
        this.runSearchShortCutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RunSearchShortCutLL_Click);
        // 
        // sourceForEresultLabel
        // 
        this.sourceForEresultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
        | System.Windows.Forms.AnchorStyles.Left)));
        this.sourceForEresultLabel.AutoSize = true;
        this.sourceForEresultLabel.Location = new System.Drawing.Point(185, 54);
        this.sourceForEresultLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.sourceForEresultLabel.Name = "sourceForEresultLabel";
        this.sourceForEresultLabel.Size = new System.Drawing.Size(209, 31);
        this.sourceForEresultLabel.TabIndex = 77;
        this.sourceForEresultLabel.Text = "Source For the result";
        // 
        // highLowCB
        // 
        this.highLowCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.highLowCB.BackColor = System.Drawing.Color.White;
        this.highLowCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.highLowCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.highLowCB.FormattingEnabled = true;
        this.highLowCB.Items.AddRange(new object[] {
            "Fastest Previous Execution",
            "Low"});
        this.highLowCB.Location = new System.Drawing.Point(381, 386);
        this.highLowCB.Margin = new System.Windows.Forms.Padding(2);
        this.highLowCB.Name = "highLowCB";
        this.highLowCB.Size = new System.Drawing.Size(93, 56);
        this.highLowCB.TabIndex = 178;
        // 
        // SearchForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(383, 193);
        this.Controls.Add(this.highLowCB);
        this.Controls.Add(this.sourceForEresultLabel);
        this.Controls.Add(this.runSearchShortCutLabel);
        this.Controls.Add(this.runSearchShortCutLinkLabel);
        this.Controls.Add(this.optionsPanel);
        this.Controls.Add(this.panelForeground);
        this.Controls.Add(this.buttonFindAll);
        this.Controls.Add(this.findWhatLabel);
        this.Controls.Add(this.searchTypeCB);
        this.Controls.Add(this.searchLabel);
        this.Controls.Add(this.searchTextBox);
        this.Controls.Add(this.resultsPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.KeyPreview = true;
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SearchAndReplacePatternForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Search";
        this.Load += new System.EventHandler(this.SearchAndReplacePatternForm_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchAndReplacePatternForm_FormClosing);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchAndReplacePatternForm_KeyDown);
        this.resultsPanel.ResumeLayout(false);
        this.resultsPanel.PerformLayout();
        this.optionsPanel.ResumeLayout(false);
        this.optionsPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
