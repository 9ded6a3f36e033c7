using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;
using SSMSToolsPackFeatures.Properties;

[ComVisible(false)]
public partial class CustomFolderTree : FeatureBase
{
    Dictionary<string, ItemGroup> groups;
    public static string SettingsKey;

    static CustomFolderTree()
    {
        SettingsKey = StringLookup.Get(11535);
        OeCustomFoldersSettings.Instance().Context[StringLookup.Get(11524)] = StringLookup.Get(11538);
    }

    /// <summary>
    /// Offers the folder dialog on the Object Explorer's context menu and, while the feature is
    /// enabled, applies the saved folders.
    /// </summary>
    public CustomFolderTree()
    {
        TreeView tree = base.Host.Shell.ObjectExplorer;
        tree.ContextMenuStrip = tree.ContextMenuStrip ?? new ContextMenuStrip();
        tree.ContextMenuStrip.Items.Add("Custom folders...", null, (sender, e) => ShowFolderDialog(tree.SelectedNode?.Name));
        if (OeCustomFoldersSettings.Instance().Enabled)
            ReloadFolders();
    }

    public override System.Configuration.ApplicationSettingsBase Settings { 
        get { return OeCustomFoldersSettings.Instance(); } 
    }
    bool ShowSettingsDialog()
    {
        using (SettingsDialog dialog = new SettingsDialog(Settings))
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
               ReloadFolders();
            }
        }
        // Returns true whether the dialog was accepted or cancelled. Folders are reloaded only on
        // OK.
        return true;
    }
    internal static ItemGroup FindFolder(string tagId)
    {
        XElement element = XDocument.Parse(OeCustomFoldersSettings.Instance().CustomFolders)
                   .Root.Elements(StringLookup.Get(11334))
                   .Where(s => s.Attribute(StringLookup.Get(11450))?.Value == tagId)
                   .FirstOrDefault();

        // The first element whose attribute equals tagId wins. With no match the result is null.
        return element == null ? null : ItemGroup.FromXml(element.ToString());
    }

    void ReloadFolders()
    {
        // Rebuilt on every reload, so folders removed from settings drop out. When two elements
        // share a name, the later one wins.
        groups = new Dictionary<string, ItemGroup>();
        foreach (XElement element in XDocument.Parse(OeCustomFoldersSettings.Instance().CustomFolders)
                           .Root.Elements(StringLookup.Get(11332)))
        {
            ItemGroup group = ItemGroup.FromXml(element.ToString());
            if (group != null) 
                groups[group.GetName()] = group;
        }
        // Flattens every item of every folder into one list of distinct icon numbers, so each number
        // reaches ApplyFolders once.
        List<int> iconNumbers = groups.Values.Select(s => s.GetItems().Select(b => b.GetIconNumber()))
            .SelectMany(b => b).Distinct().ToList();
        var tree = base.Host.Shell.ObjectExplorer;
        ApplyFolders(iconNumbers, tree);
    }
    public static bool IsInSameContext(INavigableItem item)
    {
        bool flag = false;
        if (item != null)
        {
            // True only for an item whose parent is a different object but shares the same Context
            // value. A null item gives false.
            if (item.Context.Parent != null && item.Context.Parent != item.Context &&
                item.Context.Context == item.Context.Parent.Context)
            {
                flag = true;
            }
        }

        return flag;
    }

    void ShowFolderDialog(string key)
    {
        // While the feature is disabled, a message is shown and no folder dialog opens.
        if (OeCustomFoldersSettings.Instance().Enabled == false)
        {
            MessageBox.Show("是否重启?", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        TreeNode node = base.Host.Shell.ObjectExplorer.SelectedNode;
        if (node == null) return;

        using (CustomFoldersForm dialog = new CustomFoldersForm(base.Host, StringLookup.Get(11494), node))
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ReloadFolders();

                // Refresh is non-public and is found by reflection. If the node type has none, the
                // folders are still reloaded but the node is not redrawn.
                MethodInfo refresh = node.GetType().GetMethod("Refresh", BindingFlags.NonPublic | BindingFlags.Instance);
                if (refresh != null)
                    refresh.Invoke(node, null);
            }
        }
    }
    void HandleNodeEvent(object sender, TreeViewEventArgs e)
    {
        TreeView treeView = sender as TreeView;
        // Tree events can arrive off the UI thread, so the work is marshalled to the control's
        // thread before nodes are touched.
        if (treeView.InvokeRequired)
        {
            treeView.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
            {
                HierarchyTreeNode node = e.Node as HierarchyTreeNode;

                RefreshFolderNode(node);
                treeView.Refresh();
            });
        }
        else
        {
            HierarchyTreeNode node = e.Node as HierarchyTreeNode;

            RefreshFolderNode(node);
            treeView.Refresh();
        }
    }

    internal static void AddFolderNodes(TreeNode parent, List<TreeNode> list, ItemGroup group)
    {
        InsertFolderNodes(parent, list, group, "Items");
    }

    /// <summary>
    /// The folders' node of an Object Explorer item: the path of the object it belongs to and its
    /// own name.
    /// </summary>
    internal static string GetTagId(INavigableItem item)
    {
        return item.Context.Context + "/" + item.Context.Name;
    }

    /// <summary>
    /// The object nodes under a node, those already moved into its folders included.
    /// </summary>
    internal static List<TreeNode> GetObjectNodes(TreeNode node)
    {
        return node.Nodes.Cast<TreeNode>()
            .SelectMany(child => child is ModelNode ? child.Nodes.Cast<TreeNode>() : new[] { child }).ToList();
    }

    /// <summary>
    /// Gives the tree one folder image per icon key and sorts each node into its folders as it is
    /// expanded.
    /// </summary>
    void ApplyFolders(List<int> iconNumbers, TreeView tree)
    {
        if (tree.ImageList == null)
            tree.ImageList = new ImageList();
        foreach (int iconNumber in iconNumbers)
        {
            if (!tree.ImageList.Images.ContainsKey(SettingsKey + iconNumber))
                tree.ImageList.Images.Add(SettingsKey + iconNumber, Resources.GetBitmap18());
        }
        tree.AfterExpand -= HandleNodeEvent;
        tree.AfterExpand += HandleNodeEvent;
    }

    /// <summary>
    /// Sorts the objects under a node that has folders into them; other nodes stay as they are.
    /// </summary>
    void RefreshFolderNode(HierarchyTreeNode node)
    {
        ItemGroup group;
        if (node == null || groups == null || !groups.TryGetValue(GetTagId(node), out group))
            return;
        InsertFolderNodes(node, GetObjectNodes(node), group, SettingsKey);
    }

    /// <summary>
    /// Rebuilds the node's children: a node per folder (named key), in the folders' order, holding
    /// the objects that its conditions match, then the objects that no folder matches.
    /// </summary>
    internal static void InsertFolderNodes(TreeNode parent, List<TreeNode> list, ItemGroup group, string key)
    {
        group.SortItems();
        parent.Nodes.Clear();
        var folders = new Dictionary<ReportModel, ModelNode>();
        foreach (ReportModel folder in group.GetItems())
        {
            var folderNode = new ModelNode(folder) { Name = key };
            // Without the group's icon flag a folder shows the icon of the node it stands under.
            if (!group.GetUseIcon())
            {
                folderNode.ImageKey = parent.ImageKey;
                folderNode.SelectedImageKey = parent.ImageKey;
            }
            folders[folder] = folderNode;
            parent.Nodes.Add(folderNode);
        }
        foreach (TreeNode item in list)
        {
            ReportModel folder = group.FindItem((item as ItemNode)?.GetNavigableItem() ?? item as INavigableItem);
            item.Remove();
            (folder == null ? parent : folders[folder]).Nodes.Add(item);
        }
        foreach (ModelNode folderNode in folders.Values)
        {
            folderNode.RefreshText();
            if (folderNode.GetModel().GetExpanded() != 0)
                folderNode.Expand();
        }
        (parent as ExplorerNode)?.RefreshText();
    }

    /// <summary>
    /// Rebuilds the node's children and selects the folder with the given description.
    /// </summary>
    internal static void AddFolderNodesAndSelect(TreeNode parent, List<TreeNode> list, ItemGroup group, string description)
    {
        AddFolderNodes(parent, list, group);
        ModelNode folderNode = parent.Nodes.OfType<ModelNode>().FirstOrDefault(n => n.GetModel().GetDescription() == description);
        if (folderNode != null)
            parent.TreeView.SelectedNode = folderNode;
    }
}
