/*
 * Reads the XmlData attribute as semicolon-separated name,boolean pairs and reports each name
 * switched off, other than XmlStatement, in one finding weighted 12.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class ParameterListParser : ItemProcessor
{
	public override IList<InvoiceLine> Process(PageCache op)
	{
		List<InvoiceLine> list = new List<InvoiceLine>();
		if (!op.GetAttributes().ContainsKey("XmlData"))
		{
			// Without an XmlData attribute the result is empty.
			return list;
		}
		string text = op.GetAttributes()["XmlData"];
		text = text.Replace("xml:space=\"preserve\"", "");
		string switchedOff = "";
		// Entries are split on semicolons, whatever the machine's list separator.
		foreach (string entry in text.Split(new string[]
		{
			";"
		}, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = entry.Split(new char[]
			{
				','
			});
			string name = parts[0];
			// An entry without a comma throws on parts[1], and Convert.ToBoolean throws on text
			// other than true or false.
			bool enabled = Convert.ToBoolean(parts[1]);
			if (name == "XmlStatement" && enabled)
			{
				switchedOff += "";
			}
			if (name != "XmlStatement" && !enabled)
			{
				// For "A,False;B,True" the label becomes " A", leading space kept.
				switchedOff += " " + name;
			}
		}
		if (switchedOff != "")
		{
			InvoiceLine finding = new InvoiceLine();
			finding.SetWeight(12.0);
			finding.SetLabel(switchedOff);
			finding.SetCategory("Trimming spaces, tab, breaks from beginning and end.");
			list.Add(finding);
		}
		return list;
	}
}
