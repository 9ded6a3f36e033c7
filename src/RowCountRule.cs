/*
 * Compares a row count from op with the configured HighNumberOfRows and returns one finding, with
 * that threshold in its label, when the count exceeds it. Without key fi(60915) nothing is
 * checked. A direct count under fi(60872) takes precedence; otherwise the product of fi(60869) and
 * fi(60880) is used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class RowCountRule : ItemProcessor
{
    public override IList<InvoiceLine> Process(PageCache op)
    {
        List<InvoiceLine> list = new List<InvoiceLine>();
        if (!op.GetAttributes().ContainsKey(StringLookup.fi(60915)))
            return list;
        bool flag = IntConstants.fm(0) != 0;
        if (op.GetAttributes().ContainsKey(StringLookup.fi(60872)))
        {
            // The test is strictly greater, so a count equal to the threshold is not flagged.
            if (Convert.ToDouble(op.GetAttributes()[StringLookup.fi(60872)], CultureInfo.CurrentCulture) > EPACustomSettings.Default().HighNumberOfRows)
                flag = IntConstants.fm(1) != 0;
        }
        else if (op.GetAttributes().ContainsKey(StringLookup.fi(60869)) && op.GetAttributes().ContainsKey(StringLookup.fi(60880)))
        {
            // Example: 500 times 30 gives 15000, which is flagged against a threshold of 10000; if
            // either key is missing, no comparison is made.
            if (Convert.ToDouble(op.GetAttributes()[StringLookup.fi(60869)], CultureInfo.CurrentCulture) * Convert.ToDouble(op.GetAttributes()[StringLookup.fi(60880)], CultureInfo.CurrentCulture) > EPACustomSettings.Default().HighNumberOfRows)
                flag = IntConstants.fm(1) != 0;
        }
        if (flag)
        {
            InvoiceLine line = new InvoiceLine();
            line.SetWeight(IntConstants.fp(16));
            line.SetLabel(StringLookup.fi(60837) + EPACustomSettings.Default().HighNumberOfRows.ToString() + StringLookup.fi(60812));
            line.SetCategory(StringLookup.fi(60831));
            list.Add(line);
        }
        return list;
    }
}
