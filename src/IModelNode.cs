/// <summary>Marks a custom folder's node, whose items are counted in its folder's text.</summary>
internal interface IModelNode
{
}
