/*
 * Splits op's fi(62196) attribute into expressions on the character IntConstants.fm(43) and scans
 * each with the fi(62146) pattern. It adds one finding per qualifying match, with the expression
 * quoted in the label and the matched text in the category.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal sealed class RegexPatternRule : ItemProcessor
{
    public override IList<InvoiceLine> Process(PageCache op)
    {
        List<InvoiceLine> list = new List<InvoiceLine>();
        if (op.GetAttributes().ContainsKey(StringLookup.fi(62196)))
        {
            foreach (string expression in op.GetAttributes()[StringLookup.fi(62196)].Split(new char[] { (char)IntConstants.fm(43) }))
            {
                // Each match is tested on its own, so one expression can yield several findings.
                foreach (Match match in new Regex(StringLookup.fi(62146)).Matches(expression))
                {
                    // A match qualifies when its index exceeds fm(0) and either fi(62169) occurs
                    // in the text before it or fi(62175) occurs in the text after it.
                    if (match.Index > IntConstants.fm(0) && (expression.Substring(IntConstants.fm(0), match.Index).Contains(StringLookup.fi(62169)) || expression.Substring(match.Index + match.Length).Contains(StringLookup.fi(62175))))
                    {
                        InvoiceLine line = new InvoiceLine();
                        line.SetWeight(IntConstants.fp(12));
                        line.SetLabel(StringLookup.fi(62173) + expression + StringLookup.fi(62140));
                        line.SetCategory(StringLookup.fi(61792) + match.Value + StringLookup.fi(61743));
                        list.Add(line);
                    }
                }
            }
        }
        return list;
    }
}
