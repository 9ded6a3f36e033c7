/*
 * Fills in column lists for derived-table entries that name a common table expression. When a WITH
 * clause is visited and the entry list is not empty, each CTE is matched to an entry by its name.
 * A matched entry is marked distinct and gets column names, taken from the CTE's explicit column
 * list if there is one, otherwise from the select list of the leftmost query specification in its
 * query. The list passed to the constructor is changed in place and read back through GetItems.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class CteColumnVisitor : FragmentPositionVisitor
{
  private List<DerivedTableInfo> items;

  public List<DerivedTableInfo> GetItems()
  {
    return this.items;
  }

  private void SetItems(List<DerivedTableInfo> value)
  {
    this.items = value;
  }

  public CteColumnVisitor(List<DerivedTableInfo> items, int line, int column)
    : base(line, column)
  {
    this.SetItems(items);
  }

  public override void Visit(WithCtesAndXmlNamespaces @with)
  {
    // With no entries nothing can match, so the method returns here and the base visit of the
    // clause is skipped too.
    if (this.GetItems().Count == 0)
      return;
    using (IEnumerator<CommonTableExpression> cteEnumerator = @with.CommonTableExpressions.GetEnumerator())
    {
      while (cteEnumerator.MoveNext())
      {
        CteBinding binding = new CteBinding();
        binding.Cte = cteEnumerator.Current;
        // Only the first entry whose source matches the CTE name, with an empty first part,
        // receives the columns; any later entry with the same name is left unchanged.
        DerivedTableInfo item = this.GetItems().FirstOrDefault<DerivedTableInfo>(binding.MatchesName);
        if (item != null)
        {
          item.IsDistinct = true;
          // An explicit list such as WITH c(a, [b]) takes precedence over the select list, and
          // each identifier keeps its own quote style.
          if (binding.Cte.Columns != null && binding.Cte.Columns.Count > 0)
          {
            using (IEnumerator<Identifier> columnEnumerator = binding.Cte.Columns.GetEnumerator())
            {
              while (columnEnumerator.MoveNext())
              {
                Identifier current = columnEnumerator.Current;
                item.ColumnNames.Add(this.Quote(current.Value, current.QuoteType));
              }
            }
          }
          else if (binding.Cte.QueryExpression != null)
          {
            QuerySpecification expression = null;
            QueryExpression queryExpression = binding.Cte.QueryExpression;
            // Descends through the left side of set operations and through parentheses, so (SELECT
            // x ...) UNION SELECT y yields x; any other node ends the loop with no specification,
            // and no columns are added.
            do
            {
              if (queryExpression is QuerySpecification)
                expression = queryExpression as QuerySpecification;
              else if (queryExpression is BinaryQueryExpression)
                queryExpression = (queryExpression as BinaryQueryExpression).FirstQueryExpression;
              else if (queryExpression is QueryParenthesisExpression)
                queryExpression = (queryExpression as QueryParenthesisExpression).QueryExpression;
              else
                break;
            }
            while (expression == null);
            if (expression != null)
            {
              using (IEnumerator<SelectElement> enumerator = expression.SelectElements.GetEnumerator())
              {
                while (enumerator.MoveNext())
                {
                  SelectElement current = enumerator.Current;
                  // A star is recorded as the literal "*" and is not expanded into columns.
                  if (current is SelectStarExpression)
                    item.ColumnNames.Add("*");
                  else if (current is SelectScalarExpression)
                  {
                    SelectScalarExpression scalarExpression = current as SelectScalarExpression;
                    // An alias wins over the expression; an alias that is neither an identifier
                    // nor a string literal is stored as the text "select <alias> as ".
                    if (scalarExpression.ColumnName != null)
                    {
                      if (scalarExpression.ColumnName.Identifier != null)
                      {
                        Identifier identifier = scalarExpression.ColumnName.Identifier;
                        item.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                      }
                      else if (scalarExpression.ColumnName.ValueExpression is StringLiteral)
                      {
                        string str = FragmentTextExtractor.GetText(scalarExpression.ColumnName);
                        // An alias written as 'total' is re-quoted in square brackets from its
                        // value, while other literal text is added as written.
                        if (str.First<char>() == '\'' && str.Last<char>() == '\'')
                          item.ColumnNames.Add(this.Quote(scalarExpression.ColumnName.Value, QuoteType.SquareBracket));
                        else
                          item.ColumnNames.Add(str);
                      }
                      else
                        item.ColumnNames.Add("select " + FragmentTextExtractor.GetText(scalarExpression.ColumnName) + " as ");
                    }
                    else if (scalarExpression.Expression is ColumnReferenceExpression)
                    {
                      ColumnReferenceExpression columnReference = scalarExpression.Expression as ColumnReferenceExpression;
                      // Takes the last name part, so t.col yields col; if there are no parts,
                      // nothing is added for this element.
                      Identifier identifier = columnReference.MultiPartIdentifier.Identifiers.LastOrDefault<Identifier>();
                      if (identifier != null)
                        item.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                    }
                    else
                      item.ColumnNames.Add("select " + FragmentTextExtractor.GetText(scalarExpression) + " as ");
                  }
                  else
                    item.ColumnNames.Add("select " + FragmentTextExtractor.GetText(current) + " as ");
                }
              }
            }
          }
        }
      }
    }
    base.Visit(@with);
  }

  /// <summary>
  /// Holds the current CTE so that MatchesName can serve as the predicate passed to FirstOrDefault.
  /// </summary>
  private sealed class CteBinding
  {
    public CommonTableExpression Cte;

    internal bool MatchesName(DerivedTableInfo item)
    {
      return item.MatchesSource("", this.Cte.ExpressionName.Value);
    }
  }
}
