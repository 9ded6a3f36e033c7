/*
 * Hosts the favorite-connections tool window and links it to the shared settings. The constructor
 * creates the tool window around an ExplorerContainer and keeps that control in explorer. It then
 * shows the window if the settings say it was visible. RefreshView and TrySaveConnection forward
 * to that control, so they rely on the constructor having set explorer. Shutdown writes the
 * window's current visibility back and saves it, and the next constructor reads that value.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.FavoriteConnections;
using System.Drawing;
using System.Runtime.InteropServices;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedParameter.Local

/// <summary>
/// Tool window pane holding the favorite connections.
/// </summary>
[ComVisible(false)]
public class FavoritesWindowPane : Quadruple
{
    private object explorer;
    private EnvDTE80.Window2 window;

    static FavoritesWindowPane()
    {
        // Runs once before any instance is made, so this settings context entry exists before the
        // constructor reads the settings.
        FavoriteConnectionsSettings.Instance().Context[StringLookup.fi(102918)] = StringLookup.fi(102940);
    }

    /// <summary>
    /// Makes the favorites' tool window, shown when it was shown at the last shutdown.
    /// </summary>
    public FavoritesWindowPane()
    {
        window = (EnvDTE80.Window2)((EnvDTE80.Windows2)Host.DTE.Windows).CreateToolWindow2(null, typeof(ExplorerContainer).Assembly.Location,
            typeof(ExplorerContainer).FullName, "Favorite Connections", "{2B1E8C4D-7A3F-4C5E-9D6B-1F0A2E3C4B5D}", ref explorer);
        if (FavoriteConnectionsSettings.Instance().IsVisibleOnStartup)
            TryRestoreVisibility();
    }

    public override System.Configuration.ApplicationSettingsBase Settings => FavoriteConnectionsSettings.Instance();

    public override void Shutdown()
    {
        // Save that the window is visible on startup
        FavoriteConnectionsSettings.Instance().IsVisibleOnStartup = window.Visible;
        FavoriteConnectionsSettings.Instance().Save();
    }

    public override void RefreshView()
    {
        (explorer as ExplorerContainer).LoadFavorites();
    }

    internal bool TryRestoreVisibility()
    {
        window.Visible = true;
        return true;
    }

    internal bool TrySaveConnection()
    {
        UIConnectionInfo connection = Host.Ide.CurrentConnection;
        // Returns false without changing the list when no connection is current. Otherwise the
        // connection's window color is copied into the holder only when one is set.
        if (connection == null)
            return false;

        var holder = new ConnectionHolder { Connection = connection };
        Color color = WindowColorHelper.GetConnectionColor(connection);
        if (color != Color.Empty)
            holder.Color = color;

        (explorer as ExplorerContainer).AddFavorite(holder);
        return true;
    }
}
