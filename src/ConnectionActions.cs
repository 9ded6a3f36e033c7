using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>What a favorite connection's action does: it shows the server in the Object Explorer.</summary>
internal static class ConnectionActions
{
    public static void ShowInObjectExplorer(UIConnectionInfo connection) => Host.Current.Shell.ConnectObjectExplorer(connection);
}
