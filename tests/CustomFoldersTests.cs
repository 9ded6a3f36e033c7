using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;
using Xunit;

public class CustomFoldersTests
{
    private static ReportModel Folder(string title, int order, params FolderCondition[] conditions)
    {
        var folder = new ReportModel(title);
        folder.SetOrder(order);
        foreach (FolderCondition condition in conditions)
            folder.AddItem(condition);
        return folder;
    }

    private static HierarchyTreeNode Table(string name) => new HierarchyTreeNode("dbo." + name, name, "dbo", "Table[@Name='" + name + "']");

    [Fact]
    public void AFolderOfTheTablesNodeHoldsTheTablesItsConditionMatches()
    {
        StandIn.Sql("create table if not exists a_one (id int); create table if not exists a_two (id int); create table if not exists b_one (id int)");
        try
        {
            using (var ssms = new StandIn())
            {
                var group = new ItemGroup("tables", "Tables", true);
                group.AddItem(Folder("A", 0, new QueryCondition(ConditionTypeEnum.StartsWith, "a_")));
                ItemGroup saved = ItemGroup.FromXml(group.ToXml());

                TreeNode tables = ssms.App.MainWindow.ObjectExplorer.Nodes[0].Nodes[0].Nodes[0];
                CustomFolderTree.AddFolderNodes(tables, CustomFolderTree.GetObjectNodes(tables), saved);

                TreeNode folder = tables.Nodes[0];
                Assert.Equal("A (2)", folder.Text);
                Assert.Equal(new[] { "public.a_one", "public.a_two" }, folder.Nodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.Contains("public.b_one", tables.Nodes.Cast<TreeNode>().Select(node => node.Text));

                // Sorting again takes the tables out of the folders first: a folder that now
                // matches b_one only takes it.
                saved.GetItems()[0].ClearItems();
                saved.GetItems()[0].AddItem(new QueryCondition(ConditionTypeEnum.Equal, "b_one"));
                CustomFolderTree.AddFolderNodes(tables, CustomFolderTree.GetObjectNodes(tables), saved);
                Assert.Equal("A (1)", tables.Nodes[0].Text);
                Assert.Contains("public.a_one", tables.Nodes.Cast<TreeNode>().Select(node => node.Text));
            }
        }
        finally
        {
            StandIn.Sql("drop table a_one; drop table a_two; drop table b_one");
        }
    }

    [Fact]
    public void EachConditionKindTestsTheObjectsName()
    {
        INavigableItem item = Table("Orders_2024");
        Assert.True(new QueryCondition(ConditionTypeEnum.StartsWith, "orders").Matches(item, false));
        Assert.False(new QueryCondition(ConditionTypeEnum.StartsWith, "orders").Matches(item, true));
        Assert.True(new QueryCondition(ConditionTypeEnum.EndsWith, "_2024").Matches(item, false));
        Assert.True(new QueryCondition(ConditionTypeEnum.Contains, "RS_2").Matches(item, false));
        Assert.False(new QueryCondition(ConditionTypeEnum.Equal, "Orders").Matches(item, false));
        Assert.True(new QueryCondition(ConditionTypeEnum.Regex, @"^orders_\d+$").Matches(item, false));
        Assert.False(new QueryCondition(ConditionTypeEnum.DynamicSQL, "Orders_2024").Matches(item, false));
        Assert.True(new KeyValueEntry("ord%_2_2_", "").Matches(item, false));
        Assert.False(new KeyValueEntry("ord%", "").Matches(item, true));
        Assert.False(new KeyValueEntry("Orders.2024", "").Matches(item, false));
    }

    [Fact]
    public void TheFirstFolderInOrderTakesAnObjectAndDeletedConditionsMatchNothing()
    {
        var group = new ItemGroup("tables", "Tables", true);
        ReportModel later = Folder("Later", 2, new QueryCondition(ConditionTypeEnum.Contains, "o"));
        ReportModel first = Folder("First", 1, new QueryCondition(ConditionTypeEnum.Contains, "n"));
        group.AddItem(later);
        group.AddItem(first);
        var root = new ExplorerNode("Tables");
        var list = new List<TreeNode> { Table("one"), Table("two"), Table("six") };

        CustomFolderTree.AddFolderNodes(root, list, group);
        Assert.Equal(new[] { "First (1)", "Later (1)", "dbo.six" }, root.Nodes.Cast<TreeNode>().Select(node => node.Text));
        Assert.Equal("Tables (3)", root.Text);

        first.GetItems()[0].ToBeDeleted = true;
        Assert.Same(later, group.FindItem(Table("one")));
    }

    [Fact]
    public void FoldersAndTheirConditionsComeBackFromTheirXml()
    {
        var group = new ItemGroup("Server/Database[@Name='x']/Tables", "Tables <all>", true);
        ReportModel folder = Folder("A & \"B\"", 3, new QueryCondition(ConditionTypeEnum.Regex, "^a'<"), new KeyValueEntry("a%", "x&y"));
        folder.SetIconNumber(4);
        folder.SetExpanded(1);
        folder.SetMatchCase(true);
        group.AddItem(folder);

        ItemGroup read = ItemGroup.FromXml(group.ToXml());

        Assert.Equal(new object[] { group.GetName(), group.GetTitle(), true }, new object[] { read.GetName(), read.GetTitle(), read.GetUseIcon() });
        ReportModel back = read.GetItems().Single();
        Assert.Equal(new object[] { folder.GetTitle(), folder.GetDescription(), 4, 1, 3, true },
            new object[] { back.GetTitle(), back.GetDescription(), back.GetIconNumber(), back.GetExpanded(), back.GetOrder(), back.GetMatchCase() });
        Assert.Equal(folder.JoinNames(), back.JoinNames());
    }
}
