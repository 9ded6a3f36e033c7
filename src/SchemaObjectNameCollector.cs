/*
 * Finds the multipart object name at a given line and column of a parsed T-SQL script. The
 * constructor hands the position to the base visitor, each Visit overload checks SpansTarget, and
 * a match records a SchemaObjectName that GetObjectName returns after traversal. Each later match
 * overwrites the earlier one, and the result stays null if nothing matched.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class SchemaObjectNameCollector : FragmentPositionVisitor
{
    private SchemaObjectName objectName;

    public SchemaObjectName GetObjectName()
    {
        return this.objectName;
    }

    private void SetObjectName(SchemaObjectName name)
    {
        this.objectName = name;
    }

    public SchemaObjectNameCollector(int line, int column) : base(line, column)
    {
    }

    public override void Visit(ColumnReferenceExpression node)
    {
        if (!this.SpansTarget(node))
        {
            return;
        }
        // For t.Col the recorded name is [t, Col], so the column itself becomes the last
        // identifier.
        if (node.MultiPartIdentifier != null)
        {
            SchemaObjectName schemaObjectName = new SchemaObjectName();
            foreach (Identifier identifier in node.MultiPartIdentifier.Identifiers)
            {
                schemaObjectName.Identifiers.Add(identifier);
            }
            this.SetObjectName(schemaObjectName);
        }
        base.Visit(node);
    }

    public override void Visit(FunctionCall node)
    {
        if (!this.SpansTarget(node))
        {
            return;
        }
        SchemaObjectName schemaObjectName = new SchemaObjectName();
        // Only a multipart call target adds a prefix, so dbo.GetTotal(x) gives [dbo, GetTotal]
        // while GetTotal(x) gives [GetTotal].
        MultiPartIdentifierCallTarget callTarget = node.CallTarget as MultiPartIdentifierCallTarget;
        if (callTarget != null)
        {
            MultiPartIdentifier multiPartIdentifier = callTarget.MultiPartIdentifier;
            if (multiPartIdentifier != null)
            {
                foreach (Identifier identifier in multiPartIdentifier.Identifiers)
                {
                    schemaObjectName.Identifiers.Add(identifier);
                }
            }
        }
        schemaObjectName.Identifiers.Add(node.FunctionName);
        this.SetObjectName(schemaObjectName);
        base.Visit(node);
    }

    public override void Visit(SchemaObjectName node)
    {
        if (!this.SpansTarget(node))
        {
            return;
        }
        // Stores the parsed node itself rather than building a new name from its identifiers.
        this.SetObjectName(node);
        base.Visit(node);
    }
}
