using System;
using System.Data.Common;

internal static class DbCommandExtensions
{
    /// <summary>Adds a parameter with a value, or null, to a command.</summary>
    public static void AddParameter(this DbCommand command, string name, object value)
    {
        DbParameter parameter = command.CreateParameter();
        parameter.ParameterName = name;
        parameter.Value = value ?? DBNull.Value;
        command.Parameters.Add(parameter);
    }
}
