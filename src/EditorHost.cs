using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Platform.WindowManagement;
using SSMSToolsPackFeatures.EdPlus;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// Only the members shown use the Commander base; coreApi, which every handler below reads from,
/// comes from there.
/// </summary>
[ComVisible(false)]
public class EditorHost: Commander
{
    /// <summary>
    /// ID of the status bar item (current time) which will be used to update
    /// </summary>
    private string statusBarCurrentTimeItemId = String.Empty;

    private CommandFilter commandFilter;
    private FindInObjectExplorerGate findInObjectExplorerGate;
    private DockStateReader dockStateReader;
    private StatusBarUpdater statusBarUpdater;
    private TabManager tabManager;
    private TabNameHandler tabNameHandler;

    private ConnectionTarget connectionTarget;

    /// <summary>
    /// Settings storage
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return EdPlusSettings.Instance; }
    }

    /// <summary>
    /// Runs once before any instance exists, so the settings context is set before Settings is
    /// first read.
    /// </summary>
    static EditorHost()
    {
        EdPlusSettings.Instance.Context["Application"] = "SSMSToolsPack";
    }

    private bool IsSupportedTextView(IVsTextView textView)
    {
        return coreApi.textViews.IsSupported(textView);
    }

    private bool IsConnectedTextView(IVsTextView textView)
    {
        return coreApi.textViews.IsConnected(textView);
    }

    /// <summary>
    /// Remembers the server and database of the current Object Explorer selection.
    /// </summary>
    private void SwitchCurrentDbByObjectExplorer(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo, ref bool overridden)
    {
        if(!EdPlusSettings.Instance.Enabled || !EdPlusSettings.Instance.SwitchDbAutomatically) {
            return;
        }

        // Cleared before the checks below, so a selection with no database name leaves no target
        // from an earlier selection.
        connectionTarget = null;

        UIConnectionInfo uiConnectionInfo = coreApi.shell.SelectionConnectionInfo;
        if(uiConnectionInfo != null) {
            string currentDbName = UIConnectionInfoUtil.GetDatabaseName(uiConnectionInfo);
            // A target is recorded only when both a connection and a non-empty database name
            // exist; server-only selections leave it null.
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
        using(OptionsDialog3 dialog = new OptionsDialog3()) {
            if(dialog.ShowDialog() == DialogResult.OK) {
                bool formattingEnabled = WindowColorHelper.IsFormattingEnabled();
                // The two flags are always opposite: formatting on enables extract text with the
                // first flag, off sets only the second.
                coreApi.editorsSetting.EnableExtractText(formattingEnabled, !formattingEnabled);
            }
        }
        return true;
    }

    private void UpdateOverriddenFromDockState(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo, ref bool overridden)
    {
        if(EdPlusSettings.Instance.Enabled) {
            // Only changes the caller's overridden flag when the feature is enabled; otherwise the
            // value passed in is kept.
            overridden = dockStateReader.Read();
        }
    }

    private void RefreshStatusAndTabs(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo)
    {
        UpdateStatusBarCurrentTime();

        // Choice 0 renames by the plain rule; any other value, including out-of-range ones, uses
        // the regex rule.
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

        StatusStrip statusBar = coreApi.shell.StatusBar;
        if(statusBar == null) {
            return;
        }

        string statusBarCurrentTime = EdPlusConstants.STATUS_BAR_CURRENT_TIME_PREFIX;
        // ShowStartTime 0 removes the item and stops; 1 gives a short clock such as "09:05 PM";
        // any other value uses the full culture date and time.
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

        // The item is found by name, so later calls update the same label instead of adding
        // another one.
        if(statusBar.Items.ContainsKey(statusBarCurrentTimeItemId)) {
            statusBar.Items[statusBarCurrentTimeItemId].Text = statusBarCurrentTime;
        } else {
            ToolStripStatusLabel newCurrentTimeStatusBarItem = new ToolStripStatusLabel();
            newCurrentTimeStatusBarItem.Name = statusBarCurrentTimeItemId;
            newCurrentTimeStatusBarItem.Text = statusBarCurrentTime;
            // Inserting at index 1 assumes the strip already holds at least one item; on an empty
            // strip Insert throws ArgumentOutOfRangeException.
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
        if(parent != null) {
            // A null frame is ignored, so callers can pass the result of a lookup that may fail.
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
        DockOperations.MoveTab(dockElement, index, true);
    }

    private class ConnectionTarget
    {
        public string ServerName = "";
        public string DatabaseName = "";
    }
}
