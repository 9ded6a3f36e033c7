// Stand-in for SSMS's shell services (not served): what the add-in's host reads of SSMS beyond
// EnvDTE. The SSMS stand-in implements it and hands it out through its service provider.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    /// <summary>The shape of SSMS's events around the refresh of the toolbar's database list.</summary>
    public delegate void DatabaseListEventHandler(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo);

    public delegate void DatabaseListOverrideEventHandler(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo, ref bool overridden);

    public abstract class ShellServices
    {
        protected ShellServices() => Current = this;

        /// <summary>The running SSMS's shell.</summary>
        public static ShellServices Current { get; private set; }

        /// <summary>Opens a query window on a connection.</summary>
        public abstract Window OpenQueryWindow(UIConnectionInfo connection);

        /// <summary>Shows a connection's server in the Object Explorer.</summary>
        public abstract void ConnectObjectExplorer(UIConnectionInfo connection);

        /// <summary>The main window, the owner of the add-in's dialogs.</summary>
        public abstract IWin32Window MainWindow { get; }

        public abstract StatusStrip StatusBar { get; }

        public abstract TreeView ObjectExplorer { get; }

        /// <summary>The connection of the Object Explorer's selected node, or null.</summary>
        public abstract UIConnectionInfo SelectionConnectionInfo { get; }

        /// <summary>The connection of a query window, or null.</summary>
        public abstract UIConnectionInfo GetConnection(Window window);

        public abstract IVsTextView GetTextView(Window window);

        public abstract Window GetWindow(IVsTextView textView);

        /// <summary>The control that shows a query window.</summary>
        public abstract Control GetEditorControl(Window window);

        public abstract IVsWindowFrame GetWindowFrame(Window window);

        /// <summary>The result grids of a query window's last run.</summary>
        public abstract IList<GridControl> GetGrids(Window window);

        /// <summary>The box that shows what a query window's last run reported.</summary>
        public abstract TextBoxBase GetMessages(Window window);

        /// <summary>The error of a query window's last run, or null when it ran.</summary>
        public abstract string GetExecutionError(Window window);

        /// <summary>The server group of a query window that runs on several servers, or null.</summary>
        public abstract UIConnectionGroupInfo GetConnectionGroup(Window window);

        /// <summary>Raised before the database list is refreshed, when a query window is
        /// activated; a handler may take the choice of the database over.</summary>
        public event DatabaseListOverrideEventHandler DatabaseListRefreshing;

        /// <summary>Raised after the database list is refreshed.</summary>
        public event DatabaseListEventHandler DatabaseListRefreshed;

        /// <summary>The plan window that is the active document, or null.</summary>
        public abstract Control ActiveShowPlan { get; }

        /// <summary>Raised when a plan window opens, with its control and its showplan XML.</summary>
        public event Action<Control, string> ShowPlanOpened;

        /// <summary>Raised when a query window's editor opens.</summary>
        public event Action<IVsTextView> TextViewCreated;

        /// <summary>Raised when a query window's editor closes.</summary>
        public event Action<IVsTextView> TextViewClosed;

        protected void RaiseDatabaseListRefresh(string database)
        {
            object comboBox = database, toolbarCombo = database;
            bool overridden = false;
            DatabaseListRefreshing?.Invoke(database, database?.GetHashCode() ?? 0, ref comboBox, ref toolbarCombo, ref overridden);
            DatabaseListRefreshed?.Invoke(database, database?.GetHashCode() ?? 0, ref comboBox, ref toolbarCombo);
        }

        protected void RaiseShowPlanOpened(Control plan, string showPlanXml) => ShowPlanOpened?.Invoke(plan, showPlanXml);

        protected void RaiseTextViewCreated(IVsTextView textView) => TextViewCreated?.Invoke(textView);

        protected void RaiseTextViewClosed(IVsTextView textView) => TextViewClosed?.Invoke(textView);
    }
}

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    using System.Data;
    using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

    public enum ScriptType
    {
        Sql,
    }

    public static class ScriptFactory
    {
        /// <summary>Opens a new, empty query window on a connection.</summary>
        public static void CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connectionInfo, IDbConnection connection) =>
            ShellServices.Current.OpenQueryWindow(connectionInfo);
    }
}
