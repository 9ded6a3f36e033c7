/*
 * Adds one finding when op's integer attribute under key fi(61146) exceeds the configured
 * MaxCompileMemory, with that limit written into the label; otherwise the list stays empty.
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class CompileMemoryRule : ItemProcessor
{
    public override IList<InvoiceLine> Process(PageCache op)
    {
        List<InvoiceLine> list = new List<InvoiceLine>();
        if (op.GetAttributes().ContainsKey(StringLookup.fi(61146)))
        {
            // The test is strictly greater: with a limit of 1024, a value of 1025 is flagged but
            // 1024 is not.
            if (Convert.ToInt32(op.GetAttributes()[StringLookup.fi(61146)]) > EPACustomSettings.Default().MaxCompileMemory)
            {
                InvoiceLine line = new InvoiceLine();
                line.SetWeight(IntConstants.fp(16));
                line.SetLabel(StringLookup.fi(61140) + EPACustomSettings.Default().MaxCompileMemory.ToString() + StringLookup.fi(61085));
                line.SetCategory(StringLookup.fi(60799));
                list.Add(line);
            }
        }
        return list;
    }
}
