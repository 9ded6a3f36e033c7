/*
 * Loads snippet items from an XML file, matches each one against the snippets already stored in
 * SqlSnippetSettings, and lets the user tick which ones GetSelectedSnippets returns as ConfigEntry
 * objects. Choosing a file through btnFind_Click runs LoadSnippets, which fills a DataTable that
 * backs both the grid and the two code boxes. Grid column 0 holds the HasShortKey tick. The cell
 * click, Space key and Select All handlers each flip that tick and rewrite the "selected/total"
 * label, and two flags stop those handlers from undoing one another.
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

public class SnippetImportForm : Form
{
    /// <summary>
    /// Set around programmatic unchecking of chkAll so chk_All_CheckedChanged does not overwrite
    /// every row's tick.
    /// </summary>
    private bool _suppressCheckAll;
    /// <summary>
    /// Set by dgvSnippets_KeyUp and cleared by the next column-0 CellClick, which it swallows so a
    /// Space press toggles a row once, not twice.
    /// </summary>
    private bool _skipNextClick;

    public SnippetImportForm()
    {
        InitializeComponent();
        grpbxPreview.Visible = false;
        // This raises chk_All_CheckedChanged on the still-empty grid, so the label starts as
        // "0/0".
        chkAll.Checked = true;
    }

    /// <summary>
    /// Builds a new table on each call, so picking another file replaces all rows and resets every
    /// tick to true. XDocument.Load or Parse failures are not caught here and propagate to the
    /// caller.
    /// </summary>
    private void LoadSnippets(string path)
    {
        var dt = new DataTable();

        // HasShortKey must stay first: the generated grid column 0 is the tick column the handlers
        // use, and the positional Rows.Add calls below depend on this column order.
        dt.Columns.Add("HasShortKey", typeof(bool)).DefaultValue = true;

        dt.Columns.Add("FileName", typeof(string)).DefaultValue = "";

        dt.Columns.Add("IsActive", typeof(bool)).DefaultValue = true;

        dt.Columns.Add("SnippetCode", typeof(string)).DefaultValue = "";

        // Despite its name this column receives the stored text of the matching existing snippet,
        // and it is bound to txtShortKeyCode.
        dt.Columns.Add("SnippetPath", typeof(string)).DefaultValue = "";

        dt.Columns.Add("ShortKey", typeof(string)).DefaultValue = "";

        var store = XDocument.Parse(SqlSnippetSettings.Default().SqlSnippets);

        // The two lists stay index-aligned only while every stored snippet has both a shortcut
        // and a text element.
        var storedShortcuts =
            store.Root.Elements("snippet")
                .Elements("shortcut").Select(a => a.Value.ToLower()).ToList();

        var storedCodes
            = store.Root.Elements("snippet")
                .Elements("text").Select(a => a.Value).ToList();

        var importFile = XDocument.Load(txtSQLSnippetsPath.Text);

        var snippets = importFile.Root.Elements("item");

        foreach (var item in snippets)
        {
            // Element(...).Value throws NullReferenceException when SnippetName, SnippetCode or
            // IsActive is missing; only ShortKey is optional.
            var snippetName = item.Element("SnippetName").Value;

            var snippetCode = item.Element("SnippetCode").Value;

            if (snippetCode == "")
            {
                // The placeholder also becomes the code of the ConfigEntry returned for this row.
                snippetCode = "non-code snippet";
            }

            // bool.Parse accepts "true" or "false" in any case; any other text throws
            // FormatException.
            var isActive = bool.Parse(item.Element("IsActive").Value);

            var shortKey = "";

            if (item.Element("ShortKey") != null)
            {
                shortKey = item.Element("ShortKey").Value;
            }

            // Both sides are lowercased, so the item name "SelTop" matches a stored shortcut
            // "seltop".
            var index = storedShortcuts.IndexOf(snippetName.ToLower());

            //shortkeyexists
            if (index >= 0)
            {
                // On a match the stored text goes to SnippetPath so the preview can show it beside
                // the incoming code.
                dt.Rows.Add(true, snippetName, isActive, snippetCode, storedCodes[index], shortKey);
            }

            else
            {
                dt.Rows.Add(true, snippetName, isActive, snippetCode, "", shortKey);
            }
        }

        dgvSnippets.DataSource = dt;

        // Grid columns exist only after DataSource is set, so the column setup must follow it.
        dgvSnippets.Columns["IsActive"].SortMode = DataGridViewColumnSortMode.Automatic;

        dgvSnippets.Columns["IsActive"].HeaderText = "Active";

        dgvSnippets.Columns["IsActive"].Resizable = DataGridViewTriState.False;

        dgvSnippets.Columns["IsActive"].Width = 60;

        dgvSnippets.Columns["ShortKey"].HeaderText = "ShortKey";

        dgvSnippets.Columns["ShortKey"].Resizable = DataGridViewTriState.True;

        dgvSnippets.Columns["ShortKey"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

        dgvSnippets.Columns["ShortKey"].SortMode = DataGridViewColumnSortMode.Automatic;


        dgvSnippets.Columns["HasShortKey"].SortMode = DataGridViewColumnSortMode.Automatic;

        dgvSnippets.Columns["HasShortKey"].HeaderText = "HasShortKey";

        dgvSnippets.Columns["HasShortKey"].Resizable = DataGridViewTriState.False;

        dgvSnippets.Columns["HasShortKey"].Width = 60;


        // Hidden columns stay in the table and are still read by the bindings and
        // GetSelectedSnippets.
        dgvSnippets.Columns["FileName"].Visible = false;

        dgvSnippets.Columns["SnippetPath"].Visible = false;

        dgvSnippets.Columns["SnippetCode"].Visible = false;


        // Each load adds the bindings again, and WinForms throws ArgumentException when two
        // bindings target the same property. Bound to the same table as the grid, the boxes follow
        // the grid's current row.
        txtSnippetCode.DataBindings.Clear();

        txtShortKeyCode.DataBindings.Clear();

        txtSnippetCode.DataBindings.Add("Text", dt, "SnippetCode");

        txtShortKeyCode.DataBindings.Add("Text", dt, "SnippetPath");


        var countStr = dt.Rows.Count.ToString();

        // Sorting goes through the table's view, so dt.Rows keeps file order and
        // GetSelectedSnippets returns entries in that order.
        dgvSnippets.Sort(dgvSnippets.Columns["ShortKey"], ListSortDirection.Ascending);

        // Every row starts ticked, so 12 rows give "12/12".
        lblCountSplit.Text = countStr + '/' + countStr;
    }

    /// <summary>
    /// Requires LoadSnippets to have run. It reads the table, which receives the tick changes made
    /// through the grid.
    /// </summary>
    internal IList<ConfigEntry> GetSelectedSnippets()
    {
        return (from DataRow r in (dgvSnippets.DataSource as DataTable).Rows
             where Convert.ToBoolean(r["HasShortKey"])
             select new ConfigEntry(
                 r["ShortKey"].ToString(),
                 r["SnippetCode"].ToString(),
                 Convert.ToBoolean(r["IsActive"]), r["FileName"].ToString(),
                 default(DateTime?))).ToList();

    }


    /// <summary>
    /// The grid is ReadOnly, so a checkbox click does not toggle by itself; this handler flips the
    /// value. RowIndex below 0 is the header.
    /// </summary>
    private void dgvSnippets_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.ColumnIndex == 0)
        {
            if (_skipNextClick)
            {
                _skipNextClick = false;
                return;
            }

            var dgv = sender as DataGridView;
            dgv[0, e.RowIndex].Value = !Convert.ToBoolean(dgv[0, e.RowIndex].Value);
            var countStr = dgvSnippets.Rows.Count.ToString();
            // Counts ticked rows over the whole grid: with 5 rows, unticking one gives "4/5".
            var selectedstr = (from DataGridViewRow r in dgvSnippets.Rows
                               where Convert.ToBoolean(r.Cells["HasShortKey"].Value)
                               select r).Count().ToString();

            lblCountSplit.Text = selectedstr + '/' + countStr;
            _suppressCheckAll = true;
            chkAll.Checked = false;
            _suppressCheckAll = false;

        }
    }

    private void dgvSnippets_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Space)
        {
            var dgv = sender as DataGridView;

            if (dgv.SelectedRows == null || dgv.SelectedRows.Count == 0) return;

            // Each selected row flips on its own, so a ticked and an unticked row swap states.
            foreach (var i in from DataGridViewRow row
                in dgv.SelectedRows select row.Index)
            {
                dgv[0, i].Value = !Convert.ToBoolean(dgv[0, i].Value);
            }

            var countStr = dgvSnippets.Rows.Count.ToString();
            var selectedstr = (from DataGridViewRow r in dgvSnippets.Rows
                               where Convert.ToBoolean(r.Cells["HasShortKey"].Value)
                               select r).Count().ToString();

            lblCountSplit.Text = selectedstr + '/' + countStr;

            _suppressCheckAll = true;
            chkAll.Checked = false;
            _suppressCheckAll = false;
            // This pairs with the check in dgvSnippets_CellClick: Space raises a click only on a
            // checkbox cell.
            _skipNextClick = dgv.CurrentCell != null && dgv.CurrentCell.ColumnIndex == 0;
        }
    }

    /// <summary>
    /// Runs for user changes only; it sets every row's tick and the label to "n/n" or "0/n".
    /// </summary>
    private void chk_All_CheckedChanged(object sender, EventArgs e)
    {
        if (_suppressCheckAll) return;

        var isChecked = chkAll.Checked;
        foreach (DataGridViewRow row in dgvSnippets.Rows)
        {
            dgvSnippets[0, row.Index].Value = isChecked;
        }

        var countStr = dgvSnippets.Rows.Count.ToString();
        if (isChecked)
        {
            lblCountSplit.Text = countStr + '/' + countStr;
        }
        else
        {
            lblCountSplit.Text = "0/" + countStr;
        }

    }

    /// <summary>
    /// Handles the form's Shown event: it leaves no highlighted cell and focuses the button that
    /// opens the file dialog.
    /// </summary>
    private void dgvSnippets_Shown(object sender, EventArgs e)
    {
        dgvSnippets.CurrentCell = null;
        btnOk.Focus();
    }

    /// <summary>
    /// The preview panel is shown only when the entered row's FileName cell is not null.
    /// </summary>
    private void dgvSnippets_RowEnter(object sender, DataGridViewCellEventArgs e)
    {

        if ((sender as DataGridView)["FileName", e.RowIndex].Value == null)
        {
            grpbxPreview.Visible = false;
        }
        else
        {
            grpbxPreview.Visible = true;
        }
    }


    /// <summary>
    /// Handles btnOk's Click. A cancelled dialog leaves the loaded rows untouched.
    /// </summary>
    private void btnFind_Click(object sender, EventArgs e)
    {
        using (var pathDlg = new OpenFileDialog
        {
            Title = "Find ShortKey.xml ...",
            Filter = "SqlShortKey.xml|*.xml",
            Multiselect = false,
            RestoreDirectory = false,

        })
        {
            if (pathDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            txtSQLSnippetsPath.Text = pathDlg.FileName;
        }

        LoadSnippets(txtSQLSnippetsPath.Text);

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Auto Generated

    private IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        pnlSelectSnippet = new Panel();
        dgvSnippets = new DataGridView();
        sptCtner = new SplitContainer();
        pnlCode = new Panel();
        txtSnippetCode = new RichTextBox();
        lblCaption2 = new Label();
        grpbxPreview = new Panel();
        txtShortKeyCode = new RichTextBox();
        pnlBlack = new Panel();
        lblCaption = new Label();
        btnCancel = new Button();
        btnSave = new Button();
        btnOk = new Button();
        lblPath = new Label();
        txtSQLSnippetsPath = new TextBox();
        chkAll = new CheckBox();
        lblCount = new Label();
        lblCountSplit = new Label();
        ((System.ComponentModel.ISupportInitialize)dgvSnippets).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sptCtner).BeginInit();
        sptCtner.Panel1.SuspendLayout();
        sptCtner.Panel2.SuspendLayout();
        sptCtner.SuspendLayout();
        pnlCode.SuspendLayout();
        grpbxPreview.SuspendLayout();
        SuspendLayout();
        // 
        // pnl_Black
        // 
        pnlSelectSnippet.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
        pnlSelectSnippet.Dock = DockStyle.Bottom;
        pnlSelectSnippet.Location = new Point(0, 129);
        pnlSelectSnippet.Margin = new Padding(2);
        pnlSelectSnippet.Name = "pnl_Black";
        pnlSelectSnippet.Size = new Size(102, 25);
        pnlSelectSnippet.TabIndex = 38;
        // 
        // dgv_Snippets
        // 
        dgvSnippets.AllowUserToAddRows = false;
        dgvSnippets.AllowUserToDeleteRows = false;
        dgvSnippets.AllowUserToResizeColumns = false;
        dgvSnippets.AllowUserToResizeRows = false;
        dgvSnippets.BackgroundColor = System.Drawing.Color.White;
        dgvSnippets.BorderStyle = BorderStyle.None;
        dgvSnippets.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvSnippets.Dock = DockStyle.Fill;
        dgvSnippets.Location = new Point(0, 0);
        dgvSnippets.Name = "dgv_Snippets";
        dgvSnippets.ReadOnly = true;
        dgvSnippets.RowHeadersVisible = false;
        dgvSnippets.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvSnippets.Size = new Size(99, 131);
        dgvSnippets.TabIndex = 132;
        dgvSnippets.CellClick += new DataGridViewCellEventHandler(dgvSnippets_CellClick);
        dgvSnippets.RowEnter += new DataGridViewCellEventHandler(dgvSnippets_RowEnter);
        dgvSnippets.KeyUp += new KeyEventHandler(dgvSnippets_KeyUp);
        // 
        // spt_ctner
        // 
        sptCtner.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        sptCtner.BorderStyle = BorderStyle.FixedSingle;
        sptCtner.Location = new Point(47, 133);
        sptCtner.Name = "spt_ctner";
        // 
        // sptCtner.Panel1
        // 
        sptCtner.Panel1.Controls.Add(dgvSnippets);
        // 
        // sptCtner.Panel2
        // 
        sptCtner.Panel2.Controls.Add(pnlCode);
        sptCtner.Panel2.Controls.Add(grpbxPreview);
        sptCtner.Size = new Size(51, 134);
        sptCtner.SplitterDistance = 163;
        sptCtner.TabIndex = 117;
        // 
        // pnl_CodeCtner
        // 
        pnlCode.Controls.Add(txtSnippetCode);
        pnlCode.Controls.Add(lblCaption2);
        pnlCode.Dock = DockStyle.Fill;
        pnlCode.Location = new Point(0, 0);
        pnlCode.Name = "pnl_CodeCtner";
        pnlCode.Size = new Size(164, 20);
        pnlCode.TabIndex = 165;
        // 
        // txtCode
        // 
        txtSnippetCode.BorderStyle = BorderStyle.None;
        txtSnippetCode.Dock = DockStyle.Fill;
        txtSnippetCode.Location = new Point(0, 22);
        txtSnippetCode.Name = "txtCode";
        txtSnippetCode.Size = new Size(164, 166);
        txtSnippetCode.TabIndex = 0;
        txtSnippetCode.Text = "";
        // 
        // lbl_Snippet
        // 
        lblCaption2.Dock = DockStyle.Top;
        lblCaption2.Location = new Point(0, 0);
        lblCaption2.Name = "lbl_Snippet";
        lblCaption2.Size = new Size(164, 22);
        lblCaption2.TabIndex = 167;
        lblCaption2.Text = "Snippet Code";
        lblCaption2.TextAlign = ContentAlignment.BottomCenter;
        // 
        // grpbxPreview
        // 
        grpbxPreview.Controls.Add(txtShortKeyCode);
        grpbxPreview.Controls.Add(lblCaption);
        grpbxPreview.Controls.Add(pnlBlack);
        grpbxPreview.Dock = DockStyle.Bottom;
        grpbxPreview.Location = new Point(0, 20);
        grpbxPreview.Name = "grpbx_Preview";
        grpbxPreview.Size = new Size(164, 168);
        grpbxPreview.TabIndex = 169;
        // 
        // txt_ShortKeyCode
        // 
        txtShortKeyCode.BackColor = SystemColors.Window;
        txtShortKeyCode.BorderStyle = BorderStyle.None;
        txtShortKeyCode.Dock = DockStyle.Fill;
        txtShortKeyCode.Location = new Point(0, 56);
        txtShortKeyCode.Name = "txt_ShortKeyCode";
        txtShortKeyCode.ReadOnly = true;
        txtShortKeyCode.Size = new Size(164, 112);
        txtShortKeyCode.TabIndex = 1;
        txtShortKeyCode.Text = "";
        // 
        // lbl_Caption
        // 
        lblCaption.Dock = DockStyle.Top;
        lblCaption.Location = new Point(0, 1);
        lblCaption.Name = "lbl_Caption";
        lblCaption.Size = new Size(164, 22);
        lblCaption.TabIndex = 167;
        lblCaption.Text = "ShortKey Code";
        lblCaption.TextAlign = ContentAlignment.BottomCenter;
        // 
        // pnlBlack
        // 
        pnlBlack.BackColor = System.Drawing.Color.Black;
        pnlBlack.Dock = DockStyle.Top;
        pnlBlack.Location = new Point(0, 0);
        pnlBlack.Name = "pnlBlack";
        pnlBlack.Size = new Size(164, 1);
        pnlBlack.TabIndex = 169;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnCancel.BackColor = SystemColors.Control;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnCancel.ForeColor = SystemColors.ControlText;
        btnCancel.Location = new Point(140, 141);
        btnCancel.Margin = new Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(58, 63);
        btnCancel.TabIndex = 142;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = false;


        // 
        // btn_Save
        // 
        btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnSave.BackColor = SystemColors.Control;
        btnSave.DialogResult = DialogResult.OK;
        btnSave.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnSave.ForeColor = SystemColors.ControlText;
        btnSave.Location = new Point(143, 141);
        btnSave.Margin = new Padding(2);
        btnSave.Name = "btn_Save";
        btnSave.Size = new Size(58, 63);
        btnSave.TabIndex = 144;
        btnSave.Text = "Save";
        btnSave.UseVisualStyleBackColor = false;
        // 
        // btn_OK
        // 
        btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnOk.BackColor = SystemColors.Control;
        btnOk.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        btnOk.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnOk.ForeColor = SystemColors.ControlText;
        btnOk.Location = new Point(171, 80);
        btnOk.Margin = new Padding(2);
        btnOk.Name = "btn_OK";
        btnOk.Size = new Size(146, 42);
        btnOk.TabIndex = 147;
        btnOk.Text = "Select Snippets";
        btnOk.UseVisualStyleBackColor = false;
        btnOk.Click += new EventHandler(btnFind_Click);
        // 
        // lbl_path
        // 
        lblPath.AutoSize = true;
        lblPath.Location = new Point(52, 27);
        lblPath.Name = "lbl_path";
        lblPath.Size = new Size(172, 31);
        lblPath.TabIndex = 149;
        lblPath.Text = "Path of Sql Snippets (SqlShortKey.xml)";
        // 
        // txt_ContextMenuSQLSnippetsPath
        // 
        txtSQLSnippetsPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        txtSQLSnippetsPath.Location = new Point(62, 47);
        txtSQLSnippetsPath.Name = "txt_ContextMenuSQLSnippetsPath";
        txtSQLSnippetsPath.ReadOnly = true;
        txtSQLSnippetsPath.Size = new Size(173, 22);
        txtSQLSnippetsPath.TabIndex = 151;
        txtSQLSnippetsPath.Text = @"C:\Program Files (x86)\SSMSToolsPack15.0\SQLDatas\SqlShortKey.xml";

        // 
        // chk_All
        // 
        chkAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        chkAll.AutoSize = true;
        chkAll.Location = new Point(43, 141);
        chkAll.Name = "chk_All";
        chkAll.Size = new Size(55, 76);
        chkAll.TabIndex = 41;
        chkAll.Text = "Select All";
        chkAll.UseVisualStyleBackColor = true;
        chkAll.CheckedChanged += new EventHandler(chk_All_CheckedChanged);
        // 
        // lbl_count
        // 
        lblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblCount.AutoSize = true;
        lblCount.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblCount.Location = new Point(154, 155);
        lblCount.Name = "lbl_count";
        lblCount.Size = new Size(156, 30);
        lblCount.TabIndex = 157;
        lblCount.Text = "lbl_count";
        // 
        // lbl_countSplit
        // 
        lblCountSplit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblCountSplit.AutoSize = true;
        lblCountSplit.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblCountSplit.Location = new Point(158, 155);
        lblCountSplit.Name = "lbl_countSplit";
        lblCountSplit.Size = new Size(58, 30);
        lblCountSplit.TabIndex = 159;
        lblCountSplit.Text = "/";
        // 
        // SnippetsGirdForm
        // 
        AcceptButton = btnSave;
        CancelButton = btnCancel;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(102, 103);
        Controls.Add(lblCountSplit);
        Controls.Add(lblCount);
        Controls.Add(chkAll);
        Controls.Add(txtSQLSnippetsPath);
        Controls.Add(lblPath);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(btnSave);
        Controls.Add(sptCtner);
        Controls.Add(pnlSelectSnippet);
        MinimumSize = new Size(160, 161);
        Name = "SnippetsGirdForm";
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "ShortKeys Snippets Manage...";
        Shown += new EventHandler(dgvSnippets_Shown);
        ((System.ComponentModel.ISupportInitialize)dgvSnippets).EndInit();
        sptCtner.Panel1.ResumeLayout(false);
        sptCtner.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)sptCtner).EndInit();
        sptCtner.ResumeLayout(false);
        pnlCode.ResumeLayout(false);
        grpbxPreview.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();

    }

    private Panel pnlSelectSnippet;
    private DataGridView dgvSnippets;
    private SplitContainer sptCtner;
    private Panel pnlCode;
    /// <summary>
    /// Bound to the SnippetCode column of the current row.
    /// </summary>
    private RichTextBox txtSnippetCode;
    private Label lblCaption2;
    private Panel grpbxPreview;
    /// <summary>
    /// Bound to the SnippetPath column, so it shows the stored snippet's text for the current row.
    /// </summary>
    private RichTextBox txtShortKeyCode;
    private Label lblCaption;
    private Panel pnlBlack;
    private Button btnCancel;
    private Button btnSave;
    private Button btnOk;
    private Label lblPath;
    private TextBox txtSQLSnippetsPath;
    private CheckBox chkAll;
    private Label lblCount;
    /// <summary>
    /// Shows "selected/total", rewritten by LoadSnippets and each tick handler.
    /// </summary>
    private Label lblCountSplit;

    #endregion
}
