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

    public static bool IsSupportedNode(TreeNode node)
    {
        return node is ExplorerNode;            
    }

    public static Color GetControlColor(Control control)
    {

        if (control != null)
        {
            // The last visible label bar in the collection wins; White means none is visible,
            // Empty means no control.
            for (int i = control.Controls.Count-1; i >= 0; i--)
                if (control.Controls[i] is LabelBarControl && control.Controls[i].Visible)
                    return ((LabelBarControl)control.Controls[i]).GetEffectiveBackColor();

            return Color.White;
        }

        return Color.Empty;
    }

    public static Color GetConnectionColor(UIConnectionInfo connection)
    {
        DisplayOptions rule = FindRule(connection);
        return rule == null ? Color.Empty : rule.GetBorderColor();
    }

    /// <summary>
    /// The enabled rule that matches a connection's server and database, or null.
    /// </summary>
    internal static DisplayOptions FindRule(UIConnectionInfo connection)
    {
        DisplayOptions match = null;
        if (connection == null || !WindowColoringSettings.Default.Enabled)
            return null;

        string serverName = connection.ServerName.ToUpper();          

        var databaseName = UIConnectionInfoUtil.GetDatabaseName(connection).ToUpper();

        // The settings lists are read in parallel by index. A rule whose entries are not all in
        // the lists yet, as while the options dialog edits them, is left out.
        WindowColoringSettings settings = WindowColoringSettings.Default;
        int count = new[] { settings.ServerName.Count, settings.StripIsRegex.Count, settings.ColoringEnabled.Count, settings.StripColor.Count }.Min();
        for (int i = 0; i < count; i++)
        {
            var rule = new DisplayOptions(WindowColoringSettings.Default.ServerName[i], Convert.ToBoolean(WindowColoringSettings.Default.StripIsRegex[i]),
                    Convert.ToBoolean(WindowColoringSettings.Default.ColoringEnabled[i]),
                    0, Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default.StripColor[i])), "", Color.Empty);

            if (!rule.IsEnabled())
                continue;

            // A rule with no database pattern matches any database and is only a fallback; a later
            // match replaces it, and the first match with a database pattern ends the search.
            if (rule.IsRegex())
            {
                if (!Regex.IsMatch(serverName, rule.GetServerPattern(), RegexOptions.IgnoreCase))
                    continue;

                if (!Regex.IsMatch(databaseName, rule.GetDatabasePattern(), RegexOptions.IgnoreCase))
                    if (rule.GetDatabasePattern() != "")
                        continue;

                match = rule;
                if (rule.GetDatabasePattern() != "")
                    break;
            }
            else
            {
                // Exact rules compare without regard to case, as the regex rules do.
                if (!string.Equals(serverName, rule.GetServerPattern(), StringComparison.OrdinalIgnoreCase))
                    continue;

                if (!string.Equals(databaseName, rule.GetDatabasePattern(), StringComparison.OrdinalIgnoreCase))
                    if (rule.GetDatabasePattern() != "")
                        continue;

                match = rule;
                if (rule.GetDatabasePattern() != "") break;    
            }
        }

        return match;
    }

    public static void SetWindowTitle(WindowFrame frame, string value)
    {
        EditorHost.SetWindowCaption(frame, value);
    }

    public static bool IsFormattingEnabled()
    {
        // && binds tighter than ||, so each feature counts only when its own Enabled flag is set.
        return 
            TextFormatSettings.Instance().Enabled && TextFormatSettings.Instance().FormatDatabaseObjects ||
            EdPlusSettings.Instance.Enabled  && (EdPlusSettings.Instance.EnableExpandStar > 0 || EdPlusSettings.Instance.EnableFindInOE);
    }
}
