using System;
using System.Collections.Generic;

/// <summary>
/// Reports a finding when the flag property is present and parses to false; absence gives no
/// finding.
/// </summary>
internal sealed class BooleanFlagRule : ItemProcessor
{
    public override IList<PlanFinding> Process(PlanOperator op)
    {
        List<PlanFinding> list = new List<PlanFinding>();
        if (op.GetAttributes().ContainsKey(StringLookup.fi(62301)))
        {
            // Convert.ToBoolean throws unless the text reads as true or false.
            if (!Convert.ToBoolean(op.GetAttributes()[StringLookup.fi(62301)]))
            {
                PlanFinding line = new PlanFinding();
                line.SetWeight(IntConstants.fp(0));
                line.SetLabel(StringLookup.fi(62250));
                line.SetCategory(StringLookup.fi(62418));
                list.Add(line);
            }
        }
        return list;
    }
}
