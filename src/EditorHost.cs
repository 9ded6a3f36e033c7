/*
 * Connects an editor extension to the query windows of the host shell through events that the
 * constructor subscribes. When the database list starts refreshing, the handlers record the server
 * and database of the Object Explorer selection and copy the dock state into the overridden flag.
 * After the refresh, they write the time to the status bar and rename tabs. Before a query runs,
 * the selection or the whole text is parsed and checked for unsafe statements, and the user can
 * cancel the run. After it runs, the result grids and the messages box get context menus.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Platform.WindowManagement;
using SSMSToolsPackFeatures.EdPlus;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// Only the members shown use the Commander base; Host, which every handler below reads from,
/// comes from there.
/// </summary>
[ComVisible(false)]
public class EditorHost: Commander
{
    /// <summary>
    /// ID of the status bar item (current time) which will be used to update
    /// </summary>
    private string statusBarCurrentTimeItemId = "CurrentTime";

    private CommandFilter commandFilter;
    private FindInObjectExplorerGate findInObjectExplorerGate;
    private DockStateReader dockStateReader;
    private StatusBarUpdater statusBarUpdater;
    private TabManager tabManager;
    private TabNameHandler tabNameHandler;

    private ConnectionTarget connectionTarget;
    /// <summary>
    /// The CommandEvents object is kept in a field because EnvDTE stops raising events once that
    /// object is no longer referenced.
    /// </summary>
    private CommandEvents executeEvents;

    public EditorHost()
    {
        commandFilter = new CommandFilter(Host);
        findInObjectExplorerGate = new FindInObjectExplorerGate();
        dockStateReader = new DockStateReader(Host);
        tabManager = new TabManager();
        // Both handlers run on the same event in subscription order, so the dock-state handler
        // sets the overridden flag last.
        Host.Shell.DatabaseListRefreshing += SwitchCurrentDbByObjectExplorer;
        Host.Shell.DatabaseListRefreshing += UpdateOverriddenFromDockState;
        Host.Shell.DatabaseListRefreshed += RefreshStatusAndTabs;
        // The command is found by its name, and its Guid and ID select which events object is
        // returned.
        Command execute = Host.DTE.Commands.Item("Query.Execute");
        executeEvents = Host.DTE.Events.get_CommandEvents(execute.Guid, execute.ID);
        // BeforeExecute lets the handler set cancelDefault, which stops the query from running.
        executeEvents.BeforeExecute += WarnOfUnsafeStatements;
        // After each run, every grid of the active window gets a newly created menu.
        executeEvents.AfterExecute += (guid, id, customIn, customOut) =>
        {
            foreach (GridControl grid in Host.Shell.GetGrids(Host.DTE.ActiveWindow))
                grid.ContextMenuStrip = new CellContextMenu();
            TextBoxBase messages = Host.Shell.GetMessages(Host.DTE.ActiveWindow);
            // GetMessages can return null; in that case only the grids get a menu.
            if (messages != null)
                messages.ContextMenuStrip = new CellContextMenu();
        };
    }

    /// <summary>
    /// These wrappers pass on the bool result that the tab manager returns.
    /// </summary>
    private bool ShowWindowSwitcher() => tabManager.ShowWindowSwitcher();

    private bool ReorderTabs() => tabManager.ReorderTabs();

    private bool RenameActiveTab() => tabManager.RenameActiveTab();

    private bool RenameAllTabs() => tabManager.ProcessAllWindows();

    private bool RenameActiveTabAutomatically() => tabManager.ProcessActiveWindow();

    /// <summary>
    /// Both find commands only ask the gate whether the action can be done, either from the active
    /// window or from Object Explorer.
    /// </summary>
    private bool FindInObjectExplorer() => findInObjectExplorerGate.CanFindInActiveWindow();

    private bool FindInObjectExplorerFromLastEditor() => findInObjectExplorerGate.CanFindInObjectExplorer();

    /// <summary>
    /// Parses the text between two points: the fragment, or the first parse error, with the table
    /// variables that the script declares. Line and column are the caret's, one-based.
    /// </summary>
    internal static ParseSession ParseRange(EditPoint start, EditPoint end, int line, int column)
    {
        var session = new ParseSession();
        // The parser is created with quoted identifiers on and reads only the text between the two
        // edit points.
        TSqlFragment fragment = new TSql160Parser(true).Parse(new StringReader(start.GetText(end)), out IList<ParseError> errors);
        // Only the first error is kept; no fragment is set then and no table variables are
        // collected.
        if (errors.Count > 0)
        {
            session.SetParseError(errors[0]);
            return session;
        }
        session.SetFragment(fragment);
        var variables = new TableVariableCollector(line - 1, column - 1);
        fragment.Accept(variables);
        session.GetTableVariables().AddRange(variables.GetTableVariables());
        return session;
    }

    /// <summary>The editor of a window.</summary>
    internal static IVsTextView GetTextView(Window window) => Host.Current.Helper.GetTextView(window);

    /// <summary>
    /// Before a query runs, lists the statements of the selection, or of the whole text, that the
    /// settings warn of; the run stops unless the user goes on.
    /// </summary>
    private void WarnOfUnsafeStatements(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
    {
        TextDocument document = Host.GetTextDocument(Host.DTE.ActiveWindow);
        if (!EdPlusSettings.Instance.Enabled || document == null)
            return;
        TextSelection selection = document.Selection;
        // An empty selection checks the whole document; otherwise the range runs from the top to
        // the bottom of the selection, whichever way it was made.
        EditPoint start = (selection.IsEmpty ? document.StartPoint : selection.TopPoint).CreateEditPoint();
        EditPoint end = (selection.IsEmpty ? document.EndPoint : selection.BottomPoint).CreateEditPoint();
        TSqlFragment script = new TSql160Parser(true).Parse(new StringReader(start.GetText(end)), out IList<ParseError> errors);
        // A script with parse errors runs without any warning.
        if (errors.Count > 0)
            return;
        var checker = new UnsafeStatementChecker(start.Line - 1, 0);
        script.Accept(checker);
        List<ExecutionTrackedRecord> warnings = checker.CollectWarnings();
        if (warnings.Count == 0)
            return;
        // Each warning becomes one line, "Name Description: Label", followed by a blank line and
        // the question.
        string message = string.Join(Environment.NewLine, warnings.Select(warning => warning.Name + " " + warning.Description + ": " + warning.Label))
            + Environment.NewLine + Environment.NewLine + "Run the query?";
        // Any result other than Yes sets cancelDefault, and the query does not run.
        cancelDefault = MessageBox.Show(Host.MainWindow, message, "Unsafe statements", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes;
    }

    /// <summary>
    /// Settings storage
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return EdPlusSettings.Instance; }
    }

    static EditorHost()
    {
        // The static constructor runs before any instance is made, so the Application context is
        // set before the constructor's handlers read any setting.
        EdPlusSettings.Instance.Context["Application"] = "SSMSToolsPack";
    }

    private bool IsSupportedTextView(IVsTextView textView)
    {
        return Host.TextViews.IsSupported(textView);
    }

    private bool IsConnectedTextView(IVsTextView textView)
    {
        return Host.TextViews.IsConnected(textView);
    }

    /// <summary>
    /// Remembers the server and database of the current Object Explorer selection.
    /// </summary>
    private void SwitchCurrentDbByObjectExplorer(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo, ref bool overridden)
    {
        // When switching is off, connectionTarget keeps its previous value because it is not
        // cleared.
        if(!EdPlusSettings.Instance.Enabled || !EdPlusSettings.Instance.SwitchDbAutomatically) {
            return;
        }

        // The target is cleared first so that a selection without a database leaves no earlier
        // target behind.
        connectionTarget = null;

        UIConnectionInfo uiConnectionInfo = Host.Shell.SelectionConnectionInfo;
        if(uiConnectionInfo != null) {
            string currentDbName = UIConnectionInfoUtil.GetDatabaseName(uiConnectionInfo);
            // Only a non-empty database name creates a target.
            if(!String.IsNullOrEmpty(currentDbName)) {
                connectionTarget = new ConnectionTarget {
                    ServerName = uiConnectionInfo.ServerName,
                    DatabaseName = currentDbName
                };
            }
        }
    }

    private bool ShowOptionsDialog()
    {
        using(SettingsDialog dialog = new SettingsDialog(Settings)) {
            if(dialog.ShowDialog() == DialogResult.OK) {
                // After OK, the format command is enabled or disabled to match the setting, with
                // the two arguments always opposite. Cancel changes nothing, and the method
                // returns true either way.
                bool formattingEnabled = WindowColorHelper.IsFormattingEnabled();
                Host.Editors.EnableFormatCommand(formattingEnabled, !formattingEnabled);
            }
        }
        return true;
    }

    private void UpdateOverriddenFromDockState(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo, ref bool overridden)
    {
        if(EdPlusSettings.Instance.Enabled) {
            // When the extension is disabled, overridden keeps the value that was passed in.
            overridden = dockStateReader.Read();
        }
    }

    private void RefreshStatusAndTabs(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo)
    {
        UpdateStatusBarCurrentTime();

        // Choice 0 uses plain renaming, and any other value renames by regex.
        if(EdPlusSettings.Instance.AutoRenameTabsChoice == 0) {
            tabManager.AutoRenameTab();
        } else {
            tabManager.AutoRenameTabByRegex();
        }
    }

    /// <summary>
    /// Writes the current time to the status bar.
    /// </summary>
    private void UpdateStatusBarCurrentTime()
    {
        if(!EdPlusSettings.Instance.Enabled) { return; }

        StatusStrip statusBar = Host.Shell.StatusBar;
        if(statusBar == null) {
            return;
        }

        string statusBarCurrentTime = EdPlusConstants.STATUS_BAR_CURRENT_TIME_PREFIX;
        // A ShowStartTime of 0 removes the label, 1 writes a 12-hour time such as "02:05 PM", and
        // any other value writes the full date and time in the current culture.
        if(EdPlusSettings.Instance.ShowStartTime == 0) {
            if(statusBar.Items.ContainsKey(statusBarCurrentTimeItemId)) {
                statusBar.Items.RemoveByKey(statusBarCurrentTimeItemId);
            }
            return;
        }

        if(EdPlusSettings.Instance.ShowStartTime == 1) {
            statusBarCurrentTime += DateTime.Now.ToString(@"hh:mm tt");
        } else {
            statusBarCurrentTime += DateTime.Now.ToString();
        }

        // The label is found by its key, so repeated refreshes update one item instead of adding
        // new ones.
        if(statusBar.Items.ContainsKey(statusBarCurrentTimeItemId)) {
            statusBar.Items[statusBarCurrentTimeItemId].Text = statusBarCurrentTime;
        } else {
            ToolStripStatusLabel newCurrentTimeStatusBarItem = new ToolStripStatusLabel();
            newCurrentTimeStatusBarItem.Name = statusBarCurrentTimeItemId;
            newCurrentTimeStatusBarItem.Text = statusBarCurrentTime;
            // The new label goes right after the first existing item in the status bar.
            statusBar.Items.Insert(1, newCurrentTimeStatusBarItem);
        }
    }

    /// <summary>
    /// Overrides the caption of a window frame.
    /// </summary>
    /// <param name="parent">The window frame whose caption is set</param>
    /// <param name="prefix">The new caption</param>
    public static void SetWindowCaption(WindowFrame parent, string prefix)
    {
        // A null frame is ignored, and the prefix replaces the whole caption.
        if(parent != null) {
            parent.OverrideCaption = prefix;
        }
    }

    /// <summary>
    /// Rearrange the input document
    /// </summary>
    /// <param name="dockElement">Dock element being moved</param>
    /// <param name="index">Relative index where moved</param>
    public static void MoveDocumentTab(ViewElement dockElement, int index)
    {
        // The index is relative to the tab's current place and is passed unchanged to
        // DockOperations.MoveTab.
        DockOperations.MoveTab(dockElement, index, true);
    }

    private class ConnectionTarget
    {
        /// <summary>
        /// Both names start empty; the Object Explorer handler sets them only when it has a
        /// non-empty database name.
        /// </summary>
        public string ServerName = "";
        public string DatabaseName = "";
    }
}
