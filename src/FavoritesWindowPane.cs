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
        // Runs once, before the type is first used, so this settings context entry is in place
        // before any pane reads or saves settings.
        FavoriteConnectionsSettings.Instance().Context[StringLookup.fi(102918)] = StringLookup.fi(102940);
    }

    /// <summary>
    /// Gets the settings bag for this pane.
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings => FavoriteConnectionsSettings.Instance();

    public override void GetFirst()
    {
        // Save that the window is visible on startup
        FavoriteConnectionsSettings.Instance().IsVisibleOnStartup = window.Visible;
        // Without Save the visibility flag stays in memory only and is lost when the process ends.
        FavoriteConnectionsSettings.Instance().Save();
    }

    public override void RefreshView()
    {
        (explorer as ExplorerContainer).g();
    }

    internal bool TryRestoreVisibility()
    {
        // Always reports success.
        window.Visible = true;
        return true;
    }

    internal bool TrySaveConnection()
    {
        UIConnectionInfo connection = b.z.f;
        // No current connection: nothing is added and the caller gets false.
        if (connection == null)
            return false;

        var holder = new ConnectionHolder { Connection = connection };
        Color color = WindowColorHelper.GetConnectionColor(connection);
        // Color.Empty means no colour is set, so the holder keeps its default colour.
        if (color != Color.Empty)
            holder.Color = color;

        (explorer as ExplorerContainer).c(holder);
        return true;
    }
}
