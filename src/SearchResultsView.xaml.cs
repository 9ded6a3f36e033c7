using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Collections.Generic;

internal sealed class ParseSession
{
    /// <summary>
    /// Stays null until SetFragment is called.
    /// </summary>
    private TSqlFragment fragment;
    private ParseError parseError;
    private List<DerivedTableInfo> blocks;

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

    public List<DerivedTableInfo> GetBlocks()
    {
        return blocks;
    }

    private void SetBlocks(List<DerivedTableInfo> value)
    {
        blocks = value;
    }

    /// <summary>
    /// Starts with an empty list so GetBlocks never returns null; callers add to this same list,
    /// because SetBlocks is private.
    /// </summary>
    public ParseSession()
    {
        blocks = new List<DerivedTableInfo>();
    }
}
