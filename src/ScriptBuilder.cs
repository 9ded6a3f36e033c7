/*
 * Builds one database's piece of script: an optional prefix holding the database label, an
 * optional header, then the given script and fixed trailing lookup strings. RunOnMultipleDatabases
 * calls BuildScript with both flags true for each checked database, then opens the pieces
 * separately or joined into one window.
 */
using System;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

internal sealed class ScriptBuilder
{
	private string serverLabel;
	private string databaseLabel;
	private string database;

	public string GetServerLabel()
	{
		return serverLabel;
	}

	private void SetServerLabel(string value)
	{
		serverLabel = value;
	}

	public string GetDatabaseLabel()
	{
		return databaseLabel;
	}

	private void SetDatabaseLabel(string value)
	{
		databaseLabel = value;
	}

	public string GetDatabase()
	{
		return database;
	}

	private void SetDatabase(string value)
	{
		database = value;
	}

	/// <summary>
	/// Both labels wrap the given names in the same lookup strings; the database keeps its bare name.
	/// </summary>
	public ScriptBuilder(string serverName, string databaseName)
	{
		SetServerLabel(StringLookup.fi(4274) + serverName + StringLookup.fi(4272));
		SetDatabaseLabel(StringLookup.fi(4274) + databaseName + StringLookup.fi(4272));
		SetDatabase(databaseName);
	}

	public string BuildScript(string script, bool addHeader, bool useDbNameSetting)
	{
		string useStatement = "";
		// The prefix is always added when useDbNameSetting is false; when it is true, only if
		// AddUseDbName is set, which defaults to False, so the startup call adds no prefix by
		// default.
		if (!useDbNameSetting || RunScriptOnMultipleTargetsSettings.GetInstance().AddUseDbName)
		{
			useStatement = StringLookup.fi(4278) + GetDatabaseLabel() + Environment.NewLine + StringLookup.fi(4233) + Environment.NewLine;
		}

		string header = addHeader
			? StringLookup.fi(4238) + Environment.NewLine + StringLookup.fi(5965) + GetDatabaseLabel() + StringLookup.fi(5924) + Environment.NewLine
			: "";

		// Every piece ends with two newlines, so pieces joined by string.Concat stay on separate
		// lines.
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
		return GetDatabaseLabel();
	}
}
