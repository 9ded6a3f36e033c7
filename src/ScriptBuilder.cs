using System;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

internal sealed class ScriptBuilder
{
	private string label;
	private string query;
	private string target;

	public string GetLabel()
	{
		return label;
	}

	private void SetLabel(string value)
	{
		label = value;
	}

	public string GetQuery()
	{
		return query;
	}

	private void SetQuery(string value)
	{
		query = value;
	}

	public string GetTarget()
	{
		return target;
	}

	private void SetTarget(string value)
	{
		target = value;
	}

	/// <summary>
	/// Label and query wrap the given names in the same lookup strings; target keeps the bare name.
	/// </summary>
	public ScriptBuilder(string labelName, string targetName)
	{
		SetLabel(StringLookup.fi(4274) + labelName + StringLookup.fi(4272));
		SetQuery(StringLookup.fi(4274) + targetName + StringLookup.fi(4272));
		SetTarget(targetName);
	}

	public string BuildScript(string script, bool addHeader, bool useDbNameSetting)
	{
		string useStatement = "";
		// The USE statement is always added when useDbNameSetting is false; only when it is true
		// does the saved AddUseDbName setting decide.
		if (!useDbNameSetting || RunScriptOnMultipleTargetsSettings.GetInstance().AddUseDbName)
		{
			useStatement = StringLookup.fi(4278) + GetQuery() + Environment.NewLine + StringLookup.fi(4233) + Environment.NewLine;
		}

		string header = addHeader
			? StringLookup.fi(4238) + Environment.NewLine + StringLookup.fi(5965) + GetQuery() + StringLookup.fi(5924) + Environment.NewLine
			: "";

		// Every built script ends with the same fixed lines and a blank line, so scripts for
		// several databases can be joined one after another.
		return useStatement
			+ header
			+ script
			+ Environment.NewLine
			+ StringLookup.fi(4233)
			+ Environment.NewLine
			+ StringLookup.fi(5902)
			+ Environment.NewLine
			+ Environment.NewLine;
	}

	public override string ToString()
	{
		return GetQuery();
	}
}
