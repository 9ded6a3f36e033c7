// The SSMS stand-in (a WinForms program): SQL Server Management Studio's part as the add-in's host,
// and no more. It takes the command line as ssms.exe and devenv do:
//   ssms [file.sql | file.sqlplan] [-S server] [-d database] [-U user] [-P password] [-command Name]...
// loads the add-in, opens a query window on the connection, and runs each -command after load.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Ssms
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.ToString(), "SSMS stand-in");
            var app = new SsmsApp(args);
            app.MainWindow.Shown += (s, e) => app.MainWindow.BeginInvoke(new Action(app.RunStartCommands));
            Application.Run(app.MainWindow);
        }
    }

    public sealed class SsmsApp : IServiceProvider
    {
        private readonly List<string> startCommands = new List<string>();

        public SsmsApp(params string[] args)
        {
            string file = null;
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("-"))
                    file = args[i];
                else if (args[i].Equals("-command", StringComparison.OrdinalIgnoreCase))
                    startCommands.Add(args[++i]);
                else
                    options[args[i].Substring(1)] = args[++i];
            }
            if (options.ContainsKey("S"))
            {
                Connection = new UIConnectionInfo
                {
                    ServerName = options["S"],
                    DatabaseName = options.TryGetValue("d", out string database) ? database : null,
                    UserName = options.TryGetValue("U", out string user) ? user : null,
                    Password = options.TryGetValue("P", out string password) ? password : null,
                };
            }
            MainWindow = new MainWindow(this);
            Dte = new StandInDte(this);
            Shell = new StandInShell(this);
            // The handle is made at once, so that work of the add-in on other threads can hand its
            // UI part to the main window's thread before the window shows.
            IntPtr handle = MainWindow.Handle;
            MainWindow.LoadObjectExplorer(Connection);
            Addin = new Startup(this);
            if (file != null)
                Open(file);
            else
                RunCommand(StandInCommands.NewQuery);
        }

        public UIConnectionInfo Connection { get; }
        public MainWindow MainWindow { get; }
        public StandInDte Dte { get; }
        public MenuCommands Menu { get; } = new MenuCommands();
        public StandInShell Shell { get; }

        /// <summary>The add-in, as its start loaded it.</summary>
        public Startup Addin { get; }

        public object GetService(Type serviceType) =>
            serviceType == typeof(DTE) ? Dte
            : serviceType == typeof(IMenuCommandService) ? Menu
            : serviceType == typeof(ShellServices) ? (object)Shell
            : null;

        /// <summary>Opens a file: a showplan in a plan window, any other in a query window.</summary>
        public void Open(string file)
        {
            if (file.EndsWith(".sqlplan", StringComparison.OrdinalIgnoreCase))
                MainWindow.OpenPlan(file);
            else
                MainWindow.OpenQuery(Connection, Path.GetFileName(file), File.ReadAllText(file));
        }

        /// <summary>Runs one of the host's commands, or one of the add-in's by its name, or by its
        /// module's name and its name ("Module.Name") where two modules use one name.</summary>
        public void RunCommand(string name)
        {
            switch (name)
            {
                case StandInCommands.NewQuery:
                    Dte.Execute(((StandInCommands)Dte.Commands).Named(name), () => MainWindow.OpenQuery(Connection, null, ""));
                    break;
                case StandInCommands.Execute:
                    Dte.Execute(((StandInCommands)Dte.Commands).Named(name), () => MainWindow.ActiveQuery?.Execute());
                    break;
                case StandInCommands.Undo:
                    Dte.Execute(((StandInCommands)Dte.Commands).Named(name), () => MainWindow.ActiveQuery?.Buffer.Undo());
                    break;
                default:
                    DesignerVerb verb = Menu.Verbs.Cast<DesignerVerb>().FirstOrDefault(v => v.Text == name || v.Properties["Module"] + "." + v.Text == name)
                        ?? throw new ArgumentException("The add-in has no command " + name + ".");
                    verb.Invoke();
                    break;
            }
        }

        /// <summary>Runs the command line's commands; one that fails shows its error as the Add-in
        /// menu's commands do, and the next one runs.</summary>
        public void RunStartCommands()
        {
            foreach (string command in startCommands)
            {
                try
                {
                    RunCommand(command);
                }
                catch (Exception e)
                {
                    Application.OnThreadException(e);
                }
            }
        }
    }

    /// <summary>The host's menu of the add-in's commands, as verbs.</summary>
    public sealed class MenuCommands : IMenuCommandService
    {
        public DesignerVerbCollection Verbs { get; } = new DesignerVerbCollection();
        public void AddVerb(DesignerVerb verb) => Verbs.Add(verb);
        public void RemoveVerb(DesignerVerb verb) => Verbs.Remove(verb);
        public void AddCommand(MenuCommand command) => throw new NotSupportedException();
        public void RemoveCommand(MenuCommand command) => throw new NotSupportedException();
        public MenuCommand FindCommand(CommandID commandID) => throw new NotSupportedException();
        public bool GlobalInvoke(CommandID commandID) => throw new NotSupportedException();
        public void ShowContextMenu(CommandID menuID, int x, int y) => throw new NotSupportedException();
    }

    public sealed class StandInShell : ShellServices
    {
        private readonly SsmsApp app;

        public StandInShell(SsmsApp app) => this.app = app;

        public override IWin32Window MainWindow => app.MainWindow;
        public override Window OpenQueryWindow(UIConnectionInfo connection) => app.MainWindow.OpenQuery(connection, null, "").DteWindow;
        public override void ConnectObjectExplorer(UIConnectionInfo connection) => app.MainWindow.LoadObjectExplorer(connection);
        public override StatusStrip StatusBar => app.MainWindow.StatusBar;
        public override TreeView ObjectExplorer => app.MainWindow.ObjectExplorer;
        public override UIConnectionInfo SelectionConnectionInfo => ObjectExplorer.SelectedNode == null ? null : app.Connection;

        public override UIConnectionInfo GetConnection(Window window) => (window?.Object as QueryWindow)?.Connection;
        public override IVsTextView GetTextView(Window window) => (window?.Object as QueryWindow)?.TextView;
        public override Window GetWindow(IVsTextView textView) => (textView as QueryTextView)?.Query.DteWindow;
        public override Control GetEditorControl(Window window) => window?.Object as QueryWindow;
        public override IVsWindowFrame GetWindowFrame(Window window) => (window?.Object as QueryWindow)?.Frame;
        public override IList<GridControl> GetGrids(Window window) => (window?.Object as QueryWindow)?.Grids ?? new List<GridControl>();

        public override TextBoxBase GetMessages(Window window) => (window?.Object as QueryWindow)?.MessagesBox;
        public override string GetExecutionError(Window window) => (window?.Object as QueryWindow)?.LastError;
        public override UIConnectionGroupInfo GetConnectionGroup(Window window) => null;

        public void Opened(QueryWindow query) => RaiseTextViewCreated(query.TextView);

        public void Closed(QueryWindow query) => RaiseTextViewClosed(query.TextView);

        /// <summary>Tells the add-in of a new plan window; what fails in the add-in shows on the
        /// status bar, and the window stays.</summary>
        public void Opened(PlanWindow plan)
        {
            try
            {
                RaiseShowPlanOpened(plan, plan.ShowPlanXml);
            }
            catch (Exception e)
            {
                app.MainWindow.SetStatus("The add-in failed on " + plan.Text + ": " + e.Message);
            }
        }

        public override Control ActiveShowPlan => app.MainWindow.ActivePlan;

        public void RefreshDatabaseList(QueryWindow query) => RaiseDatabaseListRefresh(query.Connection?.DatabaseName);
    }
}
