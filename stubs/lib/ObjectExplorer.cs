// Stand-in for SSMS's Object Explorer types (not served), with the members the add-in calls: a
// node of the tree knows its object, its parent's, and the context (the object's path) it
// belongs to; a folder node shares its parent's context.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    /// <summary>An Object Explorer node that draws its own icon.</summary>
    public interface INodeWithIcon
    {
        Icon Icon { get; }
        Icon SelectedIcon { get; }
        int State { get; }
    }

    /// <summary>What a node stands for.</summary>
    public interface INodeInformation
    {
        INodeInformation Parent { get; }

        /// <summary>The path of the object the node belongs to.</summary>
        string Context { get; }

        string Name { get; }

        /// <summary>The schema of a table or view; null for other nodes.</summary>
        string Schema { get; }
    }

    public interface INavigableItem
    {
        INodeInformation Context { get; }
    }

    /// <summary>A node of the Object Explorer's tree.</summary>
    public class HierarchyTreeNode : TreeNode, INavigableItem, INodeInformation
    {
        private readonly string name;
        private readonly string schema;
        private readonly string context;

        public HierarchyTreeNode(string text, string name, string schema, string context) : base(text)
        {
            this.name = name;
            this.schema = schema;
            this.context = context;
        }

        /// <summary>Shows the node's children again, as a refreshed node does.</summary>
        private void Refresh()
        {
            Collapse();
            Expand();
        }

        INodeInformation INavigableItem.Context => this;

        INodeInformation INodeInformation.Parent => Parent as HierarchyTreeNode;

        string INodeInformation.Context => context;

        string INodeInformation.Name => name;

        string INodeInformation.Schema => schema;
    }
}
