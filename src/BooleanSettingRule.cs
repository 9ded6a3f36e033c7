using System;
using System.Collections.Generic;

/// <summary>
/// Operator Scan rule that reports an operator whose flag attribute is set together with a matching second attribute.
/// </summary>
internal sealed class BooleanSettingRule : ItemProcessor
{
    /// <summary>
    /// Run rule.
    /// </summary>
    /// <param name="xmlAttributes">Operator attributes.</param>
    /// <returns>List of breakdowns found after running rule.</returns>
    public override IList<InvoiceLine> Process(PageCache xmlAttributes)
    {
        List<InvoiceLine> breakdown = new List<InvoiceLine>();
        // Both attributes must be present; a missing one means no finding rather than an
        // exception.
        if (!xmlAttributes.GetAttributes().ContainsKey("OutdatedStats"))
        {
            return breakdown;
        }

        if (!xmlAttributes.GetAttributes().ContainsKey("StatsRowModCtr"))
        {
            return breakdown;
        }
        
        // Convert.ToBoolean accepts only "True" or "False" in any case and throws on other text
        // such as "1".
        if (Convert.ToBoolean(xmlAttributes.GetAttributes()["OutdatedStats"]) && xmlAttributes.GetAttributes()["StatsRowModCtr"].ToUpper() == "")
        {
            InvoiceLine line = new InvoiceLine();
            line.SetWeight(IntConstants.fp(13));
            line.SetLabel("");
            line.SetCategory("Update statistics on query tables.");
            breakdown.Add(line);
        }

        return breakdown;
    }
}
