/*
 * Options page for the database cache. The static constructor sets a Context entry on the default
 * settings, ClearCache empties the cache for the current connection, and ShowSettingsDialog
 * reloads the settings after an OK.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.DatabaseCache;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(false)]
public partial class DbCacheOptionsPage : Quadruple
{
    #region Methods

    static DbCacheOptionsPage()
    {
        DbCacheSettings.GetDefault().Context[StringLookup.Get(119115)] = StringLookup.Get(119105);
    }

    private bool ClearCache()
    {
        UIConnectionInfo connection = base.Host.Ide.CurrentConnection;
        // Empty strings are passed for both remaining arguments.
        base.Host.DbCache.Clear(connection, "", "");
        return true;
    }

    private bool ShowSettingsDialog()
    {
        using (SettingsDialog dialog = new SettingsDialog(DbCacheSettings.GetDefault()))
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Reloads only on OK, so a cancelled dialog leaves the page's loaded values as
                // they were.
                this.LoadSettings();
            }
        }
        return true;
    }

    #endregion
}
