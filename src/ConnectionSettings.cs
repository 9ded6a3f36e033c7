/// <summary>
/// Holds a connection's name, description, group, timeout and state flags.
/// </summary>
internal sealed class ConnectionSettings
{
	public string Name;

	public string Description;

	public bool IsEnabled;

	public ServerGroup Group;

	public int Timeout;

	public bool IsLocal;

	public bool IsSaved;
}
