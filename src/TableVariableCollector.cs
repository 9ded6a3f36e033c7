using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Collections.Generic;

/// <summary>
/// Visitor over a parsed script that keeps one statement, or the last one visited in "everything"
/// mode, and collects table variables and user-typed variables.
/// </summary>
sealed class TableVariableCollector : FragmentPositionVisitor
{
    private bool visited;
    private bool everythingCreate;
    private TSqlStatement ast;
    private List<DerivedTableInfo> declareVariables;

    public TSqlStatement GetStatement()
    {
        return ast;
    }

    private void SetStatement(TSqlStatement value)
    {
        ast = value;
    }

    public List<DerivedTableInfo> GetTableVariables()
    {
        return declareVariables;
    }

    private void SetTableVariables(List<DerivedTableInfo> value)
    {
        declareVariables = value;
    }

    public TableVariableCollector(int startLine, int endLine) : base(startLine, endLine)
    {
        SetTableVariables(new List<DerivedTableInfo>());
    }
    /// <summary>
    /// Passes -1 for both lines, so the position range is not meant to select anything in this
    /// mode.
    /// </summary>
    public TableVariableCollector(bool everythingCreate) : this(-1, -1)
    {
        this.everythingCreate = everythingCreate;
    }

    public override void Visit(TSqlStatement node)
    {
        //Make sure that only the first element will be parsed into the AST
        if (everythingCreate)
        {
            // Overwritten on every statement, so after the walk this holds the last statement
            // visited.
            SetStatement(node);
        }
        else if (!visited)
        {
            // Once a statement in the line range is kept, later statements are ignored even if
            // they also span it.
            if (SpansTarget(node))
            {
                SetStatement(node);
                visited = true;
            }
        }

        // Still walks children so declarations inside the statement are collected.
        base.Visit(node);
    }

    public override void Visit(DeclareTableVariableBody node)
    {
        DerivedTableInfo varDef = new DerivedTableInfo();

        varDef.IsDistinct = false;
        varDef.SourceSchema = Quote(node.VariableName.Value, node.VariableName.QuoteType);
        varDef.SourceAlias = node.VariableName.Value;

        foreach (ColumnDefinition column in node.Definition.ColumnDefinitions)
        {
            varDef.ColumnNames.Add(column.ColumnIdentifier.Value);
        }

        varDef.Tail = node.VariableName.Value;

        // Collected for every declaration in the script, not only within the kept statement.
        GetTableVariables().Add(varDef);
    }

    public override void Visit(DeclareVariableElement node)
    {
        // Only user-defined types are collected; built-in scalar types are skipped.
        if (node.DataType is UserDataTypeReference)
        {
            DerivedTableInfo varDef = new DerivedTableInfo();

            // Server, database and schema parts are optional, so their fields stay unset when the
            // name omits them.
            if (node.DataType.Name.ServerIdentifier != null)
            {
                string serverName = node.DataType.Name.ServerIdentifier.Value;
                varDef.OwnerName = Quote(serverName, node.DataType.Name.ServerIdentifier.QuoteType);
                varDef.SchemaName = serverName;
            }

            varDef.SourceAlias = node.DataType.Name.BaseIdentifier.Value;
            varDef.SourceSchema = Quote(node.DataType.Name.BaseIdentifier.Value, node.DataType.Name.BaseIdentifier.QuoteType);
            varDef.Tail = node.VariableName.Value;

            if (node.DataType.Name.DatabaseIdentifier != null)
            {
                varDef.Prefix = Quote(node.DataType.Name.DatabaseIdentifier.Value, node.DataType.Name.DatabaseIdentifier.QuoteType);
                varDef.Suffix = node.DataType.Name.DatabaseIdentifier.Value;
            }

            if (node.DataType.Name.SchemaIdentifier != null)
            {
                varDef.Qualifier = Quote(node.DataType.Name.SchemaIdentifier.Value, node.DataType.Name.SchemaIdentifier.QuoteType);
                varDef.SourceName = node.DataType.Name.SchemaIdentifier.Value;
            }

            GetTableVariables().Add(varDef);
        }

        base.Visit(node);
    }
}
