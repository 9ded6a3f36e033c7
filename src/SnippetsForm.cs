/*
 * Shows the SQL snippets from the settings XML in a grid, lets the user tick which ones to keep,
 * and picks a target file path. SetupDataTable loads the snippets into a DataTable and binds the
 * grid, the code preview and the description box to it, so moving the grid's current row updates
 * both previews. Mouse clicks, the Space key and the "Select all" checkbox toggle the Execute
 * column and keep the "n of m" count label in step. The _ignoreMarks and _ignoreNextCellClick
 * flags stop these handlers from undoing each other's work. After the dialog closes, the caller
 * reads GetPath and GetSnippets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

public class SnippetsForm : Form
{
    /// <summary>
    /// Set to true around code that clears checkBox_Execute, so its CheckedChanged handler returns
    /// early instead of unticking every row.
    /// </summary>
    private bool _ignoreMarks;

    /// <summary>
    /// Set by KeyUp after Space on an Execute cell, so the click that the key also raises toggles
    /// nothing a second time.
    /// </summary>
    private bool _ignoreNextCellClick;

    /// <summary>
    /// Starting file name for the Save As dialog.
    /// </summary>
    private string _scriptFile;

    private IContainer components;

    private Panel panel_Bottom;

    private DataGridView dataGridView_Sql_Snippets;

    private SplitContainer splitContainer_Snippets;

    private Button button_OK;

    private Button button_Cancel;

    private Button button_SaveAs;

    private Label label_ScriptFile;

    private TextBox textBox_ScriptFile;

    private RichTextBox richTextBox_Snippet;

    private CheckBox checkBox_Execute;

    private Label label_Selected;

    private Label label_Count;

    private Panel panel_Separator;

    private TextBox textBox_Description;

    /// <summary>
    /// InitializeComponent must run first, because SetupDataTable binds to the grid and text boxes
    /// it creates.
    /// </summary>
    public SnippetsForm()
    {
        InitializeComponent();
        SetupDataTable();
    }

    /// <summary>
    /// The path box is read-only, so only button_SaveAs_Click changes it; it stays empty if no file
    /// was picked.
    /// </summary>
    internal string GetPath()
    {
        return textBox_ScriptFile.Text;
    }

    /// <summary>
    /// Reads the DataTable in its load order, not the sorted grid rows, and builds one ConfigEntry
    /// per ticked row. The Append column carries the ignorecase value stored by SetupDataTable, and
    /// the date is left null.
    /// </summary>
    internal IList<ConfigEntry> GetSnippets()
    {
        return (dataGridView_Sql_Snippets.DataSource as DataTable)
                    .Rows.Cast<DataRow>()
                    .Where(r => Convert.ToBoolean(r["Execute"]))
                    .Select(r => new ConfigEntry(
                        r["Shortcut"].ToString(),
                        r["SqlSnippet"].ToString(),
                        Convert.ToBoolean(r["Append"]),
                        r["Description"].ToString(),
                        default(DateTime?)
                    ))
                    .ToList();
    }

    /// <summary>
    /// Column order matters: Rows.Add below passes its values by position, and the click and key
    /// handlers treat column index 0 as Execute.
    /// </summary>
    private void SetupDataTable()
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add("Execute", typeof(bool));
        dataTable.Columns.Add("SqlSnippet", typeof(string));
        dataTable.Columns.Add("Append", typeof(bool));
        dataTable.Columns.Add("Shortcut", typeof(string));
        dataTable.Columns.Add("Description", typeof(string));
        dataTable.Columns["Execute"].DefaultValue = true;
        dataTable.Columns["SqlSnippet"].DefaultValue = "";
        dataTable.Columns["Append"].DefaultValue = true;
        dataTable.Columns["Shortcut"].DefaultValue = "";
        dataTable.Columns["Description"].DefaultValue = "";

        // Each snippet element must have text, shortcut, ignorecase and creator children. A
        // missing child throws a NullReferenceException, and an ignorecase value other than true
        // or false makes bool.Parse throw.
        foreach (XElement xElement in XDocument.Parse(SqlSnippetSettings.Default().SqlSnippets).Root.Elements("snippet"))
        {
            string code = xElement.Element("text").Value;
            string shortcut = xElement.Element("shortcut").Value;
            bool ignoreCase = bool.Parse(xElement.Element("ignorecase").Value);
            string description = xElement.Element("creator").Value;
            // Every snippet starts ticked, and the creator text is shown as its description.
            dataTable.Rows.Add(true, code, ignoreCase, shortcut, description);
        }

        dataGridView_Sql_Snippets.DataSource = dataTable;
        dataGridView_Sql_Snippets.Columns["Execute"].HeaderText = "Execute";
        dataGridView_Sql_Snippets.Columns["Execute"].SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridView_Sql_Snippets.Columns["Execute"].Resizable = DataGridViewTriState.False;
        dataGridView_Sql_Snippets.Columns["Execute"].Width = 47;
        dataGridView_Sql_Snippets.Columns["SqlSnippet"].HeaderText = "SQL Code Snippet";
        dataGridView_Sql_Snippets.Columns["SqlSnippet"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dataGridView_Sql_Snippets.Columns["SqlSnippet"].SortMode = DataGridViewColumnSortMode.Automatic;
        // The grid shows a view sorted by snippet text, while the DataTable keeps the XML order.
        dataGridView_Sql_Snippets.Sort(dataGridView_Sql_Snippets.Columns["SqlSnippet"], ListSortDirection.Ascending);
        dataGridView_Sql_Snippets.Columns["Append"].Visible = false;
        dataGridView_Sql_Snippets.Columns["Shortcut"].Visible = false;
        dataGridView_Sql_Snippets.Columns["Description"].Visible = false;
        // Both preview boxes bind to the same table, so they follow the grid's current row.
        // Clearing the bindings first avoids adding a second Text binding, which would throw.
        richTextBox_Snippet.DataBindings.Clear();
        richTextBox_Snippet.DataBindings.Add("Text", dataTable, "SqlSnippet");
        textBox_Description.DataBindings.Clear();
        textBox_Description.DataBindings.Add("Text", dataTable, "Description");
        // All rows start ticked, so 12 snippets show "12 of 12".
        string text = dataTable.Rows.Count.ToString();
        label_Count.Text = text + " of " + text;
    }

    private void button_SaveAs_Click(object sender, EventArgs e)
    {
        using (SaveFileDialog saveFileDialog = new SaveFileDialog())
        {
            saveFileDialog.Title = @"Save as...";
            saveFileDialog.Filter = @"SQLsnippets (*.sqlsnippet)|*.sqlsnippet|All files (*.*)|*.*";
            saveFileDialog.RestoreDirectory = false;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.FileName = _scriptFile;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_ScriptFile.Text = saveFileDialog.FileName;
            }
        }
    }

    /// <summary>
    /// Only clicks on a data row in column 0 toggle a value; a header click has RowIndex -1. The
    /// grid is read-only, so this handler flips the value itself.
    /// </summary>
    private void dataGridView_Sql_Snippets_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex != 0)
        {
            return;
        }

        if (_ignoreNextCellClick)
        {
            _ignoreNextCellClick = false;
            return;
        }

        DataGridView dataGridView = sender as DataGridView;
        dataGridView[0, e.RowIndex].Value = !Convert.ToBoolean(dataGridView[0, e.RowIndex].Value);
        // Recounts every row after the toggle: 5 rows with 3 ticked gives "3 of 5".
        string total = dataGridView_Sql_Snippets.Rows.Count.ToString();
        string selected = dataGridView_Sql_Snippets.Rows.Cast<DataGridViewRow>()
            .Count(r => Convert.ToBoolean(r.Cells["Execute"].Value)).ToString();
        label_Count.Text = selected + " of " + total;
        // Any manual toggle unticks Select all; the flag keeps that change from clearing every
        // row.
        _ignoreMarks = true;
        checkBox_Execute.Checked = false;
        _ignoreMarks = false;
    }

    /// <summary>
    /// Space flips each selected row on its own, so selecting a ticked row A and an unticked row B
    /// leaves A unticked and B ticked.
    /// </summary>
    private void dataGridView_Sql_Snippets_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Space)
        {
            return;
        }

        DataGridView dataGridView = sender as DataGridView;
        if (dataGridView.SelectedRows == null || dataGridView.SelectedRows.Count == 0)
        {
            return;
        }

        foreach (DataGridViewRow row in dataGridView.SelectedRows)
        {
            int index = row.Index;
            dataGridView[0, index].Value = !Convert.ToBoolean(dataGridView[0, index].Value);
        }

        string total = dataGridView_Sql_Snippets.Rows.Count.ToString();
        string selected = dataGridView_Sql_Snippets.Rows.Cast<DataGridViewRow>()
            .Count(r => Convert.ToBoolean(r.Cells["Execute"].Value)).ToString();
        label_Count.Text = selected + " of " + total;
        _ignoreMarks = true;
        checkBox_Execute.Checked = false;
        _ignoreMarks = false;
        // Space on a checkbox cell also raises a click on it, which the check in CellClick then
        // skips; on another cell it raises none.
        _ignoreNextCellClick = dataGridView.CurrentCell != null && dataGridView.CurrentCell.ColumnIndex == 0;
    }

    /// <summary>
    /// Writes the same value into every row, so the count becomes either all or zero, for example
    /// "0 of 5".
    /// </summary>
    private void checkBox_Execute_CheckedChanged(object sender, EventArgs e)
    {
        if (_ignoreMarks)
        {
            return;
        }

        bool isChecked = checkBox_Execute.Checked;
        foreach (DataGridViewRow dataGridViewRow in dataGridView_Sql_Snippets.Rows)
        {
            dataGridView_Sql_Snippets[0, dataGridViewRow.Index].Value = isChecked;
        }

        string text = dataGridView_Sql_Snippets.Rows.Count.ToString();
        if (isChecked)
        {
            label_Count.Text = text + " of " + text;
        }
        else
        {
            label_Count.Text = "0 of " + text;
        }
    }

    /// <summary>
    /// Clearing the current cell leaves no row highlighted at first, and the caret is placed at the
    /// end of the path text.
    /// </summary>
    private void SnippetsForm_Shown(object sender, EventArgs e)
    {
        dataGridView_Sql_Snippets.CurrentCell = null;
        textBox_ScriptFile.Focus();
        textBox_ScriptFile.SelectionStart = textBox_ScriptFile.Text.Length;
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
        this.panel_Bottom = new Panel();
        this.dataGridView_Sql_Snippets = new DataGridView();
        this.splitContainer_Snippets = new SplitContainer();
        this.richTextBox_Snippet = new RichTextBox();
        this.panel_Separator = new Panel();
        this.textBox_Description = new TextBox();
        this.button_OK = new Button();
        this.button_Cancel = new Button();
        this.button_SaveAs = new Button();
        this.label_ScriptFile = new Label();
        this.textBox_ScriptFile = new TextBox();
        this.checkBox_Execute = new CheckBox();
        this.label_Selected = new Label();
        this.label_Count = new Label();
        ((ISupportInitialize)this.dataGridView_Sql_Snippets).BeginInit();
        ((ISupportInitialize)this.splitContainer_Snippets).BeginInit();
        this.splitContainer_Snippets.Panel1.SuspendLayout();
        this.splitContainer_Snippets.Panel2.SuspendLayout();
        this.splitContainer_Snippets.SuspendLayout();
        this.SuspendLayout();

        this.panel_Bottom.BackColor = Color.FromArgb(0, 122, 204);
        this.panel_Bottom.Dock = DockStyle.Bottom;
        this.panel_Bottom.Location = new Point(0, 456);
        this.panel_Bottom.Margin = new Padding(2);
        this.panel_Bottom.Name = "panel_Bottom";
        this.panel_Bottom.Size = new Size(584, 5);
        this.panel_Bottom.TabIndex = 10;

        this.dataGridView_Sql_Snippets.AllowUserToAddRows = false;
        this.dataGridView_Sql_Snippets.AllowUserToDeleteRows = false;
        this.dataGridView_Sql_Snippets.AllowUserToResizeColumns = false;
        this.dataGridView_Sql_Snippets.AllowUserToResizeRows = false;
        this.dataGridView_Sql_Snippets.BackgroundColor = Color.White;
        this.dataGridView_Sql_Snippets.BorderStyle = BorderStyle.None;
        this.dataGridView_Sql_Snippets.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView_Sql_Snippets.Dock = DockStyle.Fill;
        this.dataGridView_Sql_Snippets.Location = new Point(0, 0);
        this.dataGridView_Sql_Snippets.Name = "dataGridView_Sql_Snippets";
        this.dataGridView_Sql_Snippets.ReadOnly = true;
        this.dataGridView_Sql_Snippets.RowHeadersVisible = false;
        this.dataGridView_Sql_Snippets.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView_Sql_Snippets.Size = new Size(278, 368);
        this.dataGridView_Sql_Snippets.TabIndex = 0;
        this.dataGridView_Sql_Snippets.CellClick += new DataGridViewCellEventHandler(this.dataGridView_Sql_Snippets_CellClick);
        this.dataGridView_Sql_Snippets.KeyUp += new KeyEventHandler(this.dataGridView_Sql_Snippets_KeyUp);

        this.splitContainer_Snippets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.splitContainer_Snippets.BorderStyle = BorderStyle.FixedSingle;
        this.splitContainer_Snippets.Location = new Point(12, 40);
        this.splitContainer_Snippets.Name = "splitContainer_Snippets";
        this.splitContainer_Snippets.Panel1.Controls.Add(this.dataGridView_Sql_Snippets);
        this.splitContainer_Snippets.Panel2.Controls.Add(this.richTextBox_Snippet);
        this.splitContainer_Snippets.Panel2.Controls.Add(this.panel_Separator);
        this.splitContainer_Snippets.Panel2.Controls.Add(this.textBox_Description);
        this.splitContainer_Snippets.Size = new Size(560, 370);
        this.splitContainer_Snippets.SplitterDistance = 280;
        this.splitContainer_Snippets.TabIndex = 2;

        this.richTextBox_Snippet.BorderStyle = BorderStyle.None;
        this.richTextBox_Snippet.Dock = DockStyle.Fill;
        this.richTextBox_Snippet.Location = new Point(0, 0);
        this.richTextBox_Snippet.Name = "richTextBox_Snippet";
        this.richTextBox_Snippet.ReadOnly = true;
        this.richTextBox_Snippet.Size = new Size(274, 300);
        this.richTextBox_Snippet.TabIndex = 0;
        this.richTextBox_Snippet.Text = "";

        this.panel_Separator.BackColor = Color.Black;
        this.panel_Separator.Dock = DockStyle.Bottom;
        this.panel_Separator.Location = new Point(0, 300);
        this.panel_Separator.Name = "panel_Separator";
        this.panel_Separator.Size = new Size(274, 1);
        this.panel_Separator.TabIndex = 1;

        this.textBox_Description.BorderStyle = BorderStyle.None;
        this.textBox_Description.Dock = DockStyle.Bottom;
        this.textBox_Description.Location = new Point(0, 301);
        this.textBox_Description.Multiline = true;
        this.textBox_Description.Name = "textBox_Description";
        this.textBox_Description.ReadOnly = true;
        this.textBox_Description.Size = new Size(274, 67);
        this.textBox_Description.TabIndex = 2;

        this.button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.button_OK.BackColor = SystemColors.Control;
        this.button_OK.DialogResult = DialogResult.OK;
        this.button_OK.FlatAppearance.BorderColor = Color.Black;
        this.button_OK.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.button_OK.ForeColor = SystemColors.ControlText;
        this.button_OK.Location = new Point(423, 420);
        this.button_OK.Margin = new Padding(2);
        this.button_OK.Name = "button_OK";
        this.button_OK.Size = new Size(68, 28);
        this.button_OK.TabIndex = 6;
        this.button_OK.Text = "OK";
        this.button_OK.UseVisualStyleBackColor = false;

        this.button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.button_Cancel.BackColor = SystemColors.Control;
        this.button_Cancel.DialogResult = DialogResult.Cancel;
        this.button_Cancel.FlatAppearance.BorderColor = Color.Black;
        this.button_Cancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.button_Cancel.ForeColor = SystemColors.ControlText;
        this.button_Cancel.Location = new Point(504, 420);
        this.button_Cancel.Margin = new Padding(2);
        this.button_Cancel.Name = "button_Cancel";
        this.button_Cancel.Size = new Size(68, 28);
        this.button_Cancel.TabIndex = 7;
        this.button_Cancel.Text = "Cancel";
        this.button_Cancel.UseVisualStyleBackColor = false;

        this.button_SaveAs.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.button_SaveAs.BackColor = SystemColors.Control;
        this.button_SaveAs.FlatAppearance.BorderColor = Color.Black;
        this.button_SaveAs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.button_SaveAs.ForeColor = SystemColors.ControlText;
        this.button_SaveAs.Location = new Point(545, 11);
        this.button_SaveAs.Margin = new Padding(2);
        this.button_SaveAs.Name = "button_SaveAs";
        this.button_SaveAs.Size = new Size(27, 22);
        this.button_SaveAs.TabIndex = 1;
        this.button_SaveAs.Text = "...";
        this.button_SaveAs.UseVisualStyleBackColor = false;
        this.button_SaveAs.Click += new EventHandler(this.button_SaveAs_Click);

        this.label_ScriptFile.AutoSize = true;
        this.label_ScriptFile.Location = new Point(9, 15);
        this.label_ScriptFile.Name = "label_ScriptFile";
        this.label_ScriptFile.Size = new Size(60, 13);
        this.label_ScriptFile.TabIndex = 8;
        this.label_ScriptFile.Text = "Script file:";

        this.textBox_ScriptFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.textBox_ScriptFile.Location = new Point(75, 12);
        this.textBox_ScriptFile.Name = "textBox_ScriptFile";
        this.textBox_ScriptFile.ReadOnly = true;
        this.textBox_ScriptFile.Size = new Size(464, 20);
        this.textBox_ScriptFile.TabIndex = 0;
        this.textBox_ScriptFile.Text = "";

        this.checkBox_Execute.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.checkBox_Execute.AutoSize = true;
        this.checkBox_Execute.Location = new Point(32, 425);
        this.checkBox_Execute.Name = "checkBox_Execute";
        this.checkBox_Execute.Size = new Size(69, 17);
        this.checkBox_Execute.TabIndex = 3;
        this.checkBox_Execute.Text = "Select all";
        this.checkBox_Execute.UseVisualStyleBackColor = true;
        this.checkBox_Execute.CheckedChanged += new EventHandler(this.checkBox_Execute_CheckedChanged);

        this.label_Selected.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.label_Selected.AutoSize = true;
        this.label_Selected.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.label_Selected.Location = new Point(110, 426);
        this.label_Selected.Name = "label_Selected";
        this.label_Selected.Size = new Size(58, 15);
        this.label_Selected.TabIndex = 4;
        this.label_Selected.Text = "Selected:";

        this.label_Count.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.label_Count.AutoSize = true;
        this.label_Count.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.label_Count.Location = new Point(170, 426);
        this.label_Count.Name = "label_Count";
        this.label_Count.Size = new Size(68, 15);
        this.label_Count.TabIndex = 5;
        this.label_Count.Text = "0 of 0";

        this.AcceptButton = this.button_OK;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(584, 461);
        this.Controls.Add(this.label_Count);
        this.Controls.Add(this.label_Selected);
        this.Controls.Add(this.checkBox_Execute);
        this.Controls.Add(this.textBox_ScriptFile);
        this.Controls.Add(this.label_ScriptFile);
        this.Controls.Add(this.button_SaveAs);
        this.Controls.Add(this.button_OK);
        this.Controls.Add(this.button_Cancel);
        this.Controls.Add(this.splitContainer_Snippets);
        this.Controls.Add(this.panel_Bottom);
        this.MinimumSize = new Size(450, 350);
        this.Name = "SnippetsForm";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "SQL Snippets";
        this.Shown += new EventHandler(this.SnippetsForm_Shown);
        ((ISupportInitialize)this.dataGridView_Sql_Snippets).EndInit();
        this.splitContainer_Snippets.Panel1.ResumeLayout(false);
        this.splitContainer_Snippets.Panel2.ResumeLayout(false);
        this.splitContainer_Snippets.Panel2.PerformLayout();
        ((ISupportInitialize)this.splitContainer_Snippets).EndInit();
        this.splitContainer_Snippets.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
