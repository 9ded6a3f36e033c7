/*
 * Holds a registered server's names, details, owning group and DataSet.
 */
using System.Data;

internal sealed class RegisteredServer
{
	public ServerGroup Group;

	public string ServerName;

	public string DisplayName;

	public string Details;

	public DataSet Data;
}
