/*
 * Adds one finding when op's attribute under key fi(62301) parses as false; an absent key or a
 * true value leaves the returned list empty.
 */
using System;
using System.Collections.Generic;

internal sealed class BooleanFlagRule : ItemProcessor
{
    public override IList<InvoiceLine> Process(PageCache op)
    {
        List<InvoiceLine> list = new List<InvoiceLine>();
        if (op.GetAttributes().ContainsKey(StringLookup.fi(62301)))
        {
            // Any text other than true or false, in any letter case, makes Convert.ToBoolean throw
            // FormatException out of Process.
            if (!Convert.ToBoolean(op.GetAttributes()[StringLookup.fi(62301)]))
            {
                InvoiceLine line = new InvoiceLine();
                line.SetWeight(IntConstants.fp(0));
                line.SetLabel(StringLookup.fi(62250));
                line.SetCategory(StringLookup.fi(62418));
                list.Add(line);
            }
        }
        return list;
    }
}
