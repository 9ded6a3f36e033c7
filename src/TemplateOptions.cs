/*
 * Holds a prefix, suffix, template text and two flags, saves them as a "preferences" XML element
 * and reads them back, and fills them from form controls. ToXml and LoadXml use the same child
 * names, so one's output loads in the other; the flags are written as "true" or "false" text,
 * which Boolean.Parse accepts.
 */
using System.Windows.Forms;
using System;
using System.Xml.Linq;

public class TemplateOptions
{
    public String Prefix { get; set; }
    public String Suffix { get; set; }
    public String Template { get; set; }
    public Boolean ReturnRow { get; set; }
    public Boolean CreateSproc { get; set; }

    public TemplateOptions()
    {
        Prefix = "";
        Suffix = "";
        Template = "";
    }

    public XElement ToXml()
    {
        return new XElement("preferences", new XElement("prefix", Prefix),
                                              new XElement("suffix", Suffix),
                                              new XElement("template", Template),
                                              new XElement("returnrow", ReturnRow),
                                              new XElement("createsproc", CreateSproc));
    }

    /// <summary>
    /// Needs all five children: a missing one makes Element return null and reading Value throws,
    /// and flag text other than true or false throws FormatException.
    /// </summary>
    public void LoadXml(XElement preferences)
    {
        Prefix = preferences.Element("prefix").Value;
        Suffix = preferences.Element("suffix").Value;
        Template = preferences.Element("template").Value;
        ReturnRow = Boolean.Parse(preferences.Element("returnrow").Value);
        CreateSproc = Boolean.Parse(preferences.Element("createsproc").Value);
    }

    /// <summary>
    /// Takes the controls' current values, so call this before ToXml to store what the user
    /// entered.
    /// </summary>
    public void CopyFromControls(TextBox txtPrefix, TextBox txtSuffix,
                                     RichTextBox txtTemplate, CheckBox chkReturnRow,
                                         CheckBox chkCreateSproc)
    {
        Prefix = txtPrefix.Text;
        Suffix = txtSuffix.Text;
        Template = txtTemplate.Text;
        ReturnRow = chkReturnRow.Checked;
        CreateSproc = chkCreateSproc.Checked;
    }
}
