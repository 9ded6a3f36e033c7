using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.TextFormat;
using Xunit;

public class SqlTextFormatterTests
{
    private static string Format(StandIn ssms, string text, int selectionStart = 0, int selectionLength = 0)
    {
        ssms.Query.Editor.Text = text;
        ssms.Query.Buffer.Select(selectionStart, selectionLength);
        ssms.App.RunCommand("FormatActiveDocument");
        return ssms.Query.Buffer.Text;
    }

    [Fact]
    public void FormatsKeywordsAndEndsStatementsAndUndoTakesItBack()
    {
        TextFormatSettings settings = TextFormatSettings.Instance();
        settings.AddSemicolonsToStatements = true;
        try
        {
            using (var ssms = new StandIn())
            {
                Assert.Equal("SELECT id,name FROM t WHERE id=1; SELECT 2;", Format(ssms, "select id,name from t where id=1 select 2"));
                ssms.App.RunCommand("Edit.Undo");
                Assert.Equal("select id,name from t where id=1 select 2", ssms.Query.Buffer.Text);

                Assert.Equal("select 1; SELECT 2;", Format(ssms, "select 1; select 2", 10, 8));

                settings.AddSemicolonsToStatements = false;
                Assert.Equal("SELECT a FROM t select", Format(ssms, "select a from t select", 0, 15));
            }
        }
        finally
        {
            settings.Reset();
        }
    }

    [Fact]
    public void AParseErrorLeavesTheTextAndCanTakeTheCaretToTheError()
    {
        new TSql160Parser(true).Parse(new StringReader("selec from"), out IList<ParseError> errors);
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = "selec from";
            ssms.Query.Buffer.Select(10, 0);
            bool asked = false;
            ssms.RunWithDialog("FormatActiveDocument", dialog =>
            {
                asked = true;
                dialog.DialogResult = DialogResult.Yes;
            });
            Assert.True(asked);
            Assert.Equal("selec from", ssms.Query.Buffer.Text);
            Assert.Equal(errors[0].Column - 1, ssms.Query.Buffer.SelectionStart);
        }
    }
}
