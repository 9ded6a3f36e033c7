/*
 * Walks a parsed T-SQL script as a ScriptDom visitor and records a warning for each risky
 * statement: TRUNCATE, UPDATE or DELETE with no WHERE clause, DROP TABLE and DROP DATABASE, each
 * switched on by an EdPlusSettings flag, with temp tables optionally excused. Transaction
 * statements only adjust a running open-transaction count and remember the first opener. After the
 * visit, CollectWarnings turns a still-positive count into one extra warning and returns all
 * warnings sorted by script offset. CreateWarnStatementFromFragment builds every record from the
 * statement's tokens and position.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Visits all scripting statements detecting unsafe scripts. 
/// </summary>
internal sealed class UnsafeStatementChecker : FragmentPositionVisitor
{
    /// <summary>
    /// Warnings gathered during the visit; CollectWarnings adds at most one more before returning
    /// them sorted.
    /// </summary>
    private List<ExecutionTrackedRecord> _foundWarnStatements;
    /// <summary>
    /// Net count of BEGIN and SAVE TRANSACTION minus COMMIT and named ROLLBACK; an unnamed ROLLBACK
    /// resets it to zero.
    /// </summary>
    private int _openTxCount;
    /// <summary>
    /// First BEGIN or SAVE seen since the last reset; it is the statement reported when a
    /// transaction is left open.
    /// </summary>
    private TransactionStatement _firstTx;

    public UnsafeStatementChecker(int line, int column) : base(line, column)
    {
        _foundWarnStatements = new List<ExecutionTrackedRecord>();
    }

    public List<ExecutionTrackedRecord> CollectWarnings()
    {
        // A positive count means more openers than closers, e.g. BEGIN, BEGIN, COMMIT leaves 1 and
        // yields one warning at the first BEGIN.
        if (EdPlusSettings.Instance.CheckForOpenTx && _openTxCount > 0)
        {
            if (_firstTx != null)
            {
                _foundWarnStatements.Add(CreateWarnStatementFromFragment(_firstTx, TargetLine));
            }
        }

        // Offset holds the statement's character offset, so warnings come back in script order.
        return _foundWarnStatements.OrderBy(warning => warning.Offset).ToList();
    }

    public override void Visit(BeginTransactionStatement node)
    {
        if (EdPlusSettings.Instance.CheckForOpenTx)
        {
            if (_firstTx == null)
            {
                _firstTx = node;
            }
            _openTxCount++;
        }
    }
    public override void Visit(SaveTransactionStatement node)
    {
        if (EdPlusSettings.Instance.CheckForOpenTx)
        {
            if (_firstTx == null)
            {
                _firstTx = node;
            }
            _openTxCount++;
        }
    }
    public override void Visit(CommitTransactionStatement node)
    {
        if (EdPlusSettings.Instance.CheckForOpenTx) { _openTxCount--; }
    }
    public override void Visit(RollbackTransactionStatement node)
    {
        if (EdPlusSettings.Instance.CheckForOpenTx)
        {
            // A ROLLBACK without a name clears both the count and the remembered opener; a named
            // one only drops the count by one.
            if (node.Name == null)
            {
                _openTxCount = 0;
                _firstTx = null;
            }
            else
            {
                _openTxCount--;
            }
        }
    }
    public override void Visit(TruncateTableStatement node)
    {
        // With IgnoreTempTables on, a table whose base name starts with '#' is not reported.
        if (EdPlusSettings.Instance.CheckForTruncate &&
                !(EdPlusSettings.Instance.IgnoreTempTables && node.TableName.BaseIdentifier.Value.StartsWith("#")))
        {
            _foundWarnStatements.Add(CreateWarnStatementFromFragment(node, TargetLine));
        }
    }
    public override void Visit(UpdateStatement node)
    {
        // Returns early when the check is off, when a WHERE clause exists, or when the FROM clause
        // holds any reference other than a plain named table, such as a join; e.g. UPDATE t SET x
        // = 1 FROM t JOIN u ON ... is not reported.
        if (!EdPlusSettings.Instance.CheckForUpdateNoWhere ||
            (node.UpdateSpecification.FromClause != null && node.UpdateSpecification.FromClause.TableReferences.Any(reference => !(reference is NamedTableReference))) ||
            node.UpdateSpecification.WhereClause != null) return;

        if (EdPlusSettings.Instance.IgnoreTempTables && IsIgnorableTable(node.UpdateSpecification.Target)) return;

        _foundWarnStatements.Add(CreateWarnStatementFromFragment(node, TargetLine));
    }
    public override void Visit(DeleteStatement node)
    {
        // Same three early exits as the UPDATE visit, applied to the delete specification.
        if (!EdPlusSettings.Instance.CheckForDeleteNoWhere ||
            (node.DeleteSpecification.FromClause != null && node.DeleteSpecification.FromClause.TableReferences.Any(reference => !(reference is NamedTableReference))) ||
            node.DeleteSpecification.WhereClause != null) return;

        if (EdPlusSettings.Instance.IgnoreTempTables && IsIgnorableTable(node.DeleteSpecification.Target)) return;

        _foundWarnStatements.Add(CreateWarnStatementFromFragment(node, TargetLine));
    }
    public override void Visit(DropTableStatement node)
    {
        // A multi-table DROP is excused only if all listed names start with '#'; one permanent
        // table among them still triggers the warning.
        if (EdPlusSettings.Instance.CheckForDropTable &&
            !(EdPlusSettings.Instance.IgnoreTempTables && node.Objects.All(table => table.BaseIdentifier.Value.StartsWith("#"))
            )) {
            _foundWarnStatements.Add(CreateWarnStatementFromFragment(node, TargetLine));
        }
    }
    public override void Visit(DropDatabaseStatement node)
    {
        // Uses the CheckForDropTable flag, the same one that governs DROP TABLE.
        if (EdPlusSettings.Instance.CheckForDropTable)
        {
            _foundWarnStatements.Add(CreateWarnStatementFromFragment(node, TargetLine));
        }
    }

    /// <summary>
    /// True for a named target whose base name starts with '#' or a table variable whose name
    /// starts with '@'; any other reference kind returns false.
    /// </summary>
    bool IsIgnorableTable(TableReference target)
    {
        if (target is NamedTableReference namedTarget)
        {
            return namedTarget.SchemaObject.BaseIdentifier.Value.StartsWith("#");
        }
        if (target is VariableTableReference variableTarget)
        {
            return variableTarget.Variable.Name.StartsWith("@");
        }
        return false;
    }

    ExecutionTrackedRecord CreateWarnStatementFromFragment(TSqlStatement statement, int line)
    {
        ExecutionTrackedRecord foundWarnStatement = new ExecutionTrackedRecord();
        foundWarnStatement.Name = StringLookup.fi(117522);

        // Takes only this statement's tokens from the whole script stream, inclusive at both ends;
        // e.g. FirstTokenIndex 4 and LastTokenIndex 9 give six tokens.
        var tokens = statement.ScriptTokenStream.Skip(statement.FirstTokenIndex).Take(statement.LastTokenIndex - statement.FirstTokenIndex + 1);
        // The label is the statement text rebuilt by joining those tokens, after one character is
        // swapped for another in each token.
        foundWarnStatement.Label = string.Join("", tokens.Select(token => token.Text.Replace((char)IntConstants.fm(52), (char)IntConstants.fm(43))).ToList());

        foundWarnStatement.Description = string.Format(StringLookup.fi(117525), statement.StartLine + line, statement.StartColumn);
        // Offset is the key CollectWarnings sorts on.
        foundWarnStatement.Offset = statement.StartOffset;

        // The name chosen here replaces the default set above; statement types not listed keep
        // that default.
        if (statement is DeleteStatement)
        {
            foundWarnStatement.Name = StringLookup.fi(117754);
        }
        else if (statement is TruncateTableStatement)
        {
            foundWarnStatement.Name = StringLookup.fi(117746);
        }
        else if (statement is UpdateStatement)
        {
            foundWarnStatement.Name = StringLookup.fi(117704);
        }
        else if (statement is DropTableStatement)
        {
            foundWarnStatement.Name = StringLookup.fi(117696);
        }
        else if (statement is DropDatabaseStatement)
        {
            foundWarnStatement.Name = StringLookup.fi(117724);
        }
        else if (statement is TransactionStatement)
        {
            // Transaction warnings replace the statement text built above with a fixed label.
            foundWarnStatement.Name = StringLookup.fi(117677);
            foundWarnStatement.Label = StringLookup.fi(117688);
        }

        return foundWarnStatement;
    }
}
