/*
 * Walks a T-SQL script tree and remembers the statement, query specification and SELECT *
 * expression that the base class's SpansTarget matches against the line and column given to the
 * constructor. The three Visit overrides fill private fields through setters, and the public
 * getters read them back after the tree has accepted the visitor. Before that, or when nothing
 * matches, the getters return null. GetFromClause derives its result from the stored query
 * specification.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

//-------------------------------------
// CLASS QueryTreeVisitor
//-------------------------------------
internal sealed class QueryTreeVisitor : FragmentPositionVisitor
{
  /// <summary>
  /// Each field is overwritten whenever another matching node of its type is visited, so it holds
  /// the last match in visiting order, which for nested queries is normally the innermost one.
  /// </summary>
  private StatementWithCtesAndXmlNamespaces _statementWithCtesAndXmlNamespaces;
  private QuerySpecification _querySpecification;
  private SelectStarExpression _selectStarExpression;

  //-------------------------------------
  // CONSTRUCTOR QueryTreeVisitor
  //-------------------------------------
  public QueryTreeVisitor(int line, int column)
    : base(line, column)
  {
  }

  //-------------------------------------
  // METHOD GetStatement
  //-------------------------------------
  public StatementWithCtesAndXmlNamespaces GetStatement()
  {
    return _statementWithCtesAndXmlNamespaces;
  }

  //-------------------------------------
  // METHOD SetStatement
  //-------------------------------------
  private void SetStatement(StatementWithCtesAndXmlNamespaces value)
  {
    _statementWithCtesAndXmlNamespaces = value;
  }

  //-------------------------------------
  // METHOD GetQuerySpecification
  //-------------------------------------
  public QuerySpecification GetQuerySpecification()
  {
    return _querySpecification;
  }

  //-------------------------------------
  // METHOD SetQuerySpecification
  //-------------------------------------
  private void SetQuerySpecification(QuerySpecification value)
  {
    _querySpecification = value;
  }

  //-------------------------------------
  // METHOD GetSelectStar
  //-------------------------------------
  public SelectStarExpression GetSelectStar()
  {
    return _selectStarExpression;
  }

  //-------------------------------------
  // METHOD SetSelectStar
  //-------------------------------------
  private void SetSelectStar(SelectStarExpression value)
  {
    _selectStarExpression = value;
  }

  //-------------------------------------
  // METHOD GetFromClause
  //-------------------------------------
  public FromClause GetFromClause()
  {
    // Null covers two cases: no query specification matched, or the matched one has no FROM, as in
    // SELECT 1.
    if (GetQuerySpecification() != null)
      return GetQuerySpecification().FromClause;
    else
      return null;
  }

  //-------------------------------------
  // METHOD Visit
  //-------------------------------------
  public override void Visit(SelectStarExpression node)
  {
    if (SpansTarget(node))
      SetSelectStar(node);
    // Calling the base after recording keeps whatever handling the base class has for this node
    // type.
    base.Visit(node);
  }

  //-------------------------------------
  // METHOD Visit
  //-------------------------------------
  public override void Visit(StatementWithCtesAndXmlNamespaces node)
  {
    if (SpansTarget(node))
      SetStatement(node);
    base.Visit(node);
  }

  //-------------------------------------
  // METHOD Visit
  //-------------------------------------
  public override void Visit(QuerySpecification node)
  {
    if (SpansTarget(node))
      SetQuerySpecification(node);
    base.Visit(node);
  }
}
