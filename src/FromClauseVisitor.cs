using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Collects table references from the first FROM clause it visits within the StartOffset..EndOffset
/// range given to the base visitor.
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

  private void SetResults(List<DerivedTableInfo> a)
  {
    this.results = a;
  }

  public FromClauseVisitor(int a, int o, List<DerivedTableInfo> c)
    : base(a, o)
  {
    this.SetResults(new List<DerivedTableInfo>());
    this.variableEntries = c;
  }

  public override void Visit(FromClause @from)
  {
    // Once one FROM clause is collected, later FROM clauses are skipped entirely, including their
    // children, so subqueries never add entries.
    if (this.visited)
      return;
    TableReferenceCollector collector = new TableReferenceCollector(this.StartOffset, this.EndOffset);
    // Variable entries are passed to the collector before it walks the clause, so that table
    // variables in it are found.
    collector.SetVariableEntries(this.variableEntries);
    ((TSqlFragment) @from).Accept((TSqlFragmentVisitor) collector);
    this.GetResults().AddRange((IEnumerable<DerivedTableInfo>) collector.GetEntries());
    this.visited = true;
    base.Visit(@from);
  }
}
