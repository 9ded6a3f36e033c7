using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The add-in's one host object: what SSMS offers the feature modules. A module reaches it as
/// Host; other classes as Host.Current, the host of the running add-in.
/// </summary>
public sealed class Host
{
    public Host(System.IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
        DTE = (DTE)serviceProvider.GetService(typeof(DTE));
        MenuCommands = (IMenuCommandService)serviceProvider.GetService(typeof(IMenuCommandService));
        Shell = (ShellServices)serviceProvider.GetService(typeof(ShellServices));
        Ide = new IdeServices(this);
        TextViews = new TextViewServices(Shell);
        Helper = new EditorHelper(this);
        Editors = new EditorSettings(this);
        DbCache = new DbCache();
        ResultsPane = new ResultsPaneServices(this);
        TextLines = new TextLineFunctions(this);
        Current = this;
    }

    public static Host Current { get; private set; }

    public System.IServiceProvider ServiceProvider { get; }

    public DTE DTE { get; }

    /// <summary>Where the modules' commands are listed, as verbs.</summary>
    public IMenuCommandService MenuCommands { get; }

    /// <summary>SSMS's shell: status bar, Object Explorer, the query windows' editors.</summary>
    public ShellServices Shell { get; }

    public IdeServices Ide { get; }

    public TextViewServices TextViews { get; }

    public EditorHelper Helper { get; }

    public EditorSettings Editors { get; }

    /// <summary>The objects and columns of the connections' databases.</summary>
    public DbCache DbCache { get; }

    /// <summary>The results of the active query window.</summary>
    public ResultsPaneServices ResultsPane { get; }

    /// <summary>Edits of the lines of a query window's editor.</summary>
    public TextLineFunctions TextLines { get; }

    /// <summary>The owner of the add-in's windows.</summary>
    public IWin32Window MainWindow => Shell.MainWindow;

    /// <summary>The text of a window's document, or null for a window without text.</summary>
    public TextDocument GetTextDocument(Window window) => GetTextDocument(window?.Document);

    public TextDocument GetTextDocument(Document document) => document?.Object("TextDocument") as TextDocument;

    public sealed class IdeServices
    {
        private readonly Host host;

        internal IdeServices(Host host) => this.host = host;

        /// <summary>The connection of the active query window.</summary>
        public UIConnectionInfo CurrentConnection => host.Shell.GetConnection(host.DTE.ActiveWindow);

        /// <summary>The server group of the active query window, when it runs on several servers.</summary>
        public UIConnectionGroupInfo CurrentConnectionGroup => host.Shell.GetConnectionGroup(host.DTE.ActiveWindow);

        /// <summary>The error of a query window's last run, or null when it ran.</summary>
        public string GetExecutionError(Window window) => host.Shell.GetExecutionError(window);

        public Window GetActiveWindow() => host.DTE.ActiveWindow;

        /// <summary>Opens a new query window on a connection, holding a text.</summary>
        public void OpenNewWindow(UIConnectionInfo connection, string text) =>
            host.GetTextDocument(host.Shell.OpenQueryWindow(connection)).StartPoint.CreateEditPoint().Insert(text);

        /// <summary>Opens a new query window on the current connection.</summary>
        public Window OpenNewWindow()
        {
            host.DTE.ExecuteCommand("File.NewQuery", "");
            return host.DTE.ActiveWindow;
        }
    }

    public sealed class TextLineFunctions
    {
        private readonly Host host;

        internal TextLineFunctions(Host host) => this.host = host;

        /// <summary>The word that ends at the editor's caret, or "".</summary>
        public string GetWordBeforeCaret(IVsTextView textView)
        {
            textView.GetCaretPos(out int line, out int column);
            textView.GetBuffer(out IVsTextLines lines);
            lines.GetLineText(line, 0, line, column, out string text);
            int start = text.Length;
            while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_'))
                start--;
            return text.Substring(start);
        }

        /// <summary>Deletes the word that ends at the editor's caret; false when there is none.</summary>
        public bool DeleteWordBeforeCaret(IVsTextView textView)
        {
            int length = GetWordBeforeCaret(textView).Length;
            if (length == 0)
                return false;
            textView.GetCaretPos(out int line, out int column);
            textView.GetBuffer(out IVsTextLines lines);
            lines.CreateEditPoint(line, column - length, out object start);
            ((EditPoint)start).Delete(length);
            return true;
        }

        /// <summary>Deletes the selected text of an editor; false when nothing is selected.</summary>
        public bool DeleteSelection(IVsTextView textView)
        {
            TextSelection selection = host.GetTextDocument(host.Helper.GetDocument(textView)).Selection;
            if (selection.IsEmpty)
                return false;
            selection.Text = "";
            return true;
        }
    }

    public sealed class ResultsPaneServices
    {
        private readonly Host host;

        internal ResultsPaneServices(Host host) => this.host = host;

        /// <summary>The results of the active query window as Refresh found them, or null.</summary>
        public QueryResults Current { get; private set; }

        public void Refresh()
        {
            Window window = host.DTE.ActiveWindow;
            Current = host.Shell.GetConnection(window) == null && window?.Document == null ? null : new QueryResults(host.Shell.GetGrids(window));
        }
    }

    public sealed class QueryResults
    {
        internal QueryResults(IList<GridControl> grids) => Grids = new ResultGrids(grids);

        public ResultGrids Grids { get; }
    }

    /// <summary>The result grids of a query window.</summary>
    public sealed class ResultGrids
    {
        internal ResultGrids(IList<GridControl> grids) => GridControls = grids;

        public IList<GridControl> GridControls { get; }

