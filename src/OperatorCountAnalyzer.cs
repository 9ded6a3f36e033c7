using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;

/// <summary>
/// Bad Practice rule identification for plans with high number of operators.
/// </summary>
internal sealed class OperatorCountAnalyzer : AnalysisRuleBase
{
    /// <summary>
    /// Run rule.
    /// </summary>
    /// <param name="xmlAttributes">List of each plan operators attributes.</param>
    /// <returns>List of breakdowns found after running rule.</returns>
    public override IList<InvoiceLine> Analyze(IList<PageCache> xmlAttributes)
    {

        // An empty result list, not null, means the rule found nothing.
        List<InvoiceLine> breakdown = new List<InvoiceLine>();
        int count = xmlAttributes.Count;
        // Strictly greater, so a plan with exactly the configured maximum of operators is not
        // reported.
        if (count > EPACustomSettings.Default().MaxNumberOfPlanOperators)
        {
            InvoiceLine line = new InvoiceLine();
            line.SetWeight(IntConstants.fp(11));
            // The label carries the actual operator count, for example "42 operators".
            line.SetLabel(""+count.ToString()+ " operators");
            line.SetCategory("Reduce number of operators in query plan.");
            breakdown.Add(line);

        }
        return breakdown;
    }
}
