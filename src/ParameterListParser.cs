using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class ParameterListParser : ItemProcessor
{
	public override IList<PlanFinding> Process(PlanOperator op)
	{
		List<PlanFinding> list = new List<PlanFinding>();
		if (!op.GetAttributes().ContainsKey("XmlData"))
		{
			return list;
		}
		string text = op.GetAttributes()["XmlData"];
		text = text.Replace("xml:space=\"preserve\"", "");
		string text2 = "";
		// Entries are split on semicolons, whatever the machine's list separator.
		foreach (string item in text.Split(new string[]
		{
			";"
		}, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] array2 = item.Split(new char[]
			{
				','
			});
			string text3 = array2[0];
			// Each entry must be "name,bool". A missing comma throws IndexOutOfRangeException, and
			// a value other than True or False (any case) throws FormatException.
			bool flag = Convert.ToBoolean(array2[1]);
			if (text3 == "XmlStatement" && flag)
			{
				text2 += "";
			}
			if (text3 != "XmlStatement" && !flag)
			{
				// Each switched-off option adds a leading space. For example,
				// "A,False;B,True;C,False" gives " A C".
				text2 += " " + text3;
			}
		}
		// When no option is switched off, an empty list is returned.
		if (text2 != "")
		{
			PlanFinding item2 = new PlanFinding();
			item2.SetWeight(12.0);
			item2.SetLabel(text2);
			item2.SetCategory("Trimming spaces, tab, breaks from beginning and end.");
			list.Add(item2);
		}
		return list;
	}
}
