/*
 * Holds a string buffer next to SMO UI connection details.
 */
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class ConnectionBuilder
{
	public StringBuilder Buffer;

	public UIConnectionInfo ConnectionInfo;
}
