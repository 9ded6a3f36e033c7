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
}
