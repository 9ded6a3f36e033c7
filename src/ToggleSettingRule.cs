using System;
using System.Collections.Generic;

/// <summary>
/// This rule reports an operator whose flag attribute is set.
/// </summary>
internal sealed class ToggleSettingRule : ItemProcessor
{
    /// <summary>
    /// Run rule.
    /// </summary>
    /// <param name="xmlAttributes">Operator attribute list.</param>
    /// <returns>List of breakdowns found when running rule.</returns>
    public override IList<InvoiceLine> Process(PageCache xmlAttributes)
    {
           
        List<InvoiceLine> breakdown = new List<InvoiceLine>();
        // A missing attribute means no finding.
        if (!xmlAttributes.GetPages().ContainsKey("NonParallelPlanReason"))
        {
            return breakdown;
        }

        // Convert.ToBoolean throws a FormatException unless the value is "True" or "False",
        // ignoring case; other text such as a reason description fails here.
        if (Convert.ToBoolean(xmlAttributes.GetPages()["NonParallelPlanReason"]))
        {
            InvoiceLine line = new InvoiceLine();
            line.SetAmount(IntConstants.fp(14));
            line.SetLabel("");
            line.SetCategory("Parallelism can be inhibitor for optimal performance.");
            breakdown.Add(line);
        }
        return breakdown;
    }
}
