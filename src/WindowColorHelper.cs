using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.Platform.WindowManagement;
using SSMSToolsPackFeatures.EdPlus;
using SSMSToolsPackFeatures.TextFormat;
using SSMSToolsPackFeatures.WindowColoring;

internal sealed class WindowColorHelper
{
    public static string GetSettingValue()
    {
        return "";
    }

    public static bool IsSupportedNode(TreeNode tvNode)
    {
        return tvNode is ExplorerNode;            
    }

    public static Color GetControlColor(Control ctrl)
    {

        if (ctrl != null)
        {
            // The last visible label bar in the collection wins; White means none is visible,
            // Empty means no control.
            for (int i = ctrl.Controls.Count-1; i >= 0; i--)
                if (ctrl.Controls[i] is LabelBarControl && ctrl.Controls[i].Visible)
                    return ((LabelBarControl)ctrl.Controls[i]).GetEffectiveBackColor();

            return Color.White;
        }

        return Color.Empty;
    }

    public static Color GetConnectionColor(UIConnectionInfo uci)
    {
        DisplayOptions rule = FindRule(uci);
        return rule == null ? Color.Empty : rule.GetBorderColor();
    }

    /// <summary>
    /// The enabled rule that matches a connection's server and database, or null.
    /// </summary>
    internal static DisplayOptions FindRule(UIConnectionInfo uci)
    {
        DisplayOptions temp = null;
        if (uci == null || !WindowColoringSettings.Default.Enabled)
            return null;

        string serverName = uci.ServerName.ToUpper();          

        var databaseName = UIConnectionInfoUtil.GetDatabaseName(uci).ToUpper();

        // The settings lists are read in parallel by index. A rule whose entries are not all in
        // the lists yet, as while the options dialog edits them, is left out.
        WindowColoringSettings settings = WindowColoringSettings.Default;
        int count = new[] { settings.ServerName.Count, settings.StripIsRegex.Count, settings.ColoringEnabled.Count, settings.StripColor.Count }.Min();
        for (int i = 0; i < count; i++)
        {
            var rg = new DisplayOptions(WindowColoringSettings.Default.ServerName[i], Convert.ToBoolean(WindowColoringSettings.Default.StripIsRegex[i]),
                    Convert.ToBoolean(WindowColoringSettings.Default.ColoringEnabled[i]),
                    0, Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default.StripColor[i])), "", Color.Empty);

            if (!rg.IsVisible())
                continue;

            // A rule with an empty label matches any database and is only a fallback; a later
            // match replaces it, and the first match with a label ends the search.
            if (rg.IsWrapped())
            {
                if (!Regex.IsMatch(serverName, rg.GetCode(), RegexOptions.IgnoreCase))
                    continue;

                if (!Regex.IsMatch(databaseName, rg.GetLabel(), RegexOptions.IgnoreCase))
                    if (rg.GetLabel() != "")
                        continue;

                temp = rg;
                if (rg.GetLabel() != "")
                    break;
            }
            else
            {
                // Exact rules compare without regard to case, as the regex rules do.
                if (!string.Equals(serverName, rg.GetCode(), StringComparison.OrdinalIgnoreCase))
                    continue;

                if (!string.Equals(databaseName, rg.GetLabel(), StringComparison.OrdinalIgnoreCase))
                    if (rg.GetLabel() != "")
                        continue;

                temp = rg;
                if (rg.GetLabel() != "") break;    
            }
        }

        return temp;
    }

    public static void SetWindowTitle(WindowFrame wndFrame, string value)
    {
        EditorHost.SetWindowCaption(wndFrame, value);
    }

    public static bool IsFormattingEnabled()
    {
        // && binds tighter than ||, so each feature counts only when its own Enabled flag is set.
        return 
            TextFormatSettings.Instance().Enabled && TextFormatSettings.Instance().FormatDatabaseObjects ||
            EdPlusSettings.Instance.Enabled  && (EdPlusSettings.Instance.EnableExpandStar > 0 || EdPlusSettings.Instance.EnableFindInOE);
    }
}
