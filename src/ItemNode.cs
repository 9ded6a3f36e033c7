/*
 * Wraps a navigable item as an Object Explorer node, recording whether the item was in the tree's
 * current context at creation and optionally linking it to an owning group.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class ItemNode : ExplorerNode
{
    private ItemGroup owner;
    private bool inSameContext;
    private INavigableItem navigableItem;

    public ItemNode()
    {
    }

    public ItemNode(string name, INavigableItem item) : base(name)
    {
        // The flag is fixed at construction from the tree's current context and only changes
        // through SetInSameContext.
        this.SetInSameContext(CustomFolderTree.IsInSameContext(item));
        this.SetNavigableItem(item);
    }

    /// <summary>
    /// Chains to the two-argument constructor first, so the context flag and item are set before
    /// the owner is attached.
    /// </summary>
    public ItemNode(string name, INavigableItem item, ItemGroup group) : this(name, item)
    {
        this.owner = group;
    }

    public bool IsInSameContext()
    {
        return (inSameContext);
    }

    protected void SetInSameContext(bool value)
    {
        inSameContext = value;
    }

    public INavigableItem GetNavigableItem()
    {
        return (navigableItem);
    }

    private void SetNavigableItem(INavigableItem item)
    {
        navigableItem = item;
    }

    public ItemGroup GetOwner()
    {
        // Never returns null: a node created without a group, or given a null one, reports
        // ItemGroup.Empty instead.
        return (owner ?? ItemGroup.Empty);
    }

    public void SetOwner(ItemGroup group)
    {
        owner = group;
    }
}
