/*
 * Holds stored-procedure naming and generation options, filled from five form controls or from XML
 * and written back to XML. ToXml and FromXml use the same child element names, so output from
 * ToXml reads back through FromXml.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;

public class SprocSettings
{
    public SprocSettings() { }

    public string Prefix { get; set;} = "";
    public string Suffix { get; set;} = "";
    public string Template {get; set;} = "";
    public bool AllDataIfNullInput {get; set;}
    public bool CreateSproc {get; set;}

    public XElement ToXml()
    {
        return new XElement("SSRSDeploySettings",
            new XElement("Prefix", this.Prefix),
            new XElement("Suffix", this.Suffix),
            new XElement("Template", this.Template),
            new XElement("AllDataIfNullInput", this.AllDataIfNullInput),
            new XElement("CreateSproc", this.CreateSproc)
        );
    }

    public void FromXml(XElement element)
    {
        // Each child element must be present: Element returns null for a missing one, and reading
        // Value then throws.
        this.Prefix = element.Element("Prefix").Value;
        this.Suffix = element.Element("Suffix").Value;
        this.Template = element.Element("Template").Value;
        // XElement writes bools as "true" or "false", which Boolean.Parse accepts; any other text
        // throws FormatException.
        this.AllDataIfNullInput = Boolean.Parse(element.Element("AllDataIfNullInput").Value);
        this.CreateSproc = Boolean.Parse(element.Element("CreateSproc").Value);
    }

    public void ReadFromControls(TextBox txtPrefix, TextBox txtSuffix, RichTextBox txtTemplate, CheckBox chkDefault, CheckBox chkCreateSproc)
    {
        this.Prefix = txtPrefix.Text;
        this.Suffix = txtSuffix.Text;
        this.Template = txtTemplate.Text;
        this.AllDataIfNullInput = chkDefault.Checked;
        this.CreateSproc = chkCreateSproc.Checked;
    }
}
