/*
 * Divides one of op's attributes by the product of two others and adds one finding when the ratio
 * is above IntConstants.fp(5) or below fp(13). It runs only when fi(61741) is present with a value
 * other than fi(61754).
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class RatioRule : ItemProcessor
{
    public override IList<InvoiceLine> Process(PageCache op)
    {
        List<InvoiceLine> list = new List<InvoiceLine>();
        // String != compares contents, so only an exact, case-sensitive match to fi(61754) is
        // skipped.
        if (op.GetAttributes().ContainsKey(StringLookup.fi(61741)) && op.GetAttributes()[StringLookup.fi(61741)] != StringLookup.fi(61754))
        {
            // All three inputs must exist; if any is missing, no ratio is computed and an empty
            // list is returned.
            if (op.GetAttributes().ContainsKey(StringLookup.fi(61757)) && op.GetAttributes().ContainsKey(StringLookup.fi(61706)) && op.GetAttributes().ContainsKey(StringLookup.fi(61701)))
            {
                // Parsing uses the current culture, so the decimal separator follows the machine's
                // locale.
                double value = Convert.ToDouble(op.GetAttributes()[StringLookup.fi(61757)], CultureInfo.CurrentCulture);
                double firstFactor = Convert.ToDouble(op.GetAttributes()[StringLookup.fi(61706)], CultureInfo.CurrentCulture);
                double secondFactor = Convert.ToDouble(op.GetAttributes()[StringLookup.fi(61701)], CultureInfo.CurrentCulture);
                // Example: for values 200, 10 and 4, the ratio is 200 / (10 * 4) = 5.
                double ratio = value / (firstFactor * secondFactor);
                if (ratio > IntConstants.fp(5) || ratio < IntConstants.fp(13))
                {
                    InvoiceLine line = new InvoiceLine();
                    line.SetWeight(IntConstants.fp(16));
                    line.SetLabel(StringLookup.fi(61930));
                    line.SetCategory(StringLookup.fi(61550) + Environment.NewLine + StringLookup.fi(61534));
                    list.Add(line);
                }
            }
        }
        return list;
    }
}
