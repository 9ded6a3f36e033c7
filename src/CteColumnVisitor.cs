using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Fills ColumnNames of the given items that name a CTE, using the CTE's declared column list or
/// else its select list.
/// </summary>
internal sealed class CteColumnVisitor : FragmentPositionVisitor
{
  private List<DerivedTableInfo> items;

  public List<DerivedTableInfo> GetItems()
  {
    return this.items;
  }

  private void SetItems(List<DerivedTableInfo> a)
  {
    this.items = a;
  }

  public CteColumnVisitor(List<DerivedTableInfo> a, int o, int c)
    : base(o, c)
  {
    this.SetItems(a);
  }

  public override void Visit(WithCtesAndXmlNamespaces @with)
  {
    // With nothing to match, the WITH clause and its children are not traversed.
    if (this.GetItems().Count == 0)
      return;
    using (IEnumerator<CommonTableExpression> enumerator1 = @with.CommonTableExpressions.GetEnumerator())
    {
      while (enumerator1.MoveNext())
      {
        CteBinding binding = new CteBinding();
        binding.Cte = enumerator1.Current;
        // Only the first item whose source matches the CTE name is filled; other items with the
        // same name stay untouched.
        DerivedTableInfo dbValue = this.GetItems().FirstOrDefault<DerivedTableInfo>(binding.MatchesName);
        if (dbValue != null)
        {
          // This is set on any match, even when no column name can be derived.
          dbValue.IsDistinct = true;
          // A declared list such as "WITH c (x, y)" takes precedence over the select list.
          if (binding.Cte.Columns != null && binding.Cte.Columns.Count > 0)
          {
            using (IEnumerator<Identifier> enumerator2 = binding.Cte.Columns.GetEnumerator())
            {
              while (enumerator2.MoveNext())
              {
                Identifier current = enumerator2.Current;
                dbValue.ColumnNames.Add(this.Quote(current.Value, current.QuoteType));
              }
            }
          }
          else if (binding.Cte.QueryExpression != null)
          {
            QuerySpecification expression = (QuerySpecification) null;
            QueryExpression queryExpression = binding.Cte.QueryExpression;
            // Follows only the left operand of UNION, EXCEPT or INTERSECT and unwraps parentheses,
            // so "(SELECT a ...) UNION SELECT b ..." yields column a. Any other query kind stops
            // the search.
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
                  // A star is stored as the literal "*", not expanded.
                  if (current is SelectStarExpression)
                    dbValue.ColumnNames.Add("*");
                  else if (current is SelectScalarExpression)
                  {
                    SelectScalarExpression scalarExpression = current as SelectScalarExpression;
                    if (scalarExpression.ColumnName != null)
                    {
                      if (scalarExpression.ColumnName.Identifier != null)
                      {
                        Identifier identifier = scalarExpression.ColumnName.Identifier;
                        dbValue.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                      }
                      else if (scalarExpression.ColumnName.ValueExpression is StringLiteral)
                      {
                        string str = FragmentTextExtractor.GetText(scalarExpression.ColumnName);
                        // An alias written as 'name' is re-quoted with brackets, and any other
                        // literal alias is kept as written.
                        if (str.First<char>() == '\'' && str.Last<char>() == '\'')
                          dbValue.ColumnNames.Add(this.Quote(scalarExpression.ColumnName.Value, QuoteType.SquareBracket));
                        else
                          dbValue.ColumnNames.Add(str);
                      }
                      else
                        dbValue.ColumnNames.Add("select " + FragmentTextExtractor.GetText((TSqlFragment) scalarExpression.ColumnName) + " as ");
                    }
                    else if (scalarExpression.Expression is ColumnReferenceExpression)
                    {
                      ColumnReferenceExpression expression1 = scalarExpression.Expression as ColumnReferenceExpression;
                      // Takes the last part of a multipart name, so "t.dbo.col" gives "col".
                      Identifier identifier = expression1.MultiPartIdentifier.Identifiers.LastOrDefault<Identifier>();
                      if (identifier != null)
                        dbValue.ColumnNames.Add(this.Quote(identifier.Value, identifier.QuoteType));
                    }
                    else
                      dbValue.ColumnNames.Add("select " + FragmentTextExtractor.GetText((TSqlFragment) scalarExpression) + " as ");
                  }
                  else
                    dbValue.ColumnNames.Add("select " + FragmentTextExtractor.GetText((TSqlFragment) current) + " as ");
                }
              }
            }
          }
        }
      }
    }
    base.Visit(@with);
  }

  private sealed class CteBinding
  {
    public CommonTableExpression Cte;

    internal bool MatchesName(DerivedTableInfo a)
    {
      return a.MatchesSource("", this.Cte.ExpressionName.Value);
    }
  }
}
