using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// Walks a query fragment and records one entry per defining query: the alias, the explicit column
/// list, then a bracket-quoted name for each element of the first SELECT.
/// </summary>
[Log]
internal sealed class DerivedTableCollector : FragmentPositionVisitor
{
    #region Fields
    private QueryDerivedTable CTE;
    /// <summary>
    /// Set after the first query specification is processed, so nested specifications reached by
    /// the base visit are skipped.
    /// </summary>
    private bool isColumnalias;
    /// <summary>
    /// Set once the left branch of a set operation is collected, so the right branch never adds a
    /// second entry.
    /// </summary>
    private bool once;

    private List<DerivedTableInfo> _queryFields;
    #endregion

    #region Public Methods
    public List<DerivedTableInfo> GetResults()
    {
        return this._queryFields;
    }
    #endregion

    #region Private Methods
    private void SetResults(List<DerivedTableInfo> QueryFields)
    {
        this._queryFields = QueryFields;
    }
    #endregion

    #region Constructor
    public DerivedTableCollector(QueryDerivedTable CTE, int StartOffSet, int FragmentLength)
        : base(StartOffSet, FragmentLength)
    {
        SetResults(new List<DerivedTableInfo>());

        this.CTE = CTE;

        this.isColumnalias = false;
    }

    public override void Visit(BinaryQueryExpression node)
    {
        if (node.FirstQueryExpression is QuerySpecification)
        {
            // The left operand is visited first; for UNION and similar queries the column names
            // come from the first SELECT only.
            Visit(node.FirstQueryExpression as QuerySpecification);
            this.once = true;
        }

        base.Visit(node);
    }

    public override void Visit(QuerySpecification node)
    {
        // only the first query specification is collected
        if (this.once)
        {
            return;
        }

        if (this.isColumnalias)
        {
            return;
        }

        // One entry is added per collected query, before its select elements are read.
        DerivedTableInfo queryfield;
        queryfield = new DerivedTableInfo();
        queryfield.IsDistinct = false;

        if (this.CTE.Alias != null)
        {
            queryfield.QuotedAlias = string.Format("{0}{1}", this.Quote(this.CTE.Alias.Value, this.CTE.Alias.QuoteType), "");

            queryfield.PlainAlias = $"{this.CTE.Alias.Value}";
        }

        else
        {
            queryfield.QuotedAlias = "";
            queryfield.PlainAlias = "";
        }

        // Explicit column renames, when given, are the columns; the SELECT names are read only
        // when there are none.
        queryfield.ColumnNames = this.CTE.Columns.Select(this.Quote).ToList();

        this.GetResults().Add(queryfield);

        foreach (SelectElement selectElement in node.SelectElements.Where(element => this.CTE.Columns.Count == 0))
        {
            if (selectElement is SelectScalarExpression)
            {
                SelectScalarExpression scalarExpression = selectElement as SelectScalarExpression;

                if (scalarExpression.ColumnName != null)
                {
                    if (scalarExpression.ColumnName.Identifier != null)
                    {
                        Identifier identifier = scalarExpression.ColumnName.Identifier;
                        queryfield.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                    }
                    
                    else if (scalarExpression.ColumnName.ValueExpression is StringLiteral)
                    {
                        // The raw text is used here to tell a quoted literal alias, such as 'x',
                        // from other forms.
                        var literal = FragmentTextExtractor.GetText(scalarExpression.ColumnName);

                        // Quoted literal aliases are turned into bracketed names
                        if (literal.First() == '\'' && literal.Last() == '\'')
                        {
                            queryfield.ColumnNames.Add(this.Quote(scalarExpression.ColumnName.Value, QuoteType.SquareBracket));
                        }

                        else
                        {
                            queryfield.ColumnNames.Add(literal);
                        }
                    }

                    else
                    {
                        // Any other column alias is wrapped in brackets as written, without
                        // re-quoting.
                        queryfield.ColumnNames.Add($"[{FragmentTextExtractor.GetText(scalarExpression.ColumnName)}]");
                    }

                }

                else if (scalarExpression.Expression is ColumnReferenceExpression)
                {
                    // Only the last part of a multi-part name is kept, so t.Col becomes Col.
                    Identifier identifier = (scalarExpression.Expression as ColumnReferenceExpression).MultiPartIdentifier.Identifiers.Last();
                    queryfield.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                }
                else
                {
                    // Unnamed expressions are named by their full source text in brackets, such as
                    // [a + b].
                    queryfield.ColumnNames.Add(string.Format("[{0}]", FragmentTextExtractor.GetText(selectElement)));
                }
            }

            else if (selectElement is SelectStarExpression)
            {
                // A star stays unquoted so later steps can treat it as all columns.
                queryfield.ColumnNames.Add("*");
            }

            else
            {
                queryfield.ColumnNames.Add(string.Format("[{0}]", FragmentTextExtractor.GetText(selectElement)));
            }
        }

        this.isColumnalias = true;

        base.Visit(node);
    }

    // Quotes the column renames in the CTE statement e.g. WITH Cte ([test]) AS
    private string Quote(Identifier identifier)
    {
        return this.Quote(identifier.Value, identifier.QuoteType);
    }
    #endregion
}
