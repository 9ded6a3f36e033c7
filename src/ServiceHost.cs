using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// Fills the add-in's templates. A template parameter is written as SSMS writes one,
/// &lt;name, type, value&gt;: the server, database and user names take the connection's values,
/// every other parameter its value.
/// </summary>
public sealed class ServiceHost
{
    public string FillTemplate(string template, UIConnectionInfo connection)
    {
        return Regex.Replace(template, @"<\s*([^<>,]+?)\s*,\s*[^<>,]*?,\s*([^<>]*?)\s*>", match =>
        {
            switch (match.Groups[1].Value.ToLowerInvariant())
            {
                case "server_name":
                    return connection?.ServerName ?? match.Groups[2].Value;
                case "database_name":
                    return (connection == null ? null : UIConnectionInfoUtil.GetDatabaseName(connection)) ?? match.Groups[2].Value;
                case "user_name":
                    return connection?.UserName ?? match.Groups[2].Value;
                default:
                    return match.Groups[2].Value;
            }
        });
    }
}
