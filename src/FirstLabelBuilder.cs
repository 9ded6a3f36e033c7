using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Reports a finding when the first matching setting holds a particular value
/// </summary>
internal sealed class FirstLabelBuilder : AnalysisRuleBase
{
    /// <summary>
    /// Builds the findings for the given pages
    /// </summary>
    /// <param name="pages">Collected pages</param>
    /// <returns>Findings</returns>
    public override IList<PlanFinding> Analyze(IList<PageCache> pages)
    {
        string value = (from page in pages
                        from entry in page.GetPages()
                        where entry.Key == StringLookup.fi(59982)
                        select entry.Value).FirstOrDefault();

        var result = new List<PlanFinding>();

        if (value != null && value == StringLookup.fi(60186))
        {
            var line = new PlanFinding();
            line.SetWeight(IntConstants.fp(1));
            line.SetLabel(StringLookup.fi(60177));
            line.SetCategory(StringLookup.fi(60323));
            result.Add(line);
        }

        return result;
    }
}
