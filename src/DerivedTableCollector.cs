/*
 * Builds one DerivedTableInfo entry for a derived table, holding its alias and the names of the
 * columns it exposes. The constructor stores the derived table and passes the line and column to
 * the base visitor. The Visit overrides then fill that entry, and GetResults returns it. For a
 * binary query expression such as a UNION, only the first query specification contributes. The
 * collected and firstBranchCollected flags make later Visit(QuerySpecification) calls return
 * without adding anything, so the list holds at most one entry.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Patterns.Diagnostics;

[Log]
internal sealed class DerivedTableCollector : FragmentPositionVisitor
{
    #region Fields
    /// <summary>
    /// Supplies the alias and explicit column list copied into the entry; it is not the node being
    /// visited.
    /// </summary>
    private QueryDerivedTable derivedTable;
    /// <summary>
    /// Set once an entry has been added, so any further query specification is skipped.
    /// </summary>
    private bool collected;
    /// <summary>
    /// Set after the first branch of a binary query expression has been visited directly; from then
    /// on Visit(QuerySpecification) returns at once.
    /// </summary>
    private bool firstBranchCollected;

    private List<DerivedTableInfo> results;
    #endregion

    #region Public Methods
    /// <summary>
    /// Returns the list the visitor fills, not a copy, so reading it before traversal gives an
    /// empty list.
    /// </summary>
    public List<DerivedTableInfo> GetResults()
    {
        return this.results;
    }
    #endregion

    #region Private Methods
    private void SetResults(List<DerivedTableInfo> value)
    {
        this.results = value;
    }
    #endregion

    #region Constructor
    public DerivedTableCollector(QueryDerivedTable derivedTable, int line, int column)
        : base(line, column)
    {
        SetResults(new List<DerivedTableInfo>());

        this.derivedTable = derivedTable;

        this.collected = false;
    }

    /// <summary>
    /// The first branch is visited before the flag is set, so that branch produces the entry; any
    /// query specification reached after the flag is set adds nothing.
    /// </summary>
    public override void Visit(BinaryQueryExpression node)
    {
        if (node.FirstQueryExpression is QuerySpecification)
        {
            Visit(node.FirstQueryExpression as QuerySpecification);
            this.firstBranchCollected = true;
        }

        base.Visit(node);
    }

    public override void Visit(QuerySpecification node)
    {
        // only the first query specification is collected
        if (this.firstBranchCollected)
        {
            return;
        }

        if (this.collected)
        {
            return;
        }

        DerivedTableInfo entry;
        entry = new DerivedTableInfo();
        // Overrides the constructor default of true, so entries built here are never marked
        // distinct.
        entry.IsDistinct = false;

        if (this.derivedTable.Alias != null)
        {
            entry.QuotedAlias = string.Format("{0}{1}", this.Quote(this.derivedTable.Alias.Value, this.derivedTable.Alias.QuoteType), "");

            // The plain alias keeps the text without quotes, e.g. [My T] gives My T.
            entry.PlainAlias = $"{this.derivedTable.Alias.Value}";
        }

        else
        {
            entry.QuotedAlias = "";
            entry.PlainAlias = "";
        }

        // Explicit column renames, when given, are the columns; the SELECT names are read only
        // when there are none.
        entry.ColumnNames = this.derivedTable.Columns.Select(this.Quote).ToList();

        // The entry is added before its columns are filled; the list holds the same object, so the
        // names added below still appear in the results.
        this.GetResults().Add(entry);

        // The predicate ignores the element, so an explicit column list filters out every select
        // element, and with none every element is read.
        foreach (SelectElement selectElement in node.SelectElements.Where(element => this.derivedTable.Columns.Count == 0))
        {
            if (selectElement is SelectScalarExpression)
            {
                SelectScalarExpression scalarExpression = selectElement as SelectScalarExpression;

                // An AS alias takes precedence over the expression when naming the column.
                if (scalarExpression.ColumnName != null)
                {
                    if (scalarExpression.ColumnName.Identifier != null)
                    {
                        Identifier identifier = scalarExpression.ColumnName.Identifier;
                        entry.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                    }
                    
                    else if (scalarExpression.ColumnName.ValueExpression is StringLiteral)
                    {
                        // The alias's source text, quotes included, is checked rather than its
                        // Value.
                        var literal = FragmentTextExtractor.GetText(scalarExpression.ColumnName);

                        // Quoted literal aliases are turned into bracketed names
                        if (literal.First() == '\'' && literal.Last() == '\'')
                        {
                            entry.ColumnNames.Add(this.Quote(scalarExpression.ColumnName.Value, QuoteType.SquareBracket));
                        }

                        else
                        {
                            // Text not wrapped in single quotes is used exactly as written, with
                            // no extra quoting.
                            entry.ColumnNames.Add(literal);
                        }
                    }

                    else
                    {
                        // Any other alias form is its source text wrapped in square brackets.
                        entry.ColumnNames.Add($"[{FragmentTextExtractor.GetText(scalarExpression.ColumnName)}]");
                    }

                }

                else if (scalarExpression.Expression is ColumnReferenceExpression)
                {
                    // Only the last part of a multi-part name is kept, e.g. SELECT t.Col gives Col
                    // with its original quote style.
                    Identifier identifier = (scalarExpression.Expression as ColumnReferenceExpression).MultiPartIdentifier.Identifiers.Last();
                    entry.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                }
                else
                {
                    // An unnamed expression uses its whole source text in brackets, e.g. a + 1
                    // becomes [a + 1].
                    entry.ColumnNames.Add(string.Format("[{0}]", FragmentTextExtractor.GetText(selectElement)));
                }
            }

            else if (selectElement is SelectStarExpression)
            {
                // A star is kept literally; its columns are not expanded.
                entry.ColumnNames.Add("*");
            }

            else
            {
                entry.ColumnNames.Add(string.Format("[{0}]", FragmentTextExtractor.GetText(selectElement)));
            }
        }

        // Marks the entry as done so any query specification visited later returns early.
        this.collected = true;

        base.Visit(node);
    }

    // Quotes the column renames in the CTE statement e.g. WITH Cte ([test]) AS
    private string Quote(Identifier identifier)
    {
        return this.Quote(identifier.Value, identifier.QuoteType);
    }
    #endregion
}
