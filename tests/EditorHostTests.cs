using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;
using Xunit;

public class EditorHostTests
{
    [Fact]
    public void TabsAreRenamedByHandAndFromTheirFirstLines()
    {
        EdPlusSettings settings = EdPlusSettings.Instance;
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.RunWithDialog("RenameActiveTab", dialog =>
                {
                    StandIn.All(dialog).OfType<ComboBox>().Single().Text = "orders";
                    dialog.DialogResult = DialogResult.OK;
                });
                Assert.Equal("orders", ssms.Query.Caption);

                settings.AutoRenameTabsToFirstNScriptChars = true;
                settings.AutoRenameTabsTakeFirstNChars = 6;
                ssms.App.RunCommand("File.NewQuery");
                ssms.Query.Editor.Text = "\n  invoices of May  \nselect 1";
                ssms.App.RunCommand("RenameActiveTabAutomatically");
                Assert.Equal("invoic", ssms.Query.Caption);

                settings.AutoRenameTabsChoice = 1;
                settings.AutoRenameTabsTakeFirstNChars = 30;
                ssms.Query.Editor.Text = "select 1\n-- totals\n";
                ssms.App.RunCommand("RenameActiveTabAutomatically");
                Assert.Equal("-- totals", ssms.Query.Caption);
            }
        }
        finally
        {
            settings.Reset();
        }
    }

    [Fact]
    public void TheSwitcherActivatesTheChosenWindow()
    {
        using (var ssms = new StandIn())
        {
            string[] listed = null;
            ssms.RunWithDialog("ShowWindowSwitcher", dialog =>
            {
                DataGridView windows = StandIn.All(dialog).OfType<DataGridView>().Single();
                listed = windows.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value).ToArray();
                Button export = StandIn.All(dialog).OfType<Button>().Single(button => button.Text == "Export");
                windows.ClearSelection();
                export.PerformClick();
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                windows.Rows[0].Selected = true;
                export.PerformClick();
            });
            Assert.Equal("Object Explorer", listed[0]);
            Assert.DoesNotContain(ssms.Query.Caption, listed);
            Assert.True(ssms.App.MainWindow.ObjectExplorer.Focused);
        }
    }

    [Fact]
    public void TheObjectUnderTheCaretIsSelectedInTheObjectExplorer()
    {
        StandIn.Sql("create schema if not exists dbo; create table if not exists dbo.t1(id int primary key, name text)");
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = "select * from dbo.t1";
            ssms.Query.Buffer.Select(19, 0);
            ssms.App.RunCommand("FindInObjectExplorer");
            Assert.Equal("dbo.t1", ssms.App.MainWindow.ObjectExplorer.SelectedNode.Text);
        }
    }

    [Fact]
    public void AnUnsafeStatementWarnsAndCanBeStopped()
    {
        StandIn.Sql("drop table if exists unsafe_t; create table unsafe_t(id int); insert into unsafe_t values (1), (2)");
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = "delete from unsafe_t";
            bool warned = false;
            ssms.RunWithDialog("Query.Execute", dialog =>
            {
                warned = true;
                dialog.DialogResult = DialogResult.No;
            });
            Assert.True(warned);
            Assert.Equal("", ssms.Query.Messages);

            ssms.Query.Editor.Text = "delete from unsafe_t where id = 1";
            warned = false;
            ssms.RunWithDialog("Query.Execute", dialog => warned = true);
            Assert.False(warned);
            Assert.NotEqual("", ssms.Query.Messages);
        }
    }

    [Theory]
    [InlineData("truncate table t", 1)]
    [InlineData("update t set a = 1", 1)]
    [InlineData("update t set a = 1 where id = 1", 0)]
    [InlineData("delete from t", 1)]
    [InlineData("delete from #t", 0)]
    [InlineData("drop table t", 1)]
    [InlineData("drop database d", 1)]
    [InlineData("begin tran; select 1", 1)]
    [InlineData("begin tran; select 1; commit", 0)]
    public void TheCheckerFindsTheStatementsTheSettingsWarnOf(string sql, int warnings)
    {
        TSqlFragment script = new TSql160Parser(true).Parse(new StringReader(sql), out IList<ParseError> errors);
        var checker = new UnsafeStatementChecker(0, 0);
        script.Accept(checker);
        Assert.Empty(errors);
        Assert.Equal(warnings, checker.CollectWarnings().Count);
    }

    [Fact]
    public void TheClockShowsOnceAndTheGridsGetTheCellMenu()
    {
        using (var ssms = new StandIn())
        {
            ssms.App.RunCommand("File.NewQuery");
            ssms.App.MainWindow.Activate(ssms.App.MainWindow.Queries.First());
            Assert.Single(ssms.App.MainWindow.StatusBar.Items.Cast<ToolStripItem>(), item => item.Text.StartsWith(EdPlusConstants.STATUS_BAR_CURRENT_TIME_PREFIX));

            ssms.Query.Editor.Text = "select 'x' as v";
            ssms.App.RunCommand("Query.Execute");
            GridControl grid = ssms.Query.Grids.Single();
            ContextMenuStrip menu = grid.ContextMenuStrip;
            // What WinForms does when the user opens the grid's menu.
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { grid });
            menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "Insert at the end").PerformClick();
            Assert.EndsWith("x", ssms.Query.Buffer.Text);
        }
    }
}
