/*
 * Tree node that keeps its label apart from its display text and shows that label with an item
 * count; RefreshText walks the subtree recursively, so one call also relabels every nested model
 * node with its own count.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

internal class ExplorerNode : TreeNode, Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeWithIcon
{
    private string label;
    public ExplorerNode()
    {
    }

    public ExplorerNode(string name) : base(name)
    {
        SetLabel(name);
    }

    public void RefreshText()
    {
        Text = string.Format("{0} ({1})", GetLabel(), CountItems(this));
    }

    int CountItems(ExplorerNode parent)
    {
        var total = parent.Nodes.Count;
        var modelNodes = parent.Nodes.OfType<ExplorerNode>().Where((ExplorerNode node) => node is IModelNode).ToList();
        // Model nodes count through their contents, not as items: three children, one a model node
        // holding two plain nodes, gives 3 - 1 = 2, then 2 + 2 = 4.
        var count = total - modelNodes.Count;

        foreach (ExplorerNode child in modelNodes)
        {
            var childCount = CountItems(child);
            // Each model child's text is rewritten as a side effect of counting.
            child.Text = string.Format("{0} ({1})", child.GetLabel(), childCount);

            count += childCount;
        }

        return count;
    }

    public string GetLabel()
    {
        return label;
    }
    void SetLabel(string value)
    {
        label = value;
    }

    public System.Drawing.Icon Icon => null;
    public System.Drawing.Icon SelectedIcon => null;
    public int State => IntConstants.fm(0);
}
