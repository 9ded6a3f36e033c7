using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// What the export options are about: the table selected in the Object Explorer, by its schema
/// (v) and its name (x); both null when no table is selected.
/// </summary>
internal sealed class ExportItemSource
{
    private readonly INodeInformation node;

    private ExportItemSource(INodeInformation node)
    {
        this.node = node;
    }

    internal static ExportItemSource u => new ExportItemSource((Host.Current.Shell.ObjectExplorer.SelectedNode as INavigableItem)?.Context);

    internal string v() => node?.Schema;

    internal string x() => node?.Schema == null ? null : node.Name;
}
