// Stand-in for SSMS's connection types (not served). SQL Server's stand-in is the local PostgreSQL:
// a connection's server, database, login and password become an Npgsql connection here, and only
// here.
using System;
using System.Data.Common;
using Npgsql;

namespace Microsoft.SqlServer.Management.Smo.RegSvrEnum
{
    public class UIConnectionInfo
    {
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DatabaseName { get; set; }

        /// <summary>The server's name, with "." and "(local)" spelled as this machine's name.</summary>
        public string ServerNameNoDot =>
            ServerName == "." || string.Equals(ServerName, "(local)", StringComparison.OrdinalIgnoreCase)
                ? Environment.MachineName : ServerName;
    }
}

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    using System.Collections.Generic;
    using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

    /// <summary>The connections of a server group that a query runs on together.</summary>
    public class UIConnectionGroupInfo : List<UIConnectionInfo>
    {
        public string Name { get; set; }
    }

    public static class UIConnectionInfoUtil
    {
        public static string GetDatabaseName(UIConnectionInfo connectionInfo) => connectionInfo.DatabaseName;

        /// <summary>A closed connection to the connection's server and database; a server written
        /// "host,port" names the port.</summary>
        public static DbConnection GetConnection(UIConnectionInfo connectionInfo)
        {
            string[] server = (connectionInfo.ServerName ?? "").Split(',');
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = server[0],
                Database = connectionInfo.DatabaseName,
                Username = connectionInfo.UserName,
                Password = connectionInfo.Password,
            };
            if (server.Length > 1)
                builder.Port = int.Parse(server[1]);
            return new NpgsqlConnection(builder.ConnectionString);
        }
    }
}