        /// <summary>
        /// The cells of the grids that the text finds, grid by grid and row by row, each keyed by
        /// its grid's handle; they are highlighted until Reset.
        /// </summary>
        public IList<KeyValuePair<IntPtr, BlockOfCells>> FindCells(string text, SSMSToolsPackFeatures.Search.Link link, bool matchCase, bool synchronizeObjectExplorer)
        {
            Reset();
            var found = new List<KeyValuePair<IntPtr, BlockOfCells>>();
            var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var expression = link == SSMSToolsPackFeatures.Search.Link.Regex
                ? new System.Text.RegularExpressions.Regex(text, matchCase ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                : null;
            foreach (GridControl grid in GridControls)
            {
                var storage = (StorageViewBase)grid.GridStorage;
                for (long row = 0; row < storage.NumRows(); row++)
                {
                    for (int column = 0; column < storage.NumColumns(); column++)
                    {
                        string cell = Convert.ToString(storage.GetCellData(row, column));
                        bool match = expression != null ? expression.IsMatch(cell)
                            : link == SSMSToolsPackFeatures.Search.Link.Name ? string.Equals(cell, text, comparison)
                            : cell.IndexOf(text, comparison) >= 0;
                        if (!match)
                            continue;
                        found.Add(new KeyValuePair<IntPtr, BlockOfCells>(grid.Handle, new BlockOfCells(row, column)));
                        grid.Rows[(int)row].Cells[column].Style.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                grid.Invalidate();
            }
            return found;
        }

        /// <summary>Takes the highlight from the found cells.</summary>
        public void Reset()
        {
            foreach (GridControl grid in GridControls)
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                        cell.Style.BackColor = System.Drawing.Color.Empty;
                }
                grid.Invalidate();
            }
        }
    }

    public sealed class TextViewServices
    {
        private readonly ShellServices shell;
        private readonly List<Func<VSConstants.VSStd2KCmdID, IVsTextView, IntPtr, bool>> commandHandlers =
            new List<Func<VSConstants.VSStd2KCmdID, IVsTextView, IntPtr, bool>>();

        internal TextViewServices(ShellServices shell)
        {
            this.shell = shell;
            shell.TextViewCreated += textView => new CommandRouter(this, textView);
        }

        /// <summary>Adds a handler of the editors' commands: it gets each command with its
        /// editor, and returns true when it took the command, so that the editor does not.</summary>
        public void AddCommandHandler(Func<VSConstants.VSStd2KCmdID, IVsTextView, IntPtr, bool> handler) => commandHandlers.Add(handler);

        /// <summary>True for the editor of a query window.</summary>
        public bool IsSupported(IVsTextView textView) => shell.GetWindow(textView) != null;

        /// <summary>True for the editor of a query window that has a connection.</summary>
        public bool IsConnected(IVsTextView textView) => shell.GetConnection(shell.GetWindow(textView)) != null;

        /// <summary>One editor's filter of commands, which hands them to the handlers.</summary>
        private sealed class CommandRouter : IOleCommandTarget
        {
            private readonly TextViewServices services;
            private readonly IVsTextView textView;
            private readonly IOleCommandTarget next;

            public CommandRouter(TextViewServices services, IVsTextView textView)
            {
                this.services = services;
                this.textView = textView;
                textView.AddCommandFilter(this, out next);
            }

            public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
            {
                if (pguidCmdGroup == VSConstants.VSStd2K)
                {
                    foreach (var handler in services.commandHandlers.ToList())
                    {
                        if (handler((VSConstants.VSStd2KCmdID)nCmdID, textView, pvaIn))
                            return VSConstants.S_OK;
                    }
                }
                return next.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
            }

            public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText) =>
                next.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
        }
    }

    /// <summary>Finds a query window's editor, frame and document from one another.</summary>
    public sealed class EditorHelper
    {
        private readonly Host host;

        internal EditorHelper(Host host) => this.host = host;

        /// <summary>The control of the active query window's editor.</summary>
        public Control ActiveControl => host.Shell.GetEditorControl(host.DTE.ActiveWindow);

        /// <summary>The object model of the query windows that a top-level control holds (SSMS's
        /// main window), or null for another control.</summary>
        public DTE GetQueryWindowFrom(Control topLevel) => topLevel == host.Shell.MainWindow ? host.DTE : null;

        public IVsWindowFrame ActiveFrame => GetWindowFrame(host.DTE.ActiveWindow);

        public IVsWindowFrame GetWindowFrame(Window window) => window == null ? null : host.Shell.GetWindowFrame(window);

        public UIConnectionInfo GetConnectionInfo(IVsWindowFrame frame) =>
            host.Shell.GetConnection(host.DTE.Windows.OfType<Window>().FirstOrDefault(window => GetWindowFrame(window) == frame));

        public Document GetDocument(IVsTextView textView) => host.Shell.GetWindow(textView)?.Document;

        public Window GetDocumentWindow(Document document) => document?.ActiveWindow;

        public Control GetDocumentControl(Document document) => host.Shell.GetEditorControl(GetDocumentWindow(document));

        public IVsTextView GetTextView(Window window) => window == null ? null : host.Shell.GetTextView(window);
    }

    public sealed class EditorSettings
    {
        private readonly Host host;

        internal EditorSettings(Host host) => this.host = host;

        /// <summary>Enables or disables, and shows or hides, the command that reworks the editor's
        /// text.</summary>
        public void EnableFormatCommand(bool enabled, bool hidden)
        {
            foreach (DesignerVerb verb in host.MenuCommands.Verbs.Cast<DesignerVerb>().Where(verb => verb.Text == "FormatActiveDocument"))
            {
                verb.Enabled = enabled;
                verb.Visible = !hidden;
            }
        }
    }
}
