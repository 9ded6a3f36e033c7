using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// Searches the history files of the days between two dates for the queries that match a regular
/// expression.
/// </summary>
internal sealed class HistoryViewerForm : Form
{
    private readonly DateTimePicker from = new DateTimePicker { Dock = DockStyle.Top };
    private readonly DateTimePicker to = new DateTimePicker { Dock = DockStyle.Top };
    private readonly TextBox pattern = new TextBox { Dock = DockStyle.Top };
    private readonly DataGridView results = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

    public HistoryViewerForm(Host host, Action<string> saveTab)
    {
        Text = "Query history";
        Width = 800;
        Height = 500;
        var search = new Button { Text = "Search", Dock = DockStyle.Top };
        search.Click += (sender, e) => Search();
        Controls.Add(results);
        Controls.Add(new ContentView { Save = saveTab, Dock = DockStyle.Bottom, Height = 70 });
        Controls.Add(search);
        Controls.Add(pattern);
        Controls.Add(to);
        Controls.Add(from);
    }

    /// <summary>Lists the matching queries of the history files from the first day to the last.</summary>
    private void Search()
    {
        var scanner = new FileScanner();
        var filter = new Regex(pattern.Text, RegexOptions.IgnoreCase);
        var worker = new Triple();
        string folder = System.IO.Path.GetFullPath(ActionLoggerSettings.Default().FileSaveMainPath);
        var files = scanner.FindFilesWithMatch(scanner.FindFilesBetween(from.Value.Date, to.Value.Date, folder, "*.xml"), filter, worker);
        results.DataSource = scanner.BuildReport(files, filter, 0, int.MaxValue, worker);
    }
}
