using System;
using System.Collections.Generic;
using System.Linq;
using SSMSToolsPackFeatures.SqlEPA;

/// <summary>
/// Rule that reports rows whose row count lies strictly between the lowest and highest row count of the selected rows.
/// </summary>
internal sealed partial class RowCountAnalyzer : AnalysisRuleBase
{
    /// <summary>
    /// Run rule.
    /// </summary>
    /// <param name="rows">List of each plan operators attributes.</param>
    /// <returns>List of breakdowns found after running rule.</returns>
    public override IList<PlanFinding> Analyze(IList<PlanOperator> rows)
    {
        RowRangeFilter filter = new RowRangeFilter();
        List<PlanFinding> breakdown = new List<PlanFinding>();
        filter.IsEnabled = false;
        // Each row is paired with each of its attributes, so a row with several matching
        // attributes appears in Rows more than once.
        filter.Rows = rows
            .SelectMany(row => row.GetAttributes(), (row, pair) => new Partner<PlanOperator, KeyValuePair<string, string>>(row, pair))
            .Where(filter.Matches)
            .Select(match => match.GetFirst());

        // Rows is a deferred query and is re-run by each Count, Min, Max and Except call.
        if (filter.Rows.Count() == 0)
        {
            return breakdown;
        }

        // Both bounds are strict and selected rows are excluded, so with selected counts 10 and 50
        // a row of 30 is reported but rows of 10 or 50 are not.
        IEnumerable<PlanOperator> between = rows.Where(filter.IsWithinRange).Except(filter.Rows);
        if (between.Count() == 0)
        {
            return breakdown;
        }

        // All rows in range go into a single line, each on its own line of the label.
        PlanFinding line = new PlanFinding();
        line.SetWeight(IntConstants.fp(10));
        line.SetLabel("");
        line.SetCategory("");
        foreach (PlanOperator row in between)
        {
            line.SetLabel(line.GetLabel() + Environment.NewLine + row.GetNodeId().ToString() + "" + row.GetName());
        }
        breakdown.Add(line);
        return breakdown;
    }

    private sealed partial class RowRangeFilter
    {
        public bool IsEnabled;
        public IEnumerable<PlanOperator> Rows;

        internal bool Matches(Partner<PlanOperator, KeyValuePair<string, string>> match)
        {
            // A row is selected by each of its attributes that reads as a flag equal to IsEnabled.
            bool flag;
            return bool.TryParse(match.GetSecond().Value, out flag) && flag == IsEnabled;
        }

        /// <summary>
        /// Determines if the row count lies strictly between the lowest and highest row count of the selected rows.
        /// </summary>
        internal bool IsWithinRange(PlanOperator row)
        {
            return row.GetNodeId() > Rows.Min(r => r.GetNodeId()) && row.GetNodeId() < Rows.Max(r => r.GetNodeId());
        }
    }
}
