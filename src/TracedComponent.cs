/// <summary>
/// Explorer node that also implements IModelNode, adding nothing beyond the base constructors.
/// </summary>
internal sealed class TracedComponent : ExplorerNode, IModelNode
{
    public TracedComponent()
    {
    }

    public TracedComponent(string name) : base(name)
    {
    }
}
