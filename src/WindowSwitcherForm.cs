/*
 * Shows a borderless dialog that lists strings, narrows them as the user types in a search box,
 * and returns the chosen one. The constructor sizes the width from the longest item, and FillGrid
 * rebuilds the rows and height on every filter change. Arrow, plus and minus keys typed in the box
 * are replayed into the grid so the box keeps focus. Return, double-click, the Export button and
 * grid key-ups all go through HandleKey, which stores the single selected row's text and closes
 * with OK; callers read it back through GetSelectedValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed class WindowSwitcherForm : Form
{
  private IList<string> items;
  private string currentValue;
  private string selectedValue;
  private IContainer components;
  private Panel searchPanel;
  private Panel spacerPanel;
  private TextBox searchTextBox;
  private DataGridView resultDataGrid;
  private DataGridViewTextBoxColumn valueColumn;
  private Panel searchInputPanel;
  private Button btnExport;

  public WindowSwitcherForm(IList<string> items, string currentValue)
  {
    this.items = items;
    this.currentValue = currentValue;
    this.InitializeComponent();
    SizeF sizeF;
    // Measures the longest item in the grid's font; on equal lengths the later item wins, and an
    // empty list measures the empty seed string.
    using (Graphics graphics = this.CreateGraphics())
      sizeF = graphics.MeasureString(this.items.Aggregate<string, string>("", (longest, value) => longest.Length > value.Length ? longest : value), this.resultDataGrid.DefaultCellStyle.Font);
    // Width follows the measured text plus padding, but Math.Min caps it.
    this.Width = Math.Min(Convert.ToInt32(sizeF.Width) + IntConstants.fm(35), IntConstants.fm(32));
    this.FillGrid(this.items);
  }

  public string GetSelectedValue()
  {
    return this.selectedValue;
  }

  private void SetSelectedValue(string value)
  {
    this.selectedValue = value;
  }

  private void FillGrid(IList<string> values)
  {
    DataGridViewCell dataGridViewCell = null;
    this.resultDataGrid.Rows.Clear();
    if (values.Count > 0)
    {
      foreach (string str in values)
      {
        dataGridViewCell = this.resultDataGrid.Rows[this.resultDataGrid.Rows.Add()].Cells[0];
        dataGridViewCell.Value = str;
        // Exact, case-sensitive match marks the caller's current value with a background colour.
        if (str == this.currentValue)
          dataGridViewCell.Style.BackColor = Color.FromArgb(IntConstants.fm(409), IntConstants.fm(409), IntConstants.fm(409));
      }
      // Clearing the current cell leaves no row selected, so HandleKey finds nothing until the
      // user moves; a lone match is preselected so Return takes it at once.
      this.resultDataGrid.CurrentCell = null;
      if (values.Count == 1)
        this.resultDataGrid.Rows[0].Selected = true;
    }
    // Height follows the row count plus fixed chrome, capped by Math.Min; with no rows only the
    // fixed part remains.
    this.Height = Math.Min(this.resultDataGrid.RowTemplate.Height * this.resultDataGrid.Rows.Count + IntConstants.fm(186), IntConstants.fm(32));
  }

  private void DragForm_MouseDown(object sender, MouseEventArgs e)
  {
    if (e.Button == MouseButtons.Left)
    {
      // Releasing capture and faking a caption click lets Windows drag the borderless form.
      NativeMethods.ReleaseCapture();
      NativeMethods.SendMessage(this.Handle, NativeMethods.WM_NCLBUTTONDOWN, NativeMethods.HTCAPTION, 0);
    }
  }

  private void searchTextBox_TextChanged(object sender, EventArgs e)
  {
    List<string> list = null;
    // Lower-casing both sides gives a case-insensitive substring match; an empty filter keeps
    // every item.
    string filter = (sender as TextBox).Text.ToLower();
    list = Enumerable.ToList<string>(Enumerable.Where<string>(this.items, item => item.ToLower().Contains(filter)));
    this.FillGrid(list);
  }

  private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
  {
    if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Add || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
    {
      string keys = "";
      if (e.KeyCode == Keys.Down)
        keys = "{DOWN}";
      else if (e.KeyCode == Keys.Up)
        keys = "{UP}";
      else if (e.KeyCode == Keys.Subtract)
        keys = "{SUBTRACT}";
      else if (e.KeyCode == Keys.Add)
        keys = "{ADD}";
      // The key is replayed only if the grid already had a current cell, so the first press just
      // focuses the grid; focus then returns to the box so typing keeps filtering.
      bool noCurrentCell = this.resultDataGrid.CurrentCell == null;
      this.resultDataGrid.Focus();
      if (!noCurrentCell)
        SendKeys.SendWait(keys);
      (sender as TextBox).Focus();
      // Marked handled so the text box does not also act on the key.
      e.Handled = true;
    }
    else
      this.HandleKey(e);
  }

  private void HandleKey(KeyEventArgs e)
  {
    // The value is taken only when exactly one row is selected; otherwise there is none, and Return
    // leaves the form open.
    if (this.resultDataGrid.SelectedRows.Count == 1)
      this.SetSelectedValue(this.resultDataGrid.SelectedRows[0].Cells[0].Value.ToString());
    else
      this.SetSelectedValue(null);
    // Closing needs a selected value; other keys only refresh selectedValue.
    if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Return) && this.selectedValue != null)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }
  }

  private void WindowSwitcherForm_Shown(object sender, EventArgs e)
  {
    this.resultDataGrid.CurrentCell = null;
    this.searchTextBox.Focus();
  }

  private void WindowSwitcherForm_KeyUp(object sender, KeyEventArgs e)
  {
    // KeyPreview lets Escape from any child control reach this handler.
    if (e.KeyCode != Keys.Escape)
      return;
    this.DialogResult = DialogResult.Cancel;
    this.Close();
  }

  private void btnExport_Click(object sender, EventArgs e)
  {
    // The button behaves like pressing Return.
    this.HandleKey(new KeyEventArgs(Keys.Return));
  }

  private void resultDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
  {
    this.HandleKey(new KeyEventArgs(Keys.Return));
  }

  private void resultDataGrid_KeyUp(object sender, KeyEventArgs e)
  {
    this.HandleKey(e);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.searchPanel = new Panel();
    this.resultDataGrid = new DataGridView();
    this.valueColumn = new DataGridViewTextBoxColumn();
    this.searchInputPanel = new Panel();
    this.searchTextBox = new TextBox();
    this.btnExport = new Button();
    this.spacerPanel = new Panel();
    this.searchPanel.SuspendLayout();
    ((ISupportInitialize) this.resultDataGrid).BeginInit();
    this.searchInputPanel.SuspendLayout();
    this.SuspendLayout();
    this.searchPanel.BorderStyle = BorderStyle.FixedSingle;
    this.searchPanel.Controls.AddRange(new Control[] { this.resultDataGrid, this.searchInputPanel, this.spacerPanel });
    this.searchPanel.Dock = DockStyle.Fill;
    this.searchPanel.Location = new Point(0, 0);
    this.searchPanel.Name = "searchPanel";
    this.searchPanel.Size = new Size(IntConstants.fm(583), IntConstants.fm(90));
    this.searchPanel.TabIndex = IntConstants.fm(122);
    this.resultDataGrid.AllowUserToAddRows = false;
    this.resultDataGrid.AllowUserToDeleteRows = false;
    this.resultDataGrid.AllowUserToResizeColumns = false;
    this.resultDataGrid.AllowUserToResizeRows = false;
    this.resultDataGrid.BackgroundColor = Color.White;
    this.resultDataGrid.BorderStyle = BorderStyle.None;
    this.resultDataGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
    this.resultDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.resultDataGrid.ColumnHeadersVisible = false;
    this.resultDataGrid.Columns.AddRange(new DataGridViewColumn[] { this.valueColumn });
    this.resultDataGrid.Dock = DockStyle.Fill;
    this.resultDataGrid.GridColor = Color.White;
    this.resultDataGrid.Location = new Point(0, IntConstants.fm(56));
    this.resultDataGrid.MultiSelect = false;
    this.resultDataGrid.Name = "resultDataGrid";
    this.resultDataGrid.ReadOnly = true;
    this.resultDataGrid.RowHeadersVisible = false;
    this.resultDataGrid.RowTemplate.Height = IntConstants.fm(22);
    this.resultDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
    this.resultDataGrid.Size = new Size(IntConstants.fm(475), IntConstants.fm(282));
    this.resultDataGrid.TabIndex = 1;
    this.resultDataGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.resultDataGrid_CellDoubleClick);
    this.resultDataGrid.KeyUp += new KeyEventHandler(this.resultDataGrid_KeyUp);
    this.valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
    this.valueColumn.HeaderText = "Value";
    this.valueColumn.Name = "Value";
    this.valueColumn.ReadOnly = true;
    this.searchInputPanel.Controls.Add(this.searchTextBox);
    this.searchInputPanel.Controls.Add(this.btnExport);
    this.searchInputPanel.Dock = DockStyle.Top;
    this.searchInputPanel.Location = new Point(0, 0);
    this.searchInputPanel.Name = "searchInputPanel";
    this.searchInputPanel.Size = new Size(IntConstants.fm(475), IntConstants.fm(56));
    this.searchInputPanel.TabIndex = IntConstants.fm(92);
    this.searchTextBox.BorderStyle = BorderStyle.FixedSingle;
    this.searchTextBox.Dock = DockStyle.Fill;
    this.searchTextBox.Location = new Point(0, 0);
    this.searchTextBox.Name = "searchTextBox";
    this.searchTextBox.Size = new Size(IntConstants.fm(449), IntConstants.fm(22));
    this.searchTextBox.TabIndex = 0;
    this.searchTextBox.TextChanged += new EventHandler(this.searchTextBox_TextChanged);
    this.searchTextBox.KeyDown += new KeyEventHandler(this.searchTextBox_KeyDown);
    this.searchTextBox.MouseDown += new MouseEventHandler(this.DragForm_MouseDown);
    this.btnExport.Dock = DockStyle.Right;
    this.btnExport.Location = new Point(IntConstants.fm(449), 0);
    this.btnExport.Name = "btnExport";
    this.btnExport.Size = new Size(IntConstants.fm(186), IntConstants.fm(56));
    this.btnExport.TabIndex = 2;
    this.btnExport.Text = "Export";
    this.btnExport.UseVisualStyleBackColor = true;
    this.btnExport.Click += new EventHandler(this.btnExport_Click);
    this.spacerPanel.BackColor = Color.FromArgb(0, IntConstants.fm(127), IntConstants.fm(128));
    this.spacerPanel.Dock = DockStyle.Bottom;
    this.spacerPanel.Location = new Point(0, IntConstants.fm(573));
    this.spacerPanel.Margin = new Padding(2);
    this.spacerPanel.Name = "spacer";
    this.spacerPanel.Size = new Size(IntConstants.fm(475), IntConstants.fm(25));
    this.spacerPanel.TabIndex = IntConstants.fm(122);
    this.spacerPanel.MouseDown += new MouseEventHandler(this.DragForm_MouseDown);
    this.AutoScaleDimensions = new SizeF(IntConstants.fo(7), IntConstants.fo(8));
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(IntConstants.fm(583), IntConstants.fm(90));
    this.Controls.Add(this.searchPanel);
    this.FormBorderStyle = FormBorderStyle.None;
    this.KeyPreview = true;
    this.Name = nameof(WindowSwitcherForm);
    this.StartPosition = FormStartPosition.Manual;
    this.Text = "Gridview Search";
    this.Shown += new EventHandler(this.WindowSwitcherForm_Shown);
    this.KeyUp += new KeyEventHandler(this.WindowSwitcherForm_KeyUp);
    this.MouseDown += new MouseEventHandler(this.DragForm_MouseDown);
    this.searchPanel.ResumeLayout(false);
    ((ISupportInitialize) this.resultDataGrid).EndInit();
    this.searchInputPanel.ResumeLayout(false);
    this.searchInputPanel.PerformLayout();
    this.ResumeLayout(false);
  }
}
