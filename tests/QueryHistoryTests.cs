using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.SqlHistory;
using Xunit;

public class QueryHistoryTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "history" + Guid.NewGuid().ToString("N"));
    private readonly ActionLoggerSettings settings = ActionLoggerSettings.Default();

    public QueryHistoryTests()
    {
        settings.FileSaveMainPath = folder;
        settings.DbSaveServer = StandIn.Connection.ServerName;
        settings.DbSaveDatabase = StandIn.Connection.DatabaseName;
        settings.DbSaveUser = StandIn.Connection.UserName;
        settings.DbSavePassword = StandIn.Connection.Password;
        StandIn.Sql("drop table if exists \"QueryHistory\"");
    }

    public void Dispose() => settings.Reset();

    private string DayFile => Path.Combine(folder, DateTime.Today.ToString("yyyyMMdd"), ActionLoggerIdentity + ".xml");

    private static string ActionLoggerIdentity => System.Security.Principal.WindowsIdentity.GetCurrent().Name;

    private List<Dictionary<string, string>> Records()
    {
        var records = new List<Dictionary<string, string>>();
        if (!File.Exists(DayFile))
            return records;
        using (XmlReader reader = XmlReader.Create(DayFile, new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment }))
        {
            reader.Read();
            while (!reader.EOF)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }
                var record = new Dictionary<string, string>();
                foreach (XmlNode field in new XmlDocument().ReadNode(reader).ChildNodes)
                    record[field.Name] = field.InnerText;
                records.Add(record);
            }
        }
        return records;
    }

    private static long HistoryRows()
    {
        using (DbConnection connection = UIConnectionInfoUtil.GetConnection(StandIn.Connection))
        using (DbCommand command = connection.CreateCommand())
        {
            connection.Open();
            command.CommandText = "select count(*) from information_schema.tables where table_name = 'QueryHistory'";
            if (Convert.ToInt64(command.ExecuteScalar()) == 0)
                return 0;
            command.CommandText = "select count(*) from \"QueryHistory\"";
            return Convert.ToInt64(command.ExecuteScalar());
        }
    }

    [Fact]
    public void ExecutedQueriesGoToTheFileTheTableAndTheWindow()
    {
        settings.FileSaveInterval = 1;
        settings.DbSaveEnabled = true;
        settings.DbSaveInterval = 1;
        using (var ssms = new StandIn())
        {
            foreach (string sql in new[] { "select 1", "select 2", "select * from missing_table" })
            {
                ssms.Query.Editor.Text = sql;
                ssms.App.RunCommand("Query.Execute");
            }
            StandIn.WaitFor(() => Records().Count == 3 && HistoryRows() == 3);

            List<Dictionary<string, string>> records = Records();
            Assert.Equal(new[] { "select 1", "select 2", "select * from missing_table" }, records.Select(record => record["QueryText"]));
            Assert.Equal(new[] { "", "" }, records.Take(2).Select(record => record["ErrorDescription"]));
            Assert.Contains("missing_table", records[2]["ErrorDescription"]);
            Assert.Equal(3, HistoryRows());

            var pane = (HistoryPane)((Control)ssms.App.Dte.Windows.Item("Query History").Object).Controls[0];
            Assert.Equal(3, pane.Entries.Count());

            ssms.App.RunCommand("ShowHistoryViewer");
            Form viewer = Application.OpenForms.Cast<Form>().Single(form => form is HistoryViewerForm);
            viewer.Controls.OfType<TextBox>().Single().Text = "missing_table";
            viewer.Controls.OfType<Button>().Single(button => button.Text == "Search").PerformClick();
            var found = viewer.Controls.OfType<DataGridView>().Single();
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal("select * from missing_table", found.Rows[0].Cells["Operation"].Value);
            viewer.Close();
        }
    }

    [Fact]
    public void TheFileHasTheExecutionTimeWithoutTheWindowHistory()
    {
        settings.FileSaveInterval = 0;
        settings.CurrentWindowHistoryEnabled = false;
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.Query.Editor.Text = "select 1";
                ssms.App.RunCommand("Query.Execute");
                StandIn.WaitFor(() => Records().Count == 1);
                Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd"), Records()[0]["Executing"]);
            }
        }
        finally
        {
            settings.CurrentWindowHistoryEnabled = true;
        }
        Assert.Equal("it&apos;s", QueryHistoryLogger.EscapeBrackets("it's"));
    }

    [Fact]
    public void TheWriterWritesAtOnceOnTheTimerOrNotAtAll()
    {
        settings.FileSaveInterval = 0;
        var writer = new ActionLogWriter();
        writer.EnqueueEntry(new ActionLogEntry { ActionLoggerIdentity = ActionLoggerIdentity, ActionQuery = "select 1", ServerName = "s" });
        Assert.Single(Records());

        settings.FileSaveInterval = 60;
        writer.EnqueueEntry(new ActionLogEntry { ActionLoggerIdentity = ActionLoggerIdentity, ActionQuery = "select 2", ServerName = "s" });
        Assert.Single(Records());
        writer.StopAndFlush();
        Assert.Equal(2, Records().Count);

        settings.FileSaveEnabled = false;
        writer.EnqueueEntry(new ActionLogEntry { ActionLoggerIdentity = ActionLoggerIdentity, ActionQuery = "select 3", ServerName = "s" });
        writer.StopAndFlush();
        Assert.Equal(2, Records().Count);
    }

    [Fact]
    public void TheFlusherWritesOnItsTimerAndOnHalt()
    {
        settings.DbSaveEnabled = true;
        settings.DbSaveInterval = 600;
        var flusher = new ActionLogFlusher();
        flusher.Enqueue(new ActionLogEntry { ActionQuery = "select 1" });
        Assert.Equal(0, HistoryRows());
        flusher.Halt();
        Assert.Equal(1, HistoryRows());

        settings.DbSaveEnabled = false;
        flusher.Enqueue(new ActionLogEntry { ActionQuery = "select 2" });
        Assert.Equal(1, HistoryRows());
    }
}
