/// <summary>
/// Tells whether the Object Explorer has the focus, so that its selection, not the query window,
/// names the current database.
/// </summary>
internal sealed class DockStateReader
{
    private readonly Host host;

    public DockStateReader(Host host) => this.host = host;

    public bool Read() => host.Shell.ObjectExplorer.ContainsFocus;
}

/// <summary>The status bar's updater, which the editor features hold but do not use yet.</summary>
internal sealed class StatusBarUpdater
{
}

/// <summary>The tab namer, which the editor features hold but do not use yet.</summary>
internal sealed class TabNameHandler
{
}
