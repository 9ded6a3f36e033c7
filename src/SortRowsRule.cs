/*
 * Adds one finding, with MaxRowsForSort in its label, when a row figure taken from op exceeds that
 * setting. It applies only when fi(61464) is present and differs from fi(61461). The figure comes
 * from fi(61672) if present; otherwise it comes from fi(61669), multiplied by fi(61680) when that
 * factor exceeds IntConstants.fp(2).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class SortRowsRule : ItemProcessor
{
    public override IList<InvoiceLine> Process(PageCache op)
    {
        List<InvoiceLine> list = new List<InvoiceLine>();
        if (op.GetAttributes().ContainsKey(StringLookup.fi(61464)) && op.GetAttributes()[StringLookup.fi(61464)] != StringLookup.fi(61461))
        {
            // When neither row key exists, this default is the value compared with MaxRowsForSort.
            double rows = IntConstants.fp(2);
            if (op.GetAttributes().ContainsKey(StringLookup.fi(61672)))
            {
                // Invariant culture fixes the decimal point, unlike RatioRule and RowCountRule,
                // which parse with the current culture.
                rows = Convert.ToDouble(op.GetAttributes()[StringLookup.fi(61672)], CultureInfo.InvariantCulture);
            }
            else if (op.GetAttributes().ContainsKey(StringLookup.fi(61669)))
            {
                rows = Convert.ToDouble(op.GetAttributes()[StringLookup.fi(61669)], CultureInfo.InvariantCulture);
                if (op.GetAttributes().ContainsKey(StringLookup.fi(61680)))
                {
                    double factor = Convert.ToDouble(op.GetAttributes()[StringLookup.fi(61680)], CultureInfo.InvariantCulture);
                    if (factor > IntConstants.fp(2))
                        rows *= factor;
                }
            }
            if (rows > EPACustomSettings.Default().MaxRowsForSort)
            {
                InvoiceLine line = new InvoiceLine();
                line.SetWeight(IntConstants.fp(17));
                line.SetLabel(StringLookup.fi(61637) + EPACustomSettings.Default().MaxRowsForSort.ToString() + StringLookup.fi(61608));
                line.SetCategory(StringLookup.fi(63347));
                list.Add(line);
            }
        }
        return list;
    }
}
