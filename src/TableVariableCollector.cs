/*
 * Walks a T-SQL syntax tree to pick out one statement and to record declared table variables as
 * DerivedTableInfo entries. In position mode the first statement that SpansTarget accepts is kept;
 * with everythingCreate set, each visited statement replaces the previous one. Inline table
 * variable declarations and variables typed by a user-defined type both append to one shared list,
 * read back through GetTableVariables after the walk.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Collections.Generic;

sealed class TableVariableCollector : FragmentPositionVisitor
{
    private bool visited;
    private bool everythingCreate;
    private TSqlStatement statement;
    private List<DerivedTableInfo> tableVariables;

    public TSqlStatement GetStatement()
    {
        return statement;
    }

    private void SetStatement(TSqlStatement value)
    {
        statement = value;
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
    /// The list is created here, and the bool constructor chains to this one, so it exists in both
    /// modes.
    /// </summary>
    public TableVariableCollector(int line, int column) : base(line, column)
    {
        SetTableVariables(new List<DerivedTableInfo>());
    }
    /// <summary>
    /// Passes -1 for line and column, so the position is not meant to select anything in this
    /// mode.
    /// </summary>
    public TableVariableCollector(bool everythingCreate) : this(-1, -1)
    {
        this.everythingCreate = everythingCreate;
    }

    /// <summary>
    /// In everythingCreate mode the kept statement ends as the last one visited; otherwise the
    /// visited flag freezes the first match.
    /// </summary>
    public override void Visit(TSqlStatement node)
    {
        //Make sure that only the first element will be parsed into the AST
        if (everythingCreate)
        {
            SetStatement(node);
        }
        else if (!visited)
        {
            if (SpansTarget(node))
            {
                SetStatement(node);
                visited = true;
            }
        }

        base.Visit(node);
    }

    public override void Visit(DeclareTableVariableBody node)
    {
        DerivedTableInfo varDef = new DerivedTableInfo();

        varDef.IsDistinct = false;
        varDef.QuotedName = Quote(node.VariableName.Value, node.VariableName.QuoteType);
        // For an inline table variable ObjectName and VariableName hold the same name; column
        // names follow declaration order.
        varDef.ObjectName = node.VariableName.Value;

        foreach (ColumnDefinition column in node.Definition.ColumnDefinitions)
        {
            varDef.ColumnNames.Add(column.ColumnIdentifier.Value);
        }

        varDef.VariableName = node.VariableName.Value;

        GetTableVariables().Add(varDef);
    }

    public override void Visit(DeclareVariableElement node)
    {
        // Only variables typed by a user-defined type are recorded, and here ObjectName is the
        // type's name, not the variable's. For a variable of type dbo.MyType, ObjectName is MyType
        // and SchemaName is dbo, while the server and database fields stay unset.
        if (node.DataType is UserDataTypeReference)
        {
            DerivedTableInfo varDef = new DerivedTableInfo();

            // Each optional name part is filled, with its quoted form, only when the type
            // reference contains it.
            if (node.DataType.Name.ServerIdentifier != null)
            {
                string serverName = node.DataType.Name.ServerIdentifier.Value;
                varDef.QuotedServer = Quote(serverName, node.DataType.Name.ServerIdentifier.QuoteType);
                varDef.ServerName = serverName;
            }

            varDef.ObjectName = node.DataType.Name.BaseIdentifier.Value;
            varDef.QuotedName = Quote(node.DataType.Name.BaseIdentifier.Value, node.DataType.Name.BaseIdentifier.QuoteType);
            varDef.VariableName = node.VariableName.Value;

            if (node.DataType.Name.DatabaseIdentifier != null)
            {
                varDef.QuotedDatabase = Quote(node.DataType.Name.DatabaseIdentifier.Value, node.DataType.Name.DatabaseIdentifier.QuoteType);
                varDef.DatabaseName = node.DataType.Name.DatabaseIdentifier.Value;
            }

            if (node.DataType.Name.SchemaIdentifier != null)
            {
                varDef.QuotedSchema = Quote(node.DataType.Name.SchemaIdentifier.Value, node.DataType.Name.SchemaIdentifier.QuoteType);
                varDef.SchemaName = node.DataType.Name.SchemaIdentifier.Value;
            }

            GetTableVariables().Add(varDef);
        }

        base.Visit(node);
    }
}
