using System.Windows.Forms;

/// <summary>
/// Adds the INSERT scripts' entry to the Object Explorer's context menu, and takes it away: the
/// entry scripts the selected table's rows into the editor.
/// </summary>
internal sealed class CommandRegistrar
{
    private const string EntryName = "InsertStatements";

    private readonly Host host;

    public CommandRegistrar(Host host) => this.host = host;

    public void RegisterCommands()
    {
        TreeView tree = host.Shell.ObjectExplorer;
        if (tree.ContextMenuStrip == null)
            tree.ContextMenuStrip = new ContextMenuStrip();
        if (!tree.ContextMenuStrip.Items.ContainsKey(EntryName))
            tree.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Script as INSERT statements", null, (sender, e) => new InsertScriptGenerator(host).Execute(8)) { Name = EntryName });
    }

    public void UnregisterCommands() => host.Shell.ObjectExplorer.ContextMenuStrip?.Items.RemoveByKey(EntryName);
}
