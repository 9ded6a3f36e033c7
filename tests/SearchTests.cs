using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.Search;
using Xunit;

public class SearchTests
{
    private static T Named<T>(Form form, string name) where T : Control => StandIn.All(form).OfType<T>().Single(control => control.Name == name);

    private static string Find(Form form, string text, int type, bool matchCase)
    {
        Named<TextBox>(form, "searchReplaceTextBox").Text = text;
        Named<ComboBox>(form, "searchTypeCB").SelectedIndex = type;
        Named<CheckBox>(form, "matchCaseCB").Checked = matchCase;
        Named<Button>(form, "buttonFindNext").PerformClick();
        return Named<Label>(form, "highCountLabel").Text;
    }

    [Fact]
    public void FindAllFindsAndHighlightsTheCellsAndKeepsTheWord()
    {
        SearchTabPageSettings settings = SearchTabPageSettings.GetSettings();
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.Query.Editor.Text = "select 'alpha' as w union all select 'beta' union all select 'Alphabet'";
                ssms.App.RunCommand("Query.Execute");
                ssms.App.RunCommand("SearchPageHost.ShowDialog");
                Form form = Application.OpenForms.Cast<Form>().Single(candidate => candidate is SearchForm);

                Assert.Equal("1/2", Find(form, "alpha", 2, false));
                GridControl grid = ssms.Query.Grids.Single();
                Assert.Equal(new[] { 0, 2 }, grid.Rows.Cast<DataGridViewRow>().Where(row => row.Cells[0].Style.BackColor == Color.Yellow).Select(row => row.Index));
                Named<Button>(form, "lowTimesExC").PerformClick();
                Assert.Equal("2/2", Named<Label>(form, "highCountLabel").Text);

                Assert.Equal("1/1", Find(form, "alpha", 2, true));
                Assert.Equal("1/1", Find(form, "^b", 3, false));
                Assert.Equal("0/0", Find(form, "alph", 0, false));
                Assert.Equal("1/1", Find(form, "ALPHA", 0, false));

                form.Close();
                Assert.False(grid.Rows.Cast<DataGridViewRow>().Any(row => row.Cells[0].Style.BackColor == Color.Yellow));
                Assert.Contains("alpha", settings.SearchItems.Cast<string>());
            }
        }
        finally
        {
            settings.Reset();
        }
    }

    [Fact]
    public void ALargeGridIsSearchedOnlyAfterAsking()
    {
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = "select generate_series(1, 400) as n";
            ssms.App.RunCommand("Query.Execute");
            ssms.App.RunCommand("SearchPageHost.ShowDialog");
            Form form = Application.OpenForms.Cast<Form>().Single(candidate => candidate is SearchForm);
            Named<TextBox>(form, "searchReplaceTextBox").Text = "7";
            bool asked = false;
            StandIn.WithDialog(() => Named<Button>(form, "buttonFindNext").PerformClick(), question =>
            {
                asked = true;
                question.DialogResult = DialogResult.No;
            });
            Assert.True(asked);
            Assert.False(ssms.Query.Grids.Single().Rows.Cast<DataGridViewRow>().Any(row => row.Cells[0].Style.BackColor == Color.Yellow));
            form.Close();
        }
        SearchTabPageSettings.GetSettings().Reset();
    }
}
