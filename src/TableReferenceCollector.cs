/*
 * Walks a T-SQL fragment and builds one DerivedTableInfo per table source it finds: named tables,
 * table-valued function calls and table variables. Each entry holds the name parts in quoted and
 * unquoted form, plus an alias form. A derived table is handed to a DerivedTableCollector,
 * together with the target line and column given to the base visitor, and that collector's results
 * go into the same list. Table variables are only resolved against a list supplied beforehand
 * through SetVariableEntries.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class TableReferenceCollector : FragmentPositionVisitor
{
    private List<DerivedTableInfo> entries;
    private List<DerivedTableInfo> variableEntries;
    /// <summary>
    /// Last derived table whose children were given to DerivedTableCollector. Named, function and
    /// nested derived references inside it are skipped here, so they are not visited a second time
    /// by this visitor.
    /// </summary>
    private QueryDerivedTable currentDerivedTable;

    public TableReferenceCollector(int line, int column)
        : base(line, column)
    {
        SetEntries(new List<DerivedTableInfo>());
    }

    /// <summary>
    /// Returns the live list, not a copy, so a caller holding it sees entries added by later
    /// visits.
    /// </summary>
    public List<DerivedTableInfo> GetEntries()
    {
        return entries;
    }

    private void SetEntries(List<DerivedTableInfo> value)
    {
        entries = value;
    }

    /// <summary>
    /// Must be called before the tree is visited, or every table variable reference is ignored.
    /// </summary>
    public void SetVariableEntries(List<DerivedTableInfo> value)
    {
        variableEntries = value;
    }

    public override void Visit(QueryDerivedTable node)
    {
        // A derived table nested inside the one already handled belongs to that collector's pass,
        // so it is not collected again.
        if (currentDerivedTable != null && Contains(currentDerivedTable, node))
        {
            return;
        }

        // Set before the base visit so that references reached inside this subtree find it and
        // return early.
        currentDerivedTable = node;
        DerivedTableCollector collector = new DerivedTableCollector(node, TargetLine, TargetColumn);
        node.AcceptChildren(collector);
        GetEntries().AddRange(collector.GetResults());
        base.Visit(node);
    }

    public override void Visit(VariableTableReference node)
    {
        // With no variable list set, table variables are never recorded. Otherwise the first entry
        // whose VariableName equals the variable name wins.
        DerivedTableInfo entry = variableEntries == null
            ? null
            : variableEntries.FirstOrDefault(item => item.VariableName == node.Variable.Name);

        if (entry != null)
        {
            string aliasValue = node.Alias == null ? null : node.Alias.Value;
            // Only an entry for a variable with a non-empty alias is cloned. Otherwise the object
            // from the supplied list is itself overwritten and added, so repeated uses of one
            // variable share a single instance.
            if (!string.IsNullOrEmpty(aliasValue))
            {
                entry = entry.Clone();
            }

            entry.QuotedAlias = node.Alias == null
                ? ""
                : string.Concat(Quote(node.Alias.Value, node.Alias.QuoteType), StringLookup.fi(9643));
            entry.PlainAlias = node.Alias == null
                ? ""
                : string.Concat(node.Alias.Value, StringLookup.fi(9643));
            GetEntries().Add(entry);
        }

        base.Visit(node);
    }

    public override void Visit(NamedTableReference node)
    {
        if (Contains(currentDerivedTable, node))
        {
            return;
        }

        DerivedTableInfo entry = new DerivedTableInfo();
        entry.ObjectName = node.SchemaObject.BaseIdentifier.Value;
        entry.QuotedName = Quote(node.SchemaObject.BaseIdentifier.Value, node.SchemaObject.BaseIdentifier.QuoteType);

        // The server parts are stored, but the alias built below never includes them.
        if (node.SchemaObject.ServerIdentifier != null)
        {
            string serverName = node.SchemaObject.ServerIdentifier.Value;
            entry.QuotedServer = Quote(serverName, node.SchemaObject.ServerIdentifier.QuoteType);
            // ServerName holds the unquoted server name, and QuotedServer holds the quoted form.
            entry.ServerName = serverName;
        }

        if (node.SchemaObject.DatabaseIdentifier != null)
        {
            entry.QuotedDatabase = Quote(node.SchemaObject.DatabaseIdentifier.Value, node.SchemaObject.DatabaseIdentifier.QuoteType);
            entry.DatabaseName = node.SchemaObject.DatabaseIdentifier.Value;
        }

        if (node.SchemaObject.SchemaIdentifier != null)
        {
            entry.QuotedSchema = Quote(node.SchemaObject.SchemaIdentifier.Value, node.SchemaObject.SchemaIdentifier.QuoteType);
            entry.SchemaName = node.SchemaObject.SchemaIdentifier.Value;
        }

        // Without an alias, the alias is the qualified name with a separator after each present
        // part. For example, schema S and table T give S, separator, T, separator, and the
        // database part is left out when it equals "".
        if (node.Alias == null)
        {
            entry.QuotedAlias = string.Concat(
                entry.QuotedDatabase == "" ? "" : string.Concat(entry.QuotedDatabase, StringLookup.fi(9641)),
                entry.QuotedSchema == "" ? "" : string.Concat(entry.QuotedSchema, StringLookup.fi(9641)),
                entry.QuotedName,
                StringLookup.fi(9641));
            entry.PlainAlias = string.Concat(
                entry.DatabaseName == "" ? "" : string.Concat(entry.DatabaseName, StringLookup.fi(9641)),
                entry.SchemaName == "" ? "" : string.Concat(entry.SchemaName, StringLookup.fi(9641)),
                entry.ObjectName,
                StringLookup.fi(9641));
        }
        else
        {
            // An explicit alias replaces the qualified name completely.
            entry.QuotedAlias = string.Concat(Quote(node.Alias.Value, node.Alias.QuoteType), StringLookup.fi(9641));
            entry.PlainAlias = string.Concat(node.Alias.Value, StringLookup.fi(9641));
        }

        GetEntries().Add(entry);
        base.Visit(node);
    }

    public override void Visit(SchemaObjectFunctionTableReference node)
    {
        if (Contains(currentDerivedTable, node))
        {
            return;
        }

        DerivedTableInfo entry = new DerivedTableInfo();
        SchemaObjectName schemaObject = node.SchemaObject;
        entry.ObjectName = schemaObject.BaseIdentifier.Value;
        entry.QuotedName = Quote(schemaObject.BaseIdentifier.Value, schemaObject.BaseIdentifier.QuoteType);
        entry.IsDistinct = IntConstants.fm(1) != 0;

        if (node.SchemaObject.ServerIdentifier != null)
        {
            string serverName = node.SchemaObject.ServerIdentifier.Value;
            entry.QuotedServer = Quote(serverName, node.SchemaObject.ServerIdentifier.QuoteType);
            entry.ServerName = serverName;
        }

        if (node.SchemaObject.DatabaseIdentifier != null)
        {
            entry.QuotedDatabase = Quote(schemaObject.DatabaseIdentifier.Value, schemaObject.DatabaseIdentifier.QuoteType);
            entry.DatabaseName = schemaObject.DatabaseIdentifier.Value;
        }

        if (schemaObject.SchemaIdentifier != null)
        {
            entry.QuotedSchema = Quote(schemaObject.SchemaIdentifier.Value, schemaObject.SchemaIdentifier.QuoteType);
            entry.SchemaName = schemaObject.SchemaIdentifier.Value;
        }

        // Unlike a named table, a function call with no alias gets empty alias strings rather than
        // a name built from its parts.
        entry.QuotedAlias = node.Alias == null
            ? ""
            : string.Concat(Quote(node.Alias.Value, node.Alias.QuoteType), StringLookup.fi(9647));
        entry.PlainAlias = node.Alias == null
            ? ""
            : string.Concat(node.Alias.Value, StringLookup.fi(9647));

        // Column aliases are kept in their written order, each one quoted with its own quote type.
        entry.ColumnNames = node.Columns.Select(column => Quote(column.Value, column.QuoteType)).ToList();
        GetEntries().Add(entry);
        base.Visit(node);
    }
}
