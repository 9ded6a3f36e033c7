using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.DatabaseCache;

/// <summary>
/// The columns of the tables of each connection's database, read from the database once and kept
/// until the cache is cleared.
/// </summary>
public sealed class DbCache
{
    private readonly Dictionary<string, List<string>> columns = new Dictionary<string, List<string>>();

    private static string Key(UIConnectionInfo connection) =>
        connection.ServerName + "|" + UIConnectionInfoUtil.GetDatabaseName(connection) + "|" + connection.UserName + "|";

    /// <summary>A table's columns in their order; with an empty schema, those of the first schema
    /// that holds the table. Empty for a table that is not there.</summary>
    public IList<string> GetColumns(UIConnectionInfo connection, string schema, string table)
    {
        string key = Key(connection) + schema + "." + table;
        if (!DbCacheSettings.GetDefault().Enabled || !columns.TryGetValue(key, out List<string> names))
        {
            names = ReadColumns(connection, schema, table);
            columns[key] = names;
        }
        return names;
    }

    /// <summary>Forgets a table's columns, or, with an empty table, every table of the
    /// connection's database.</summary>
    public void Clear(UIConnectionInfo connection, string schema, string table)
    {
        if (connection == null)
            return;
        string prefix = Key(connection) + (table == "" ? "" : schema + "." + table);
        foreach (string key in columns.Keys.Where(key => key.StartsWith(prefix)).ToList())
            columns.Remove(key);
    }

    private static List<string> ReadColumns(UIConnectionInfo connection, string schema, string table)
    {
        var found = new List<KeyValuePair<string, string>>();
        using (DbConnection db = UIConnectionInfoUtil.GetConnection(connection))
        using (DbCommand command = db.CreateCommand())
        {
            db.Open();
            command.CommandText = "select table_schema, column_name from information_schema.columns"
                + " where table_name = @table and (table_schema = @schema or @schema = '') order by table_schema, ordinal_position";
            command.AddParameter("@table", table);
            command.AddParameter("@schema", schema);
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    found.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
            }
        }
        return found.Where(column => column.Key == found[0].Key).Select(column => column.Value).ToList();
    }
}
