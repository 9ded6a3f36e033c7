using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.CrudGenerator;

/// <summary>
/// Edits the CRUD generator's templates: a template is loaded by its name into the four parts'
/// fields, and saved from them under its name, which the generator then uses.
/// </summary>
internal sealed class CrudGeneratorDialog : Form
{
    private readonly ComboBox templateName = new ComboBox { Dock = DockStyle.Top };
    private readonly Part select = new Part("Select", "All data if null input");
    private readonly Part insert = new Part("Insert", "Return row");
    private readonly Part update = new Part("Update", "Return row");
    private readonly Part delete = new Part("Delete", null);

    public CrudGeneratorDialog(ServiceHost serviceHost)
    {
        Text = "CRUD Generator";
        ClientSize = new Size(640, 600);
        StartPosition = FormStartPosition.CenterParent;
        var parts = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
        for (int half = 0; half < 2; half++)
        {
            parts.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            parts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
        }
        parts.Controls.AddRange(new Control[] { select, insert, update, delete });
        var load = new Button { Text = "Load", Dock = DockStyle.Right };
        var save = new Button { Text = "Save", Dock = DockStyle.Right };
        var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
        buttons.Controls.AddRange(new Control[] { load, save });
        Controls.AddRange(new Control[] { parts, templateName, buttons });
        load.Click += (sender, e) => Show(CrudGeneratorOptionsPage.LoadTemplate(Saved().FirstOrDefault(element => (string)element.Attribute("Name") == templateName.Text)));
        save.Click += (sender, e) => Save();
        templateName.Items.AddRange(Saved().Select(element => (string)element.Attribute("Name")).ToArray());
        templateName.Text = CRUDGeneratorSettings.GetDefault().SelectedTemplate;
        Show(CrudGeneratorOptionsPage.LoadTemplate(null));
    }

    private static XElement[] Saved() => XElement.Parse(CRUDGeneratorSettings.GetDefault().Templates).Elements().ToArray();

    private void Show(Template template)
    {
        select.Show(template.Select.Prefix, template.Select.Suffix, template.Select.Template, template.Select.AllDataIfNullInput, template.Select.CreateSproc);
        insert.Show(template.Insert.Prefix, template.Insert.Suffix, template.Insert.Template, template.Insert.ReturnRow, template.Insert.CreateSproc);
        update.Show(template.Update.Prefix, template.Update.Suffix, template.Update.Template, template.Update.ReturnRow, template.Update.CreateSproc);
        delete.Show(template.Delete.Prefix, template.Delete.Suffix, template.Delete.Template, false, template.Delete.CreateSproc);
    }

    /// <summary>Saves the fields as the named template, in place of one of that name, and makes it the generator's.</summary>
    private void Save()
    {
        var template = new Template { TemplateName = templateName.Text };
        template.Select.ReadFromControls(select.Prefix, select.Suffix, select.Body, select.Option, select.CreateSproc);
        template.Insert.LoadFromControls(insert.Prefix, insert.Suffix, insert.Body, insert.Option, insert.CreateSproc);
        template.Update.CopyFromControls(update.Prefix, update.Suffix, update.Body, update.Option, update.CreateSproc);
        template.Delete.ReadFromControls(delete.Prefix, delete.Suffix, delete.Body, delete.CreateSproc);
        CRUDGeneratorSettings settings = CRUDGeneratorSettings.GetDefault();
        var templates = new XElement("Templates", Saved().Where(element => (string)element.Attribute("Name") != template.TemplateName), template.ToXml());
        settings.Templates = templates.ToString();
        settings.SelectedTemplate = template.TemplateName;
        settings.Save();
        if (!templateName.Items.Contains(template.TemplateName))
            templateName.Items.Add(template.TemplateName);
    }

    /// <summary>The fields of one of a template's four parts.</summary>
    private sealed class Part : GroupBox
    {
        public readonly TextBox Prefix = new TextBox { Dock = DockStyle.Top };
        public readonly TextBox Suffix = new TextBox { Dock = DockStyle.Top };
        public readonly RichTextBox Body = new RichTextBox { Dock = DockStyle.Fill };
        public readonly CheckBox Option = new CheckBox { Dock = DockStyle.Bottom };
        public readonly CheckBox CreateSproc = new CheckBox { Dock = DockStyle.Bottom, Text = "Create procedure" };

        public Part(string name, string option)
        {
            Text = name;
            Dock = DockStyle.Fill;
            Option.Text = option;
            Option.Visible = option != null;
            Controls.AddRange(new Control[] { Body, Suffix, Prefix, Option, CreateSproc });
        }

        public void Show(string prefix, string suffix, string body, bool option, bool createSproc)
        {
            Prefix.Text = prefix;
            Suffix.Text = suffix;
            Body.Text = body;
            Option.Checked = option;
            CreateSproc.Checked = createSproc;
        }
    }
}
