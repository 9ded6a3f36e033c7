internal sealed partial class XmlExportForm : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button okButton;

    private System.Windows.Forms.Label twoColumnsLabel;
    protected System.Windows.Forms.TextBox TitleTextBox;
    private System.Windows.Forms.Label separatorCharLabel;
    private System.Windows.Forms.Label columnMapLabel;
    protected System.Windows.Forms.DataGridView RecordsGrid;
    private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.RichTextBox resultsLog;
    private System.Windows.Forms.Panel logPanel;
    private System.Windows.Forms.Panel bottomPanel;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            okButton = new System.Windows.Forms.Button();
            twoColumnsLabel = new System.Windows.Forms.Label();
            TitleTextBox = new System.Windows.Forms.TextBox();
            separatorCharLabel = new System.Windows.Forms.Label();
            columnMapLabel = new System.Windows.Forms.Label();
            RecordsGrid = new System.Windows.Forms.DataGridView();
            dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            resultsLog = new System.Windows.Forms.RichTextBox();
            logPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)RecordsGrid).BeginInit();
            logPanel.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okButton.BackColor = System.Drawing.SystemColors.Control;
            okButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            okButton.Font = new System.Drawing.Font("Segoe UI semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            okButton.ForeColor = System.Drawing.SystemColors.ControlText;
            okButton.Location = new System.Drawing.Point(536, 537);
            okButton.Margin = new System.Windows.Forms.Padding(2);
            okButton.Name = "OkBtn";
            okButton.Size = new System.Drawing.Size(58, 100);
            okButton.TabIndex = 2;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = false;
            okButton.Click += new System.EventHandler(OkayButtonOnClick);
            // 
            // twoColumnsLabel
            // 
            twoColumnsLabel.AutoSize = true;
            twoColumnsLabel.BackColor = System.Drawing.Color.White;
            twoColumnsLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            twoColumnsLabel.ForeColor = System.Drawing.Color.FromArgb(0, 127, 128);
            twoColumnsLabel.Location = new System.Drawing.Point(77, 47);
            twoColumnsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            twoColumnsLabel.Name = "twoColumnsLabel";
            twoColumnsLabel.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            twoColumnsLabel.Size = new System.Drawing.Size(483, 56);
            twoColumnsLabel.TabIndex = 87;
            twoColumnsLabel.Text = "2 columns dataset";
            twoColumnsLabel.Click += new System.EventHandler(TwoColumnsLabelClicked);
            // 
            // TitleTextBox
            // 
            TitleTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TitleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            TitleTextBox.Font = new System.Drawing.Font("Segoe UI semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            TitleTextBox.Location = new System.Drawing.Point(47, 538);
            TitleTextBox.Name = "separatorCharTextBox";
            TitleTextBox.Size = new System.Drawing.Size(539, 42);
            TitleTextBox.TabIndex = 1;
             // 
             // separatorCharLabel
             // 
             separatorCharLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            separatorCharLabel.AutoSize = true;
            separatorCharLabel.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
            separatorCharLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            separatorCharLabel.ForeColor = System.Drawing.Color.White;
            separatorCharLabel.Location = new System.Drawing.Point(47, 540);
            separatorCharLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            separatorCharLabel.Name = "separatorCharLabel";
            separatorCharLabel.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            separatorCharLabel.Size = new System.Drawing.Size(338, 56);
            separatorCharLabel.TabIndex = 264;
            separatorCharLabel.Text = ";";
            // 
            // columnMapLabel
            // 
            columnMapLabel.AutoSize = true;
            columnMapLabel.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
            columnMapLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            columnMapLabel.ForeColor = System.Drawing.Color.White;
            columnMapLabel.Location = new System.Drawing.Point(47, 47);
            columnMapLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            columnMapLabel.Name = "columnMapLabel";
            columnMapLabel.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            columnMapLabel.Size = new System.Drawing.Size(153, 56);
            columnMapLabel.TabIndex = 113;
            columnMapLabel.Text = "Column Map";
            columnMapLabel.Click += new System.EventHandler(ColumnMapLabelClicked);
            // 
            // RecordsGrid
            // 
            RecordsGrid.AllowUserToAddRows = false;
            RecordsGrid.AllowUserToDeleteRows = false;
            RecordsGrid.AllowUserToResizeRows = false;
            RecordsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            RecordsGrid.BackgroundColor = System.Drawing.Color.White;
            RecordsGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI semibold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            RecordsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            RecordsGrid.ColumnHeadersHeight = 61;
            RecordsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            RecordsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewCheckBoxColumn1, dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2 });
            RecordsGrid.EnableHeadersVisualStyles = false;
            RecordsGrid.GridColor = System.Drawing.Color.White;
            RecordsGrid.Location = new System.Drawing.Point(47, 43);
            RecordsGrid.Name = "headersGridView";
            RecordsGrid.RowHeadersVisible = false;
            RecordsGrid.RowTemplate.Height = 61;
            RecordsGrid.Size = new System.Drawing.Size(541, 292);
            RecordsGrid.TabIndex = 146;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCheckBoxColumn1.FalseValue = "0";
            dataGridViewCheckBoxColumn1.HeaderText = "Use";
            dataGridViewCheckBoxColumn1.Name = "Use";
            dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewCheckBoxColumn1.TrueValue = "1";
            dataGridViewCheckBoxColumn1.Width = 219;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn1.HeaderText = "Column Name";
            dataGridViewTextBoxColumn1.Name = "columnName";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 354;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn2.HeaderText = "Corresponding Column";
            dataGridViewTextBoxColumn2.Name = "corresponding";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // resultsLog
            // 
            resultsLog.BackColor = System.Drawing.Color.White;
            resultsLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resultsLog.Dock = System.Windows.Forms.DockStyle.Fill;
            resultsLog.Font = new System.Drawing.Font("Segoe UI semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resultsLog.Location = new System.Drawing.Point(0, 0);
            resultsLog.Name = "resultsLog";
            resultsLog.Size = new System.Drawing.Size(542, 543);
            resultsLog.TabIndex = 0;
            resultsLog.Text = "";
            resultsLog.Enter += new System.EventHandler(CopiedTextPanelEntered);
            // 
            // logPanel
            // 
            logPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            logPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            logPanel.Controls.Add(resultsLog);
            logPanel.Location = new System.Drawing.Point(47, 43);
            logPanel.Name = "panel1";
            logPanel.Size = new System.Drawing.Size(541, 292);
            logPanel.TabIndex = 82;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 544);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(2);
            this.bottomPanel.Name = "panel3";
            this.bottomPanel.Size = new System.Drawing.Size(545, 5);
            this.bottomPanel.TabIndex = 61;
            // 
            // ColumnMapForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(545, 546);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(okButton);
            this.Controls.Add(twoColumnsLabel);
            this.Controls.Add(TitleTextBox);
            this.Controls.Add(separatorCharLabel);
            this.Controls.Add(columnMapLabel);
            this.Controls.Add(logPanel);
            this.Controls.Add(RecordsGrid);
            KeyPreview = true;
            Name = "ColumnMapForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Import/Export CSV Column Map";
            Shown += new System.EventHandler(FormShown);
            KeyUp += new System.Windows.Forms.KeyEventHandler(ColumnMapFormKeyUp);
            ((System.ComponentModel.ISupportInitialize)RecordsGrid).EndInit();
            logPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    #endregion
}
