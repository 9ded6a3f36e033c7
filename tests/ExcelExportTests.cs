using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.ExcelExport;
using Xunit;

public class ExcelExportTests
{
    private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

    /// <summary>The text of each row's cells, sheet by sheet.</summary>
    private static List<List<string[]>> Read(string file)
    {
        using (Package package = Package.Open(file, FileMode.Open, FileAccess.Read))
        {
            return package.GetParts().Where(part => part.Uri.ToString().StartsWith("/xl/worksheets/")).OrderBy(part => part.Uri.ToString())
                .Select(part => XDocument.Load(part.GetStream()).Descendants(Main + "row")
                    .Select(row => row.Elements(Main + "c").Select(cell => cell.Value).ToArray()).ToList())
                .ToList();
        }
    }

    private static void KeyUp(Control control, Keys key) =>
        typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });

    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "excel-export-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void TheExportsWriteTheGridsTheSelectionAndTheStatementsRowsToWorkbooks()
    {
        ExcelExportSettings settings = ExcelExportSettings.Default();
        string folder = NewFolder();
        settings.LastUsedFolder = folder;
        settings.ClosePleaseWait = false;
        settings.OpenExportedExcelFiles = false;
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.Query.Editor.Text = "select 7 as n, 'a<&b'::text as t, date '2024-01-02' as d, null::int as z, '\\x0aff'::bytea as b; select 'second' as s";
                ssms.App.RunCommand("Query.Execute");

                ssms.App.RunCommand("ExportAllCellsGridPerFile");
                string[] files = Directory.GetFiles(folder).OrderBy(file => file).ToArray();
                Assert.Equal(2, files.Length);
                Assert.Equal(new[] { "n", "t", "d", "z", "b" }, Read(files[0])[0][0]);
                Assert.Equal(new[] { "7", "a<&b", "45293", "0X0A FF " }, Read(files[0])[0][1]);
                Assert.Equal(new[] { "second" }, Read(files[1])[0][1]);

                Array.ForEach(Directory.GetFiles(folder), File.Delete);
                ssms.App.RunCommand("ExportAllCellsGridPerSheet");
                List<List<string[]>> sheets = Read(Directory.GetFiles(folder).Single());
                Assert.Equal(2, sheets.Count);
                Assert.Equal("second", sheets[1][1][0]);

                Array.ForEach(Directory.GetFiles(folder), File.Delete);
                ssms.Query.Grids.ToList().ForEach(grid => grid.ClearSelection());
                ssms.Query.Grids[0][1, 0].Selected = true;
                ssms.App.RunCommand("ExportSelectedCellsGridPerFile");
                Assert.Equal(new[] { new[] { "t" }, new[] { "a<&b" } }, Read(Directory.GetFiles(folder).Single())[0]);

                Array.ForEach(Directory.GetFiles(folder), File.Delete);
                ssms.RunWithDialog("ExportQueryResults", form =>
                {
                    StandIn.All(form).Single(control => control.Name == "bo_sql15").Text = "select generate_series(1, 5) as n";
                    StandIn.All(form).Single(control => control.Name == "bo_router15").Text = "2";
                    ((Button)StandIn.All(form).Single(control => control.Name == "bo_export")).PerformClick();
                });
                Assert.Equal(new[] { "n", "1", "2" }, Read(Directory.GetFiles(folder).Single())[0].Select(row => row[0]));

                // Enter in the Top box exports at once; text that is no number counts as 1.
                Array.ForEach(Directory.GetFiles(folder), File.Delete);
                ssms.RunWithDialog("ExportQueryResults", form =>
                {
                    StandIn.All(form).Single(control => control.Name == "bo_sql15").Text = "select generate_series(1, 5) as n";
                    Control top = StandIn.All(form).Single(control => control.Name == "bo_router15");
                    top.Text = "x";
                    KeyUp(top, Keys.Return);
                });
                Assert.Equal(new[] { "n", "1" }, Read(Directory.GetFiles(folder).Single())[0].Select(row => row[0]));
            }
        }
        finally
        {
            settings.Reset();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void CellsAreWrittenAsTheirTypeAndTheSettingsSay()
    {
        ExcelExportSettings settings = ExcelExportSettings.Default();
        string folder = NewFolder();
        try
        {
            var table = new System.Data.DataTable();
            foreach (Type type in new[] { typeof(decimal), typeof(decimal), typeof(bool), typeof(DateTime), typeof(DateTime), typeof(DateTime), typeof(string), typeof(int), typeof(byte[]) })
                table.Columns.Add("c" + table.Columns.Count, type);
            table.Rows.Add(1.5m, 1234567890123456789012345678.5m, true, new DateTime(1899, 12, 31), new DateTime(1900, 1, 15), new DateTime(2024, 1, 2, 12, 0, 0),
                new string('x', 300) + "<", DBNull.Value, new byte[] { 1 });
            settings.ReplaceNullWithNullText = true;
            settings.ExportBinaryData = false;
            var exporter = new ExcelExporter(folder, 1);
            exporter.ExportReader(table.CreateDataReader(), "cells");

            using (Package package = Package.Open(exporter.ExportedPaths.Single(), FileMode.Open, FileAccess.Read))
            {
                XElement[] cells = XDocument.Load(package.GetPart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative)).GetStream())
                    .Descendants(Main + "row").ElementAt(1).Elements(Main + "c").ToArray();
                Assert.Equal(new[] { "A2", "B2", "C2", "D2", "E2", "F2", "G2", "H2" }, cells.Select(cell => (string)cell.Attribute("r")));
                Assert.Equal(new[] { "1.5", "1234567890123456789012345678.5", "1", "1899-12-31T00:00:00", "15", "45293.5", new string('x', 255), "NULL" },
                    cells.Select(cell => cell.Value));
                Assert.Equal(new[] { "n", "str", "b", "inlineStr", null, null, "inlineStr", "str" }, cells.Select(cell => (string)cell.Attribute("t")));
            }
        }
        finally
        {
            settings.Reset();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void AColumnWithoutANameAndControlCharactersGiveAValidTable()
    {
        ExcelExportSettings settings = ExcelExportSettings.Default();
        string folder = NewFolder();
        settings.CreateExcelTable = true;
        try
        {
            var table = new System.Data.DataTable();
            foreach (System.Data.DataColumn column in new[] { table.Columns.Add("id", typeof(int)), table.Columns.Add("t", typeof(string)) })
                column.ExtendedProperties["DataTypeName"] = column.ColumnName;
            table.Columns[1].Caption = "";
            table.Rows.Add(1, "a\0b\vc");
            var exporter = new ExcelExporter(folder, 1);
            exporter.ExportAllGrids(new[] { new Microsoft.SqlServer.Management.UI.Grid.GridControl(table) }, true);

            using (Package package = Package.Open(exporter.ExportedPaths.Single(), FileMode.Open, FileAccess.Read))
            {
                XDocument Part(string uri) => XDocument.Load(package.GetPart(new Uri(uri, UriKind.Relative)).GetStream());
                Assert.Equal(new[] { "id", "Column2", "1", "a_x0000_b_x000B_c" }, Part("/xl/worksheets/sheet1.xml").Descendants(Main + "c").Select(cell => cell.Value));
                Assert.Equal(new[] { "id", "Column2" }, Part("/xl/tables/table1.xml").Descendants(Main + "tableColumn").Select(column => (string)column.Attribute("name")));
            }
        }
        finally
        {
            settings.Reset();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void TheColumnMapOfTheResultsIsSavedInTheExportFolder()
    {
        ExcelExportSettings settings = ExcelExportSettings.Default();
        string folder = NewFolder();
        settings.LastUsedFolder = folder;
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.Query.Editor.Text = "select 1 as a, 2 as b";
                ssms.App.RunCommand("Query.Execute");
                ssms.RunWithDialog("EditColumnMap", form =>
                {
                    StandIn.All(form).Single(control => control.Name == "resultsLog").Text = "a;b";
                    ((Button)StandIn.All(form).Single(control => control.Name == "OkBtn")).PerformClick();
                });
                XElement map = XElement.Load(Path.Combine(folder, "ColumnMap.xml"));
                Assert.Equal("a;b", (string)map.Element("Separator"));

                // Enter confirms the map as OK does.
                File.Delete(Path.Combine(folder, "ColumnMap.xml"));
                ssms.RunWithDialog("EditColumnMap", form =>
                {
                    StandIn.All(form).Single(control => control.Name == "resultsLog").Text = "a;b";
                    KeyUp(form, Keys.Return);
                });
                map = XElement.Load(Path.Combine(folder, "ColumnMap.xml"));
                Assert.Equal(new[] { "a", "b" }, map.Element("Columns").Elements().Select(column => column.Name.LocalName));
                Assert.Equal(new[] { "a", "b" }, map.Element("Columns").Elements().Select(column => column.Value));

                // Without a separator the map is refused, and the box says so.
                string refused = null;
                ssms.RunWithDialog("EditColumnMap", form =>
                {
                    ((Button)StandIn.All(form).Single(control => control.Name == "OkBtn")).PerformClick();
                    refused = StandIn.All(form).Single(control => control.Name == "resultsLog").Text;
                });
                Assert.Equal("Separator required!", refused);
            }
        }
        finally
        {
            settings.Reset();
            Directory.Delete(folder, true);
        }
    }
}
