using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Reports a finding when the first matching setting holds a particular value
/// </summary>
internal sealed class FirstLabelBuilder : AnalysisRuleBase
{
    /// <summary>
    /// Builds the findings for the given operators
    /// </summary>
    /// <param name="operators">The plan's operators</param>
    /// <returns>Findings</returns>
    public override IList<InvoiceLine> Analyze(IList<PageCache> operators)
    {
        string value = (from op in operators
                        from entry in op.GetAttributes()
                        where entry.Key == StringLookup.fi(59982)
                        select entry.Value).FirstOrDefault();

        var result = new List<InvoiceLine>();

        if (value != null && value == StringLookup.fi(60186))
        {
            var line = new InvoiceLine();
            line.SetWeight(IntConstants.fp(1));
            line.SetLabel(StringLookup.fi(60177));
            line.SetCategory(StringLookup.fi(60323));
            result.Add(line);
        }

        return result;
    }
}
