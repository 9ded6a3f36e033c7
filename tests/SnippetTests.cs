using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;
using Xunit;

public class SnippetTests : IDisposable
{
    private readonly string file = Path.Combine(Path.GetTempPath(), "snippets" + Guid.NewGuid().ToString("N") + ".sqlsnippet");

    public void Dispose()
    {
        SqlSnippetSettings.Default().Reset();
        File.Delete(file);
    }

    private static void Click(Form dialog, string text) => StandIn.All(dialog).OfType<Button>().Single(button => button.Text == text).PerformClick();

    private static void Expand(StandIn ssms, string shortcut)
    {
        ssms.Query.Editor.Text = "select 1; " + shortcut;
        ssms.Query.Buffer.Select(ssms.Query.Buffer.Text.Length, 0);
        ssms.RunWithDialog("vf_modifica", dialog => Click(dialog, "Insert"));
    }

    [Fact]
    public void AShortcutTypedInTheEditorBecomesItsSnippet()
    {
        using (var ssms = new StandIn())
        {
            Expand(ssms, "ssf");
            Assert.Equal("select 1; SELECT  *\nFROM    ", ssms.Query.Buffer.Text);
        }
    }

    [Fact]
    public void ImportedSnippetsExpandAndTheExportReadsBack()
    {
        new XDocument(new XElement("snippets",
            new XElement("item", new XElement("SnippetName", "a"), new XElement("SnippetCode", "select 'one'"), new XElement("IsActive", "true"), new XElement("ShortKey", "ONE")),
            new XElement("item", new XElement("SnippetName", "b"), new XElement("SnippetCode", "select 'two'"), new XElement("IsActive", "true"), new XElement("ShortKey", "TWO")))).Save(file);
        using (var ssms = new StandIn())
        {
            int imported = 0;
            ssms.RunWithDialog("ImportSnippets", dialog =>
            {
                StandIn.All(dialog).OfType<TextBox>().Single(box => box.Name == "txt_ContextMenuSQLSnippetsPath").Text = file;
                dialog.GetType().GetMethod("LoadSnippets", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { file });
                imported = ((SnippetImportForm)dialog).GetSelectedSnippets().Count;
                Click(dialog, "Save");
            });
            Assert.Equal(2, imported);
            Expand(ssms, "TWO");
            Assert.Equal("select 1; select 'two'", ssms.Query.Buffer.Text);

            int stored = XDocument.Parse(SqlSnippetSettings.Default().SqlSnippets).Root.Elements("snippet").Count();
            ssms.RunWithDialog("ExportSnippets", dialog =>
            {
                StandIn.All(dialog).OfType<TextBox>().Single(box => box.Name == "textBox_ScriptFile").Text = file;
                var current = (DataRowView)dialog.BindingContext[StandIn.All(dialog).OfType<DataGridView>().Single().DataSource].Current;
                Assert.Equal(current["SqlSnippet"], StandIn.All(dialog).OfType<RichTextBox>().Single().Text);
                Click(dialog, "OK");
            });
            Assert.Equal(stored, XDocument.Load(file).Root.Elements("item").Count());
            Assert.Contains(XDocument.Load(file).Root.Elements("item"), item => item.Element("ShortKey").Value == "ONE" && item.Element("SnippetCode").Value == "select 'one'");
        }
    }

    [Fact]
    public void TheStoreTravelsInTheSettingsExport()
    {
        using (var ssms = new StandIn())
        {
            var page = ssms.App.Addin.Modules.OfType<SnippetOptionsPage>().Single();
            SnippetDialog.Keep(new ConfigEntry("MINE", "select 'mine'", true));
            var export = new StringWriter();
            using (var writer = new XmlTextWriter(export))
            {
                writer.WriteStartElement("Settings");
                page.SaveToXml(writer);
                writer.WriteEndElement();
            }

            SqlSnippetSettings.Default().Reset();
            var document = new XmlDocument();
            document.LoadXml(export.ToString());
            // An older export holds the three lists alone.
            XmlNode stored = document.SelectSingleNode("//SqlSnippets");
            stored.ParentNode.RemoveChild(stored);
            page.LoadFromXml(document);

            Assert.Empty(SqlSnippetSettings.Default().SqlSnippetShortCut);
            Assert.Contains(XDocument.Parse(SqlSnippetSettings.Default().SqlSnippets).Root.Elements("snippet"), snippet => snippet.Element("shortcut").Value == "MINE");
        }
    }
}
