using System;
using System.Collections.Generic;

/// <summary>
/// Operator Scan rule that reports an operator whose attribute contains a given value.
/// </summary>
internal sealed class ContainsValueRule : ItemProcessor
{
    /// <summary>
    /// Run rule.
    /// </summary>
    /// <param name="xmlAttributes">Operator attributes.</param>
    /// <returns>List of breakdowns found after running rule.</returns>
    public override IList<InvoiceLine> Process(PageCache xmlAttributes)
    {
        List<InvoiceLine> breakdown = new List<InvoiceLine>();
        // A missing attribute means no finding, so the indexer below cannot throw
        // KeyNotFoundException.
        if (!xmlAttributes.GetAttributes().ContainsKey(""))
        {
            return breakdown;
        }

        // Contains is an ordinal, case-sensitive substring test.
        if (xmlAttributes.GetAttributes()[""].Contains(""))
        {
            InvoiceLine line = new InvoiceLine();
            line.SetWeight(IntConstants.fp(15));
            line.SetLabel("");
            line.SetCategory("");
            breakdown.Add(line);
        }

        return breakdown;
    }
}
