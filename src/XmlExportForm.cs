/*
 * Builds an XML column map from the grid rows and the two separator boxes and writes it to
 * ColumnMap.xml in the last-used export folder. Clicking either label brings the separator panel
 * or the grid to the front. OK or Return runs ValidateInput, then BuildColumnMapXml, which calls
 * WriteColumns, then SaveColumnMap. The form closes only when the save succeeds. The separator
 * box's DarkRed back color carries the error state between ValidateInput and
 * SeparatorTextBoxEntered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

internal sealed partial class XmlExportForm : Form {
    /// <summary>
    /// The column map of the given columns, each used and corresponding to itself ("0" in Use
    /// is what WriteColumns writes a corresponding name for).
    /// </summary>
    public XmlExportForm(IEnumerable<string> columnNames) {
        InitializeComponent();
        foreach (string name in columnNames) {
            // The check box column maps "0" to unchecked, so each new row starts unchecked and
            // carries the name in both text columns.
            ColumnMapGrid.Rows.Add("0", name, name);
        }
    }

    /// <summary>
    /// Saves the map as ColumnMap.xml in the export folder; without a folder nothing is saved.
    /// </summary>
    private bool SaveColumnMap(string columnMap) {
        string folder = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Default().LastUsedFolder;
        // Only an empty folder string stops the save; the form stays open because
        // OkayButtonOnClick closes only on true.
        if (folder == "") {
            MessageBox.Show(this, "Choose the export folder first.", Text);
            return false;
        }
        System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "ColumnMap.xml"), columnMap);
        return true;
    }

    /// <summary>
    /// Shows the two-column text in place of the grid.
    /// </summary>
    private void TwoColumnsLabelClicked(object sender, EventArgs e) {
        // The panel and the grid share one location and size, so whichever is brought to front
        // hides the other.
        separatorPanel.BringToFront();
    }

    private void ColumnMapLabelClicked(object sender, EventArgs e) {
        ColumnMapGrid.BringToFront();
    }

    private string BuildColumnMapXml() {
        var settings = new XmlWriterSettings();
        settings.OmitXmlDeclaration = true;
        var outputString = new StringBuilder();
        // The StringBuilder is read only after the using block disposes the writer, which flushes
        // everything written into it.
        using (XmlWriter writer = XmlWriter.Create(outputString, settings))
        {
            writer.WriteStartElement("ColumnMap");
            writer.WriteElementString("CreationTime", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
            writer.WriteElementString("Created", Assembly.GetExecutingAssembly().FullName);
            writer.WriteElementString("Separator", separatorTextBox.Text);
            writer.WriteElementString("FileSeparator", FileSeparatorTextBox.Text);
            this.WriteColumns(writer);
            writer.WriteEndElement();
        }
        return outputString.ToString();
    }

    private void WriteColumns(System.Xml.XmlWriter writer) {
        writer.WriteStartElement("Columns");
        foreach (DataGridViewRow row in ColumnMapGrid.Rows) {
            var columnName = row.Cells[1].Value.ToString().Replace(" ", "");// Valid Xml element names can't have spaces
            var columnValue = "";
            // Example: the row ("0", "Order Date", "Order Date") writes an OrderDate element with
            // text "Order Date"; the same row with "1" writes OrderDate with empty text.
            if (row.Cells[0].Value.ToString() == "0") {
                columnValue = row.Cells[2].Value.ToString();
            }
            writer.WriteElementString(columnName, columnValue);
        }
        writer.WriteEndElement();
    }

    private bool ValidateInput() {
        var isValid = false;
        // The error message is itself non-empty text, so the DarkRed back color marks it as not a
        // real separator. Whitespace-only input fails through Trim.
        if (separatorTextBox.Text.Trim() != "" && separatorTextBox.BackColor != Color.DarkRed) {
            isValid = true;
        } else {
            separatorTextBox.ForeColor = Color.White;
            separatorTextBox.BackColor = Color.DarkRed;
            separatorTextBox.Text = "Separator required!";
        }
        return isValid;
    }

    private void OkayButtonOnClick(object sender, EventArgs e) {
        if (!this.ValidateInput()) {
            return;
        }
        var columnMap = BuildColumnMapXml();
        if (SaveColumnMap(columnMap)) {
            Close();
        }
    }

    private void SeparatorTextBoxEntered(object sender, EventArgs e) {
        RichTextBox log = sender as RichTextBox;
        if (log.BackColor == Color.DarkRed) {
            log.BackColor = Color.White;
            log.ForeColor = Color.Black;
            log.Text = "";
        }
    }

    private void FormShown(object sender, EventArgs e) {
        separatorTextBox.Focus();
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so the form gets this event even while a child
    /// control has focus.
    /// </summary>
    private void ColumnMapFormKeyUp(object sender, KeyEventArgs e) {
        // Return confirms as the OK button does, with its validation and saving.
        if (e.KeyCode == Keys.Return) {
            OkayButtonOnClick(sender, e);
        }
    }
}
