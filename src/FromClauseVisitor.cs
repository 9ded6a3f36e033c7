using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Collects table references from the first FROM clause it visits, passing on the TargetLine and
/// TargetColumn given to the base visitor.
/// </summary>
internal sealed class FromClauseVisitor : FragmentPositionVisitor
{
  private bool visited;
  private List<DerivedTableInfo> variableEntries;
  private List<DerivedTableInfo> results;

  public List<DerivedTableInfo> GetResults()
  {
    return this.results;
  }

  private void SetResults(List<DerivedTableInfo> value)
  {
    this.results = value;
  }

  public FromClauseVisitor(int line, int column, List<DerivedTableInfo> variableEntries)
    : base(line, column)
  {
    this.SetResults(new List<DerivedTableInfo>());
    this.variableEntries = variableEntries;
  }

  public override void Visit(FromClause @from)
  {
    // Once one FROM clause is collected, later FROM clauses are skipped entirely, including their
    // children, so subqueries never add entries.
    if (this.visited)
      return;
    TableReferenceCollector collector = new TableReferenceCollector(this.TargetLine, this.TargetColumn);
    // Variable entries are passed to the collector before it walks the clause, so that table
    // variables in it are found.
    collector.SetVariableEntries(this.variableEntries);
    @from.Accept(collector);
    this.GetResults().AddRange(collector.GetEntries());
    this.visited = true;
    base.Visit(@from);
  }
}
