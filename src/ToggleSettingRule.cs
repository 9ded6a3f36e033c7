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
        if (!xmlAttributes.GetAttributes().ContainsKey("NonParallelPlanReason"))
        {
            return breakdown;
        }

        // The attribute holds the reason the plan is not parallel, such as MaxDOPSetToOne, which
        // is reported; a value of True or False (any case) is read as a flag.
        bool flag;
        if (!bool.TryParse(xmlAttributes.GetAttributes()["NonParallelPlanReason"], out flag) || flag)
        {
            InvoiceLine line = new InvoiceLine();
            line.SetWeight(IntConstants.fp(14));
            line.SetLabel("");
            line.SetCategory("Parallelism can be inhibitor for optimal performance.");
            breakdown.Add(line);
        }
        return breakdown;
    }
}
