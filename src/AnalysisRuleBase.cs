using System.Collections.Generic;

/// <summary>
/// A rule of the execution plan analysis that checks the whole plan, all its operators together.
/// </summary>
internal abstract class AnalysisRuleBase
{
    /// <summary>
    /// The findings on the plan that belong to no one operator; none gives an empty list.
    /// </summary>
    public abstract IList<InvoiceLine> Analyze(IList<PageCache> operators);
}
