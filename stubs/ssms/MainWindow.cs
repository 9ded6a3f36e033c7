// The SSMS stand-in's main window: a menu with the add-in's commands, the Object Explorer tree of
// the connected database, the query windows and a status bar.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.PlatformUI.Shell;
using View = Microsoft.VisualStudio.PlatformUI.Shell.View;

namespace Ssms
{
    public sealed class MainWindow : Form
    {
        private readonly SsmsApp app;
        private readonly TabControl queries = new TabControl { Dock = DockStyle.Fill };
        private readonly ToolStripStatusLabel status = new ToolStripStatusLabel();
        private readonly TabControl tools = new TabControl { Dock = DockStyle.Bottom, Height = 180, Visible = false };
        private int queryCount;

        public MainWindow(SsmsApp app)
        {
            this.app = app;
            Text = "SQL Server Management Studio (stand-in)";
            Width = 1000;
            Height = 700;
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(ObjectExplorer);
            split.Panel2.Controls.Add(queries);
            split.Panel2.Controls.Add(tools);
            Controls.Add(split);
            Load += (s, e) => split.SplitterDistance = 250;
            StatusBar.Items.Add(status);
            Controls.Add(StatusBar);
            var menu = new MenuStrip();
            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add(new ToolStripMenuItem("&New Query", null, (s, e) => app.RunCommand(StandInCommands.NewQuery), Keys.Control | Keys.N));
            file.DropDownItems.Add(new ToolStripMenuItem("&Open...", null, (s, e) => OpenFile(), Keys.Control | Keys.O));
            file.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, (s, e) => Close()));
            var edit = new ToolStripMenuItem("&Edit");
            edit.DropDownItems.Add(new ToolStripMenuItem("&Undo", null, (s, e) => app.RunCommand(StandInCommands.Undo), Keys.Control | Keys.Z));
            var query = new ToolStripMenuItem("&Query");
            query.DropDownItems.Add(new ToolStripMenuItem("&Execute", null, (s, e) => app.RunCommand(StandInCommands.Execute), Keys.F5));
            var addin = new ToolStripMenuItem("&Add-in");
            addin.DropDownOpening += (s, e) =>
            {
                addin.DropDownItems.Clear();
                foreach (var module in app.Menu.Verbs.Cast<DesignerVerb>().Where(verb => verb.Visible).GroupBy(verb => (string)verb.Properties["Module"]))
                {
                    var moduleItem = (ToolStripMenuItem)addin.DropDownItems.Add(module.Key);
                    foreach (DesignerVerb verb in module)
                        moduleItem.DropDownItems.Add(new ToolStripMenuItem(verb.Text, null, (s2, e2) => verb.Invoke()) { Enabled = verb.Enabled });
                }
            };
            addin.DropDownItems.Add("(none)");
            menu.Items.AddRange(new ToolStripItem[] { file, edit, query, addin });
            MainMenuStrip = menu;
            Controls.Add(menu);
            FormClosing += (s, e) => app.Dte.StandInEvents.StandInDteEvents.RaiseBeginShutdown();
            ViewManager.Instance = new ViewManager();
            queries.SelectedIndexChanged += (s, e) => Activated();
            ObjectExplorer.NodeMouseClick += (s, e) => ObjectExplorer.SelectedNode = e.Node;
            Documents.Changed += (s, e) => ShowDocuments();
        }

        /// <summary>The window manager's group of the query windows' tabs.</summary>
        public ViewGroup Documents { get; } = new ViewGroup();

        public TreeView ObjectExplorer { get; } = new TreeView { Dock = DockStyle.Fill };

        public StatusStrip StatusBar { get; } = new StatusStrip();

        public IEnumerable<QueryWindow> Queries => queries.TabPages.OfType<QueryWindow>();

        public QueryWindow ActiveQuery => queries.SelectedTab as QueryWindow;

        public QueryWindow OpenQuery(UIConnectionInfo connection, string fileName, string text)
        {
            var query = new QueryWindow(app, connection, fileName ?? "SQLQuery" + ++queryCount + ".sql", text);
            query.View.Parent = Documents;
            Documents.Children.Add(query.View);
            queries.TabPages.Add(query);
            Activate(query);
            app.Shell.Opened(query);
            return query;
        }

        /// <summary>Opens a showplan file in a plan window.</summary>
        public PlanWindow OpenPlan(string fileName)
        {
            var plan = new PlanWindow(fileName, System.IO.File.ReadAllText(fileName));
            queries.TabPages.Add(plan);
            queries.SelectedTab = plan;
            app.Shell.Opened(plan);
            return plan;
        }

        public PlanWindow ActivePlan => queries.SelectedTab as PlanWindow;

        public void Activate(QueryWindow query)
        {
            if (queries.SelectedTab == query)
                Activated();
            else
                queries.SelectedTab = query;
        }

        /// <summary>Makes the active query window the window manager's and refreshes the database
        /// list for it, as SSMS does when a query window is activated.</summary>
        private void Activated()
        {
            ViewManager.Instance.ActiveView = ActiveQuery?.View;
            if (ActiveQuery != null)
            {
                Documents.SelectedElement = ActiveQuery.View;
                app.Shell.RefreshDatabaseList(ActiveQuery);
            }
        }

        public void CloseQuery(QueryWindow query)
        {
            Documents.Children.Remove(query.View);
            queries.TabPages.Remove(query);
            app.Shell.Closed(query);
        }

        /// <summary>Shows the tabs in the group's order, with its selected tab.</summary>
        private void ShowDocuments()
        {
            List<QueryWindow> order = Documents.Children.OfType<View>().Select(view => (QueryWindow)view.Content).ToList();
            if (!order.SequenceEqual(Queries))
            {
                queries.TabPages.Clear();
                List<PlanWindow> plans = queries.TabPages.OfType<PlanWindow>().ToList();
                queries.TabPages.Clear();
                queries.TabPages.AddRange(order.Concat<TabPage>(plans).ToArray());
            }
            if ((Documents.SelectedElement as View)?.Content is QueryWindow selected && selected != ActiveQuery)
                Activate(selected);
        }

        public void SetStatus(string text) => status.Text = text;

        /// <summary>A tool pane, hidden until it is shown, that holds a control.</summary>
        public Control AddTool(string caption, Control control)
        {
            var page = new TabPage(caption);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            return page;
        }

        public bool IsToolVisible(Control pane) => pane == ObjectExplorer ? pane.Visible : tools.Visible && tools.TabPages.Contains((TabPage)pane);

        public void ShowTool(Control pane, bool visible)
        {
            if (pane == ObjectExplorer)
                pane.Visible = visible;
            else if (visible && !tools.TabPages.Contains((TabPage)pane))
                tools.TabPages.Add((TabPage)pane);
            else if (!visible)
                tools.TabPages.Remove((TabPage)pane);
            tools.Visible = tools.TabPages.Count > 0;
        }

        /// <summary>Shows a tool pane and brings it to the front.</summary>
        public void ActivateTool(Control pane)
        {
            ShowTool(pane, true);
            if (pane != ObjectExplorer)
                tools.SelectedTab = (TabPage)pane;
            pane.Focus();
        }

        /// <summary>Lists the tables of the connection's database, with their columns.</summary>
        public void LoadObjectExplorer(UIConnectionInfo connection)
        {
            ObjectExplorer.Nodes.Clear();
            if (connection == null)
                return;
            string serverPath = "Server[@Name='" + connection.ServerName + "']";
            string databasePath = serverPath + "/Database[@Name='" + connection.DatabaseName + "']";
            var server = new HierarchyTreeNode(connection.ServerName + " (" + connection.UserName + ")", connection.ServerName, null, serverPath);
            var database = new HierarchyTreeNode(connection.DatabaseName, connection.DatabaseName, null, databasePath);
            var tables = new HierarchyTreeNode("Tables", "Tables", null, databasePath);
            ObjectExplorer.Nodes.Add(server);
            server.Nodes.Add(database);
            database.Nodes.Add(tables);
            using (DbConnection db = UIConnectionInfoUtil.GetConnection(connection))
            using (DbCommand command = db.CreateCommand())
            {
                db.Open();
                command.CommandText = "select table_schema, table_name, column_name, data_type from information_schema.columns"
                    + " where table_schema not in ('pg_catalog', 'information_schema') order by table_schema, table_name, ordinal_position";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string key = reader.GetString(0) + "." + reader.GetString(1);
                        string tablePath = databasePath + "/Table[@Name='" + reader.GetString(1) + "' and @Schema='" + reader.GetString(0) + "']";
                        TreeNode table = tables.Nodes[key];
                        if (table == null)
                        {
                            table = new HierarchyTreeNode(key, reader.GetString(1), reader.GetString(0), tablePath) { Name = key };
                            tables.Nodes.Add(table);
                        }
                        table.Nodes.Add(new HierarchyTreeNode(reader.GetString(2) + " (" + reader.GetString(3) + ")", reader.GetString(2), null,
                            tablePath + "/Column[@Name='" + reader.GetString(2) + "']"));
                    }
                }
            }
            server.Expand();
        }

        private void OpenFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "SQL files (*.sql)|*.sql|Execution plans (*.sqlplan)|*.sqlplan|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    app.Open(dialog.FileName);
            }
        }
    }
}
