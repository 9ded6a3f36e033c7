using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SSMSToolsPackFeatures.InsertStatements;
using Xunit;

public class InsertStatementsTests
{
    private const string Rows = "'O''Brien', '2024-01-02 00:00:00.000', 12.50";

    private static void SelectTable(StandIn ssms, string table) =>
        ssms.App.MainWindow.ObjectExplorer.SelectedNode = ssms.App.MainWindow.ObjectExplorer.Nodes[0].Nodes[0].Nodes[0].Nodes["public." + table];

    [Fact]
    public void ATablesRowsAreScriptedInOneBatchOfTheChosenForm()
    {
        StandIn.Sql("drop table if exists ins_t; create table ins_t(id int, name text, created date, amount numeric(10,2));"
            + " insert into ins_t values (1, 'O''Brien', '2024-01-02', 12.5), (2, null, null, null), (3, 'x', '2024-03-04', 0)");
        InsertStatementsSettings settings = InsertStatementsSettings.Default();
        try
        {
            using (var ssms = new StandIn())
            {
                SelectTable(ssms, "ins_t");
                ssms.App.RunCommand("RunMenuCommandPrimary");
                StandIn.WaitFor(() => ssms.Query.Buffer.Text != "");
                string script = ssms.Query.Buffer.Text;
                Assert.Contains("1, " + Rows, script);
                Assert.Contains("2, NULL, NULL, NULL", script);
                Assert.Contains("3, 'x', '2024-03-04 00:00:00.000', 0.00", script);
                Assert.Single(script.Split(new[] { "\"public\".\"ins_t\"" }, StringSplitOptions.None).Skip(1));

                settings.UseValuesInsteadOfUnionALL = false;
                settings.RowsPerBatch = 2;
                ssms.App.RunCommand("File.NewQuery");
                ssms.App.RunCommand("RunMenuCommandPrimary");
                StandIn.WaitFor(() => ssms.Query.Buffer.Text != "");
                script = ssms.Query.Buffer.Text;
                Assert.Equal(2, script.Split(new[] { "\"public\".\"ins_t\"" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(3, script.Split(new[] { StringLookup.fi(24852) }, StringSplitOptions.None).Length - 1);
            }
        }
        finally
        {
            settings.Reset();
        }
    }

    [Fact]
    public void TheResultGridsAreScriptedToTheEditorAndTheClipboard()
    {
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = "select 1 as a, 'O''Brien' as b; select 2.5 as c";
            ssms.App.RunCommand("Query.Execute");
            ssms.App.RunCommand("File.NewQuery");
            ssms.App.MainWindow.Activate(ssms.App.MainWindow.Queries.First());
            ssms.App.RunCommand("RunInsertGenerationPrimary");
            StandIn.WaitFor(() => ssms.Query.Buffer.Text.StartsWith("INSERT"));
            Assert.StartsWith("INSERT INTO \"Results1\" (\"a\", \"b\") VALUES (1, 'O''Brien');\nINSERT INTO \"Results2\" (\"c\") VALUES (2.5);", ssms.Query.Buffer.Text);

            ssms.App.MainWindow.Activate(ssms.App.MainWindow.Queries.First());
            ssms.RunWithDialog("RunInsertGenerationSecondary", dialog => { }, background: true);
            Assert.StartsWith("INSERT INTO \"Results1\"", Clipboard.GetText());
        }
    }

    private static string Literal(object value, string typeName = "") =>
        (string)typeof(FocusedGridInsertScriptGenerator).GetMethod("FormatSqlValue", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(new FocusedGridInsertScriptGenerator(null), new[] { value.GetType(), value, false, typeName });

    [Fact]
    public void TheFocusedGridsValuesAreWrittenAsTheirTypesLiterals()
    {
        string quote = StringLookup.fi(27397);
        Assert.Equal("42", Literal(42));
        Assert.Equal("7", Literal((byte)7));
        Assert.Equal("1.5", Literal(1.5));
        Assert.Equal("2.25", Literal(2.25m));
        Assert.Equal("true", Literal(true));
        Assert.Equal(quote + "AB" + quote, Literal("AB"));
        Assert.Equal(quote + "A" + StringLookup.fi(27511) + "B" + quote, Literal("A\tB"));
        Assert.Equal(quote + Convert.ToBase64String(new byte[] { 1, 2 }) + quote, Literal(new byte[] { 1, 2 }));
        var guid = Guid.NewGuid();
        Assert.Equal(quote + guid.ToString().ToUpper() + quote, Literal(guid));
        var date = new DateTime(2024, 1, 2, 3, 4, 5);
        Assert.Equal(quote + date.ToString(StringLookup.fi(27597), CultureInfo.InvariantCulture) + quote, Literal(date, "timestamp"));
        Assert.Equal(quote + TimeSpan.FromMinutes(90) + quote, Literal(TimeSpan.FromMinutes(90)));
    }
}
