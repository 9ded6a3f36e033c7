using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.ExcelExport;

/// <summary>
/// The exports to Excel: the result grids of the active query window, all cells or the selected
/// ones, a workbook per grid or a sheet per grid; the chosen columns of the Object Explorer's
/// table or the rows of a SQL statement, through the export options; and the CSV column map.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class ExcelExportPackage : Quadruple
{
    public override System.Configuration.ApplicationSettingsBase Settings => ExcelExportSettings.Default();

    private bool ExportAllCellsGridPerFile() => this.ExportGrids(true, true);

    private bool ExportAllCellsGridPerSheet() => this.ExportGrids(true, false);

    private bool ExportSelectedCellsGridPerFile() => this.ExportGrids(false, true);

    private bool ExportSelectedCellsGridPerSheet() => this.ExportGrids(false, false);

    private bool ExportTableColumns() => this.ExportWithOptions(true);

    private bool ExportQueryResults() => this.ExportWithOptions(false);

    private bool EditColumnMap()
    {
        IList<GridControl> grids = this.ActiveGrids();
        StorageViewBase storage = grids.Count == 0 ? null : (StorageViewBase)grids[0].GridStorage;
        IEnumerable<string> names = storage == null ? new string[0]
            : Enumerable.Range(0, storage.NumColumns()).Select(column => storage.GetColumnInfo(column).GetName());
        using (var form = new XmlExportForm(names))
            form.ShowDialog(this.Host.MainWindow);
        return true;
    }

    private bool ShowSettingsDialog()
    {
        using (var dialog = new SettingsDialog(this.Settings))
            dialog.ShowDialog(this.Host.MainWindow);
        return true;
    }

    /// <summary>The result grids of the active query window; none without one.</summary>
    private IList<GridControl> ActiveGrids()
    {
        this.Host.ResultsPane.Refresh();
        return this.Host.ResultsPane.Current?.Grids.GridControls ?? new List<GridControl>();
    }

    private bool ExportGrids(bool allCells, bool separateFiles)
    {
        IList<GridControl> grids = this.ActiveGrids();
        ExcelExportSettings settings = ExcelExportSettings.Default();
        if (grids.Count == 0)
            return true;
        if (settings.LastUsedFolder == "")
        {
            using (var dialog = new FolderBrowserDialog { Description = "Select the folder of the exported files.", ShowNewFolderButton = true })
            {
                if (dialog.ShowDialog(this.Host.MainWindow) != DialogResult.OK)
                    return true;
                settings.LastUsedFolder = dialog.SelectedPath;
                settings.Save();
            }
        }
        var exporter = new ExcelExporter(settings.LastUsedFolder, 1);
        this.Run(exporter, (message, separate) =>
        {
            if (allCells)
                exporter.ExportAllGrids(grids, separate);
            else
                exporter.ExportSelectedGrids(grids, separate);
        }, separateFiles);
        return true;
    }

    /// <summary>
    /// The export options: on OK the chosen columns of the table, or the statement's rows, at
    /// most Top of them, go to a workbook.
    /// </summary>
    private bool ExportWithOptions(bool columns)
    {
        using (var form = new ExportOptionsForm(columns))
        {
            if (form.ShowDialog(this.Host.MainWindow) != DialogResult.OK)
                return true;
            ExportItemSource item = ExportItemSource.Selected;
            string sql = columns
                ? "SELECT " + string.Join(", ", form.GetSelectedItems().Select(column => DbCommandExtensions.QuoteName(column.ToString()))) + " FROM " + DbCommandExtensions.QuoteName(item.GetSchema()) + "." + DbCommandExtensions.QuoteName(item.GetName())
                : form.BodyText;
            UIConnectionInfo connection = columns ? this.Host.Shell.SelectionConnectionInfo : this.Host.Ide.CurrentConnection;
            string fileName = (columns ? item.GetName() : "Query") + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            var exporter = new ExcelExporter(form.FolderPath, 1);
            this.Run(exporter, (message, option) =>
            {
                using (DbConnection db = UIConnectionInfoUtil.GetConnection(connection))
                using (DbCommand command = db.CreateCommand())
                {
                    db.Open();
                    command.CommandText = "SELECT * FROM (" + sql + ") AS export_rows FETCH FIRST (@rows) ROWS ONLY";
                    command.AddParameter("@rows", (long)form.TopRows);
                    using (IDataReader reader = command.ExecuteReader())
                        exporter.ExportReader(reader, fileName);
                }
            }, false);
        }
        return true;
    }

    /// <summary>
    /// Runs an export behind the please-wait window while ClosePleaseWait is set, else straight
    /// away, then opens the files it wrote when OpenExportedExcelFiles is set.
    /// </summary>
    private void Run(ExcelExporter exporter, PleaseWait.Work work, bool option)
    {
        const string message = "Exporting to Excel...";
        if (ExcelExportSettings.Default().ClosePleaseWait)
        {
            using (var wait = new PleaseWaitForm(work, message, option))
                wait.ShowDialog(this.Host.MainWindow);
        }
        else
        {
            work(message, option);
        }
        if (ExcelExportSettings.Default().OpenExportedExcelFiles)
            exporter.ExportedPaths.ForEach(path => Process.Start(path));
    }
}
