// A query window of the SSMS stand-in: an editor over its connection, and a results pane of grids
// that running the editor's query fills.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.Platform.WindowManagement;
using View = Microsoft.VisualStudio.PlatformUI.Shell.View;

namespace Ssms
{
    public sealed class QueryWindow : TabPage
    {
        private readonly FlowLayoutPanel results = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false,
        };

        // A rich text box, as Mono's plain one shows its own menu in place of a ContextMenuStrip.
        private readonly RichTextBox messages = new RichTextBox { ReadOnly = true, Dock = DockStyle.Bottom, Height = 60 };

        public QueryWindow(SsmsApp app, UIConnectionInfo connection, string fileName, string text)
        {
            App = app;
            Connection = connection;
            FileName = fileName;
            Editor = new TextBox
            {
                Multiline = true, AcceptsTab = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both,
                WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10),
            };
            Buffer = new TextBuffer(Editor);
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(Editor);
            split.Panel2.Controls.Add(results);
            split.Panel2.Controls.Add(messages);
            Controls.Add(split);
            DteWindow = new StandInWindow(this);
            DteDocument = new StandInDocument(this);
            DteTextDocument = new QueryTextDocument(this);
            TextView = new QueryTextView(this);
            var title = new WindowFrameTitle();
            View = new View { Title = title, Content = this };
            Frame = new WindowFrame(View);
            title.Changed += (sender, e) => Text = title.Title;
            Caption = fileName + (connection == null ? " - not connected"
                : " - " + connection.ServerName + "." + connection.DatabaseName + " (" + connection.UserName + ")");
            Buffer.Replace(0, 0, text ?? "");
        }

        public SsmsApp App { get; }
        public UIConnectionInfo Connection { get; }
        public string FileName { get; }
        public TextBox Editor { get; }
        public TextBuffer Buffer { get; }
        public StandInWindow DteWindow { get; }
        public StandInDocument DteDocument { get; }
        public QueryTextDocument DteTextDocument { get; }
        public QueryTextView TextView { get; }

        /// <summary>The window manager's tab and frame of this window.</summary>
        public View View { get; }
        public WindowFrame Frame { get; }

        public string Caption
        {
            get => ((WindowFrameTitle)View.Title).Title;
            set => ((WindowFrameTitle)View.Title).Title = value;
        }

        /// <summary>The grids of the last run, one a result set.</summary>
        public IList<GridControl> Grids => results.Controls.OfType<GridControl>().ToList();

        /// <summary>The error of the last run, or null when it ran.</summary>
        public string LastError { get; private set; }

        /// <summary>The text that the last run reported.</summary>
        public string Messages => messages.Text;

        public RichTextBox MessagesBox => messages;

        /// <summary>Runs the selection, or the whole text, batch by batch ("GO" lines part them),
        /// and shows each result set in a grid.</summary>
        public void Execute()
        {
            foreach (Control grid in results.Controls.Cast<Control>().ToList())
                grid.Dispose();
            LastError = null;
            var report = new List<string>();
            string sql = Buffer.SelectionLength > 0 ? Buffer.Text.Substring(Buffer.SelectionStart, Buffer.SelectionLength) : Buffer.Text;
            try
            {
                using (DbConnection connection = UIConnectionInfoUtil.GetConnection(Connection))
                {
                    connection.Open();
                    foreach (string batch in Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(b => b.Trim() != ""))
                        RunBatch(connection, batch, report);
                }
            }
            catch (DbException ex)
            {
                LastError = ex.Message;
                report.Add(ex.Message);
            }
            messages.Text = string.Join(Environment.NewLine, report);
            App.MainWindow.SetStatus(Caption + ": " + (report.LastOrDefault() ?? ""));
        }

        private void RunBatch(DbConnection connection, string batch, List<string> report)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = batch;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0)
                        {
                            report.Add("(" + reader.RecordsAffected + " rows affected)");
                            continue;
                        }
                        var table = new DataTable();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            DataColumn column = table.Columns.Add(table.Columns.Contains(reader.GetName(i)) ? reader.GetName(i) + i : reader.GetName(i), reader.GetFieldType(i));
                            column.Caption = reader.GetName(i);
                            column.ExtendedProperties["DataTypeName"] = reader.GetDataTypeName(i);
                        }
                        while (reader.Read())
                        {
                            var values = new object[reader.FieldCount];
                            reader.GetValues(values);
                            table.Rows.Add(values);
                        }
                        results.Controls.Add(new GridControl(table) { Width = Math.Max(results.Width - 25, 300), Height = 150 });
                        report.Add("(" + table.Rows.Count + " rows)");
                    }
                    while (reader.NextResult());
                }
            }
        }
    }
}
