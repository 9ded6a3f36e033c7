using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// Node that also carries a browsable item, a context flag and an owning group.
/// </summary>
internal sealed class ExplorerNode2 : ExplorerNode
{
    private ItemGroup owner;
    private bool loaded;
    private INavigableItem navigableItem;

    public ExplorerNode2()
    {
    }

    public ExplorerNode2(string name, INavigableItem item) : base(name)
    {
        // The flag is fixed at construction from the tree's current context and only changes
        // through SetLoaded.
        this.SetLoaded(CustomFolderTree.IsInSameContext(item));
        this.SetNavigableItem(item);
    }

    public ExplorerNode2(string name, INavigableItem item, ItemGroup group) : this(name, item)
    {
        // Runs after the two-argument constructor, so item and flag are already set.
        this.owner = group;
    }

    public bool RefreshText()
    {
        return (loaded);
    }

    protected void SetLoaded(bool value)
    {
        loaded = value;
    }

    public INavigableItem GetLabel()
    {
        return (navigableItem);
    }

    private void SetNavigableItem(INavigableItem item)
    {
        navigableItem = item;
    }

    public ItemGroup GetOwner()
    {
        // A null owner falls back to the shared default group, so callers never get null.
        return (owner ?? ItemGroup.Instance);
    }

    public void SetOwner(ItemGroup group)
    {
        owner = group;
    }
}
