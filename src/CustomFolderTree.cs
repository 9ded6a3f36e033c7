using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;

[ComVisible(false)]
public partial class CustomFolderTree : FeatureBase
{
    Dictionary<string, ItemGroup> nodes;
    public static string SettingsKey;

    static CustomFolderTree()
    {
        SettingsKey = StringLookup.Get(11535);
        OeCustomFoldersSettings.Instance().Context[StringLookup.Get(11524)] = StringLookup.Get(11538);
    }

    public override System.Configuration.ApplicationSettingsBase Settings { 
        get { return OeCustomFoldersSettings.Instance(); } 
    }
    bool ShowSettingsDialog()
    {
        using (SettingsDialog2 dialog = new SettingsDialog2())
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
               To();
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

    void To()
    {
        // Rebuilt on every reload, so folders removed from settings drop out. When two elements
        // share a name, the later one wins.
        nodes = new Dictionary<string, ItemGroup>();
        foreach (XElement element in XDocument.Parse(OeCustomFoldersSettings.Instance().CustomFolders)
                           .Root.Elements(StringLookup.Get(11332)))
        {
            ItemGroup ni = ItemGroup.FromXml(element.ToString());
            if (ni != null) 
                nodes[ni.GetName()] = ni;
        }
        // Flattens every item of every folder into one list of distinct page sizes, so each size
        // reaches ApplyFolders once.
        List<int> ano = nodes.Values.Select(s => s.GetItems().Select(b => b.GetPageSize()))
            .SelectMany(b => b).Distinct().ToList();
        var bjr = base.Package.ObjectExplorer.Tree;
        ApplyFolders(ano, bjr);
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
        TreeNode node = base.Package.ObjectExplorer.Tree.SelectedNode;
        if (node == null) return;

        using (CustomFoldersForm dialog = new CustomFoldersForm(base.Package, StringLookup.Get(11494), node))
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                To();

                // Refresh is non-public and is found by reflection. If the node type has none, the
                // folders are still reloaded but the node is not redrawn.
                MethodInfo mi = node.GetType().GetMethod("Refresh", BindingFlags.NonPublic | BindingFlags.Instance);
                if (mi != null)
                    mi.Invoke(node, null);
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
                HierarchyTreeNode sas = e.Node as HierarchyTreeNode;

                RefreshFolderNode(sas);
                treeView.Refresh();
            });
        }
        else
        {
            HierarchyTreeNode sas = e.Node as HierarchyTreeNode;

            RefreshFolderNode(sas);
            treeView.Refresh();
        }
    }

    internal static void AddFolderNodes(TreeNode tn, List<TreeNode> list, ItemGroup rule)
    {
        InsertFolderNodes(tn, list, rule, "Items");
    }
}
