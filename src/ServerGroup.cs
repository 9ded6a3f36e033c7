using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class ServerGroup
{
	public ConnectionSettings Settings;

	public string GroupName;

	public UIConnectionInfo ConnectionInfo;

	/// <summary>
	/// Starts empty, so servers can be added without a null check.
	/// </summary>
	public IList<RegisteredServer> Servers = new List<RegisteredServer>();

	public GroupOptions Options;
}

/// <summary>
/// What a group's change script holds: which changes it keeps, and the table and column that it
/// writes them to.
/// </summary>
internal sealed class GroupOptions
{
	public bool FilterChanges;

	public bool IncludeUnchanged;

	public ChangeTypes ChangeTypes = ChangeTypes.Number | ChangeTypes.Text | ChangeTypes.Date | ChangeTypes.Image;

	public string TargetTable = "";

	public string TargetColumn = "";

	public bool UpdateTarget;
}

/// <summary>
/// The kinds of column whose changes a group keeps, as GetColumnType numbers them.
/// </summary>
[System.Flags]
internal enum ChangeTypes
{
	Number = 1,
	Text = 2,
	Date = 4,
	Image = 8
}
