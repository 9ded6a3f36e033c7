using System;
using System.Collections.Generic;
using System.Linq;
using SSMSToolsPackFeatures.SqlEPA;

/// <summary>
/// Rule that reports operators whose NodeId lies strictly between the lowest and highest NodeId of the selected operators.
/// </summary>
internal sealed partial class RowCountAnalyzer : AnalysisRuleBase
{
    /// <summary>
    /// Run rule.
    /// </summary>
    /// <param name="operators">List of each plan operators attributes.</param>
    /// <returns>List of breakdowns found after running rule.</returns>
    public override IList<InvoiceLine> Analyze(IList<PageCache> operators)
    {
        RowRangeFilter filter = new RowRangeFilter();
        List<InvoiceLine> breakdown = new List<InvoiceLine>();
        filter.IsEnabled = false;
        // Each operator is paired with each of its attributes, so an operator with several matching
        // attributes appears in Selected more than once.
        filter.Selected = operators
            .SelectMany(op => op.GetAttributes(), (op, pair) => new Partner<PageCache, KeyValuePair<string, string>>(op, pair))
            .Where(filter.Matches)
            .Select(match => match.GetFirst());

        // Selected is a deferred query and is re-run by each Count, Min, Max and Except call.
        if (filter.Selected.Count() == 0)
        {
            return breakdown;
        }

        // Both bounds are strict and selected operators are excluded, so with selected NodeIds 10 and 50
        // an operator of 30 is reported but operators of 10 or 50 are not.
        IEnumerable<PageCache> between = operators.Where(filter.IsWithinRange).Except(filter.Selected);
        if (between.Count() == 0)
        {
            return breakdown;
        }

        // All operators in range go into a single line, each on its own line of the label.
        InvoiceLine line = new InvoiceLine();
        line.SetWeight(IntConstants.fp(10));
        line.SetLabel("");
        line.SetCategory("");
        foreach (PageCache op in between)
        {
            line.SetLabel(line.GetLabel() + Environment.NewLine + op.GetNodeId().ToString() + "" + op.GetName());
        }
        breakdown.Add(line);
        return breakdown;
    }

    private sealed partial class RowRangeFilter
    {
        public bool IsEnabled;
        public IEnumerable<PageCache> Selected;

        internal bool Matches(Partner<PageCache, KeyValuePair<string, string>> match)
        {
            // An operator is selected by each of its attributes that reads as a flag equal to IsEnabled.
            bool flag;
            return bool.TryParse(match.GetSecond().Value, out flag) && flag == IsEnabled;
        }

        /// <summary>
        /// Determines if the NodeId lies strictly between the lowest and highest NodeId of the selected operators.
        /// </summary>
        internal bool IsWithinRange(PageCache op)
        {
            return op.GetNodeId() > Selected.Min(o => o.GetNodeId()) && op.GetNodeId() < Selected.Max(o => o.GetNodeId());
        }
    }
}
