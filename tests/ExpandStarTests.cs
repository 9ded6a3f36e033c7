using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio;
using Ssms;
using Xunit;

public class ExpandStarTests
{
    [Fact]
    public void TheCacheKeepsATablesColumnsUntilClearCache()
    {
        StandIn.Sql("drop table if exists cache_t; create table cache_t(id int)");
        using (var ssms = new StandIn())
        {
            Host host = ssms.App.Addin.Host;
            UIConnectionInfo connection = host.Ide.CurrentConnection;
            Assert.Equal(new[] { "id" }, host.DbCache.GetColumns(connection, "", "cache_t"));
            StandIn.Sql("alter table cache_t add name text");
            Assert.Equal(new[] { "id" }, host.DbCache.GetColumns(connection, "", "cache_t"));
            ssms.App.RunCommand("ClearCache");
            Assert.Equal(new[] { "id", "name" }, host.DbCache.GetColumns(connection, "", "cache_t"));
        }
    }

    /// <summary>The expand key goes through the add-in's filter, which closes the message
    /// dialogs; the star stays, since the character it waits for is hidden (IntConstants id 100).</summary>
    [Fact]
    public void TheExpandKeyGoesThroughTheFilter()
    {
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = "select * from t1";
            ssms.Query.Buffer.Select(8, 0);
            var dialog = new MessageDialog(300);
            dialog.Show();
            Assert.True(ssms.Query.TextView.Exec(VSConstants.VSStd2KCmdID.TAB));
            Assert.True(dialog.IsDisposed);
            Assert.Equal("select * from t1", ssms.Query.Buffer.Text);
        }
    }

    /// <summary>The tables that the star under the caret selects from, as the expansion finds
    /// them: its FROM clause's, with the columns of derived tables, CTEs and table variables.</summary>
    private static List<DerivedTableInfo> Tables(string sql)
    {
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = sql;
            TextDocument document = ssms.Query.DteTextDocument;
            int star = sql.LastIndexOf('*');
            ParseSession session = EditorHost.ParseRange(document.StartPoint.CreateEditPoint(), document.EndPoint.CreateEditPoint(), 1, star + 2);
            var query = new QueryTreeVisitor(0, star + 1);
            session.GetFragment().Accept(query);
            var from = new FromClauseVisitor(0, star + 1, session.GetTableVariables());
            query.GetFromClause().Accept(from);
            query.GetStatement().Accept(new CteColumnVisitor(from.GetResults(), 0, star + 1));
            return from.GetResults();
        }
    }

    [Fact]
    public void TheTablesOfTheStarAreFoundWithTheirColumns()
    {
        List<DerivedTableInfo> named = Tables("select * from dbo.t1 a join t2 on a.id = t2.t1_id");
        Assert.Equal(new[] { "t1", "t2" }, named.Select(table => table.ObjectName));
        Assert.Equal("dbo", named[0].SchemaName);
        Assert.StartsWith("a", named[0].QuotedAlias);
        Assert.StartsWith("t2", named[1].QuotedAlias);

        DerivedTableInfo derived = Tables("select * from (select id as k, name from t1) d").Single();
        Assert.Equal(new[] { "k", "name" }, derived.ColumnNames);
        Assert.Equal(new[] { "x", "y" }, Tables("select * from (select id, name from t1) d (x, y)").Single().ColumnNames);

        Assert.Equal(new[] { "x", "y" }, Tables("with c (x, y) as (select 1, 2) select * from c").Single().ColumnNames);
        Assert.Equal(new[] { "x" }, Tables("with c as (select a as x from t1 union select b from t2) select * from c").Single().ColumnNames);

        Assert.Equal(new[] { "a", "b" }, Tables("declare @v table (a int, b int); select * from @v").Single().ColumnNames);
    }
}
