internal sealed partial class XmlExportForm : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button okButton;

    private System.Windows.Forms.Label twoColumnsLabel;
    protected System.Windows.Forms.TextBox FileSeparatorTextBox;
    private System.Windows.Forms.Label separatorCharLabel;
    private System.Windows.Forms.Label columnMapLabel;
    protected System.Windows.Forms.DataGridView ColumnMapGrid;
    private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.RichTextBox separatorTextBox;
    private System.Windows.Forms.Panel separatorPanel;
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
            FileSeparatorTextBox = new System.Windows.Forms.TextBox();
            separatorCharLabel = new System.Windows.Forms.Label();
            columnMapLabel = new System.Windows.Forms.Label();
            ColumnMapGrid = new System.Windows.Forms.DataGridView();
            dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            separatorTextBox = new System.Windows.Forms.RichTextBox();
            separatorPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)ColumnMapGrid).BeginInit();
            separatorPanel.SuspendLayout();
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
            // FileSeparatorTextBox
            // 
            FileSeparatorTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            FileSeparatorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            FileSeparatorTextBox.Font = new System.Drawing.Font("Segoe UI semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FileSeparatorTextBox.Location = new System.Drawing.Point(47, 538);
            FileSeparatorTextBox.Name = "separatorCharTextBox";
            FileSeparatorTextBox.Size = new System.Drawing.Size(539, 42);
            FileSeparatorTextBox.TabIndex = 1;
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
            // ColumnMapGrid
            // 
            ColumnMapGrid.AllowUserToAddRows = false;
            ColumnMapGrid.AllowUserToDeleteRows = false;
            ColumnMapGrid.AllowUserToResizeRows = false;
            ColumnMapGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ColumnMapGrid.BackgroundColor = System.Drawing.Color.White;
            ColumnMapGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI semibold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ColumnMapGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            ColumnMapGrid.ColumnHeadersHeight = 61;
            ColumnMapGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnMapGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewCheckBoxColumn1, dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2 });
            ColumnMapGrid.EnableHeadersVisualStyles = false;
            ColumnMapGrid.GridColor = System.Drawing.Color.White;
            ColumnMapGrid.Location = new System.Drawing.Point(47, 43);
            ColumnMapGrid.Name = "headersGridView";
            ColumnMapGrid.RowHeadersVisible = false;
            ColumnMapGrid.RowTemplate.Height = 61;
            ColumnMapGrid.Size = new System.Drawing.Size(541, 292);
            ColumnMapGrid.TabIndex = 146;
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
            // separatorTextBox
            // 
            separatorTextBox.BackColor = System.Drawing.Color.White;
            separatorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            separatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            separatorTextBox.Font = new System.Drawing.Font("Segoe UI semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            separatorTextBox.Location = new System.Drawing.Point(0, 0);
            separatorTextBox.Name = "resultsLog";
            separatorTextBox.Size = new System.Drawing.Size(542, 543);
            separatorTextBox.TabIndex = 0;
            separatorTextBox.Text = "";
            separatorTextBox.Enter += new System.EventHandler(SeparatorTextBoxEntered);
            // 
            // separatorPanel
            // 
            separatorPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            separatorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            separatorPanel.Controls.Add(separatorTextBox);
            separatorPanel.Location = new System.Drawing.Point(47, 43);
            separatorPanel.Name = "panel1";
            separatorPanel.Size = new System.Drawing.Size(541, 292);
            separatorPanel.TabIndex = 82;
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
            this.Controls.Add(FileSeparatorTextBox);
            this.Controls.Add(separatorCharLabel);
            this.Controls.Add(columnMapLabel);
            this.Controls.Add(separatorPanel);
            this.Controls.Add(ColumnMapGrid);
            KeyPreview = true;
            Name = "ColumnMapForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Import/Export CSV Column Map";
            Shown += new System.EventHandler(FormShown);
            KeyUp += new System.Windows.Forms.KeyEventHandler(ColumnMapFormKeyUp);
            ((System.ComponentModel.ISupportInitialize)ColumnMapGrid).EndInit();
            separatorPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    #endregion
}
