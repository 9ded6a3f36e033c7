using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Collections.Generic;

internal sealed class ParseSession
{
    /// <summary>
    /// Stays null until SetFragment is called.
    /// </summary>
    private TSqlFragment fragment;
    private ParseError parseError;
    private List<DerivedTableInfo> tableVariables;

    public TSqlFragment GetFragment()
    {
        return fragment;
    }

    public void SetFragment(TSqlFragment value)
    {
        fragment = value;
    }

    public ParseError GetParseError()
    {
        return parseError;
    }

    public void SetParseError(ParseError value)
    {
        parseError = value;
    }

    public List<DerivedTableInfo> GetTableVariables()
    {
        return tableVariables;
    }

    private void SetTableVariables(List<DerivedTableInfo> value)
    {
        tableVariables = value;
    }

    /// <summary>
    /// Starts with an empty list so GetTableVariables never returns null; callers add to this same list,
    /// because SetTableVariables is private.
    /// </summary>
    public ParseSession()
    {
        tableVariables = new List<DerivedTableInfo>();
    }
}
