using System;
using System.Data.Common;

/// <summary>What the add-in's own statements are built with: parameters and quoted names.</summary>
internal static class DbCommandExtensions
{
    /// <summary>A name in double quotes, its own double quotes doubled.</summary>
    public static string QuoteName(string name)
    {
        return "\"" + name.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>Adds a parameter with a value, or null, to a command.</summary>
    public static void AddParameter(this DbCommand command, string name, object value)
    {
        DbParameter parameter = command.CreateParameter();
        parameter.ParameterName = name;
        parameter.Value = value ?? DBNull.Value;
        command.Parameters.Add(parameter);
    }
}
