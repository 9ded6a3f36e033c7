using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// What the export options are about: the table selected in the Object Explorer, by its schema
/// (GetSchema) and its name (GetName); both null when no table is selected.
/// </summary>
internal sealed class ExportItemSource
{
    private readonly INodeInformation node;

    private ExportItemSource(INodeInformation node)
    {
        this.node = node;
    }

    internal static ExportItemSource Selected => new ExportItemSource((Host.Current.Shell.ObjectExplorer.SelectedNode as INavigableItem)?.Context);

    internal string GetSchema() => node?.Schema;

    internal string GetName() => node?.Schema == null ? null : node.Name;
}
