using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.CrudGenerator;
using Xunit;

public class CrudGeneratorTests
{
    private static string Generate(StandIn ssms)
    {
        ssms.Query.Editor.Text = "";
        ssms.App.RunCommand("GenerateProcedures");
        StandIn.WaitFor(() => ssms.Query.Editor.Text != "");
        return ssms.Query.Editor.Text;
    }

    [Fact]
    public void TheTablesProceduresComeFromTheTemplateAndASavedTemplateGivesTheSameScript()
    {
        StandIn.Sql("create table if not exists t (id int primary key, name varchar(50), amount numeric(10,2))");
        try
        {
            using (var ssms = new StandIn())
            {
                TreeNode tables = ssms.App.MainWindow.ObjectExplorer.Nodes[0].Nodes[0].Nodes[0];
                ssms.App.MainWindow.ObjectExplorer.SelectedNode = tables.Nodes["public.t"];
                string script = Generate(ssms);
                string[] procedures = Regex.Split(script, "^GO$", RegexOptions.Multiline).Where(part => part.Trim() != "").ToArray();
                Assert.Equal(new[] { "usp_t_Select", "usp_t_Insert", "usp_t_Update", "usp_t_Delete" },
                    procedures.Select(part => Regex.Match(part, "CREATE PROCEDURE (\\S+)").Groups[1].Value));
                Assert.Equal(new[] { "@id", "@id @name @amount", "@id @name @amount", "@id" },
                    procedures.Select(part => string.Join(" ", Regex.Matches(part, "^@\\w+", RegexOptions.Multiline).Cast<Match>().Select(match => match.Value))));
                Assert.Contains("@name character varying", procedures[1]);
                Assert.Contains("WHERE (@id IS NULL OR \"id\" = @id)", procedures[0]);
                Assert.Contains("UPDATE \"public\".\"t\" SET \"name\" = @name, \"amount\" = @amount WHERE \"id\" = @id", procedures[2]);

                ssms.RunWithDialog("ShowGeneratorDialog", dialog =>
                {
                    StandIn.All(dialog).OfType<ComboBox>().Single().Text = "Saved";
                    StandIn.All(dialog).OfType<Button>().Single(button => button.Text == "Save").PerformClick();
                });
                Assert.Equal("Saved", CRUDGeneratorSettings.GetDefault().SelectedTemplate);
                Assert.Equal(script, Generate(ssms));
            }
        }
        finally
        {
            CRUDGeneratorSettings.GetDefault().Reset();
            StandIn.Sql("drop table t");
        }
    }

    [Fact]
    public void ATemplatesFourPartsComeBackFromItsXml()
    {
        var template = new Template { TemplateName = "mine" };
        template.Select.Prefix = "s_";
        template.Select.AllDataIfNullInput = true;
        template.Insert.Suffix = "_i";
        template.Insert.ReturnRow = true;
        template.Update.Template = "UPDATE {table}";
        template.Update.CreateSproc = true;
        template.Delete.Prefix = "d_";
        template.Delete.CreateSproc = true;

        var read = new Template();
        read.LoadXml(XElement.Parse(template.ToXml().ToString()));

        Assert.Equal(template.ToXml().ToString(), read.ToXml().ToString());
        Assert.Equal(new object[] { "mine", "s_", true, "_i", true, "UPDATE {table}", true, "d_", true },
            new object[] { read.TemplateName, read.Select.Prefix, read.Select.AllDataIfNullInput, read.Insert.Suffix, read.Insert.ReturnRow,
                read.Update.Template, read.Update.CreateSproc, read.Delete.Prefix, read.Delete.CreateSproc });
    }

    [Fact]
    public void TypeLengthsAreWrittenByTheKindOfType()
    {
        using (var ssms = new StandIn())
        {
            object module = ssms.App.Addin.Modules.OfType<CrudGeneratorOptionsPage>().Single();
            Func<string, int, int, int, string> format = (type, precision, scale, length) => (string)typeof(CrudGeneratorOptionsPage)
                .GetMethod("FormatTypeLength", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, new object[] { type, precision, scale, length });
            string open = StringLookup.Get(124904), close = StringLookup.Get(124899);
            Assert.Equal(open + "10" + StringLookup.Get(124910) + "2" + close, format(StringLookup.Get(124696), 10, 2, 0));
            Assert.Equal(open + "7" + close, format(StringLookup.Get(124927), 27, 7, 0));
            Assert.Equal(open + "50" + close, format(StringLookup.Get(124891), 0, 0, 50));
            Assert.Equal(StringLookup.Get(124862), format(StringLookup.Get(124837), 0, 0, -1));
            Assert.Equal("", format("integer", 32, 0, 0));
        }
    }
}
