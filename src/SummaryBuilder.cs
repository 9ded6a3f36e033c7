using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Sums a numeric reading over all operators and reports a finding when it exceeds a limit
/// </summary>
internal sealed class SummaryBuilder : AnalysisRuleBase
{
    /// <summary>
    /// Builds the findings for the given operators
    /// </summary>
    /// <param name="operators">The plan's operators</param>
    /// <returns>Findings</returns>
    public override IList<InvoiceLine> Analyze(IList<PageCache> operators)
    {
        double total = (from op in operators
                        from entry in op.GetAttributes()
                        where entry.Key == StringLookup.fi(60175)
                        select Convert.ToDouble(entry.Value)).Sum();

        var result = new List<InvoiceLine>();

        if (total <= IntConstants.fp(9))
            return result;

        var line = new InvoiceLine();
        line.SetWeight(IntConstants.fp(7));
        line.SetLabel(string.Concat(
            StringLookup.fi(58419),
            (total * IntConstants.fp(8)).ToString(StringLookup.fi(58605)),
            StringLookup.fi(58599),
            Environment.NewLine,
            StringLookup.fi(58574)));
        line.SetCategory(StringLookup.fi(60280));
        result.Add(line);

        return result;
    }
}
