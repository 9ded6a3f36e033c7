/*
 * Holds the name prefix, suffix, template text and a create flag for a delete stored procedure,
 * filled from WinForms controls or from XML and written back as XML. ToXml and FromXml share child
 * element names, so one reads what the other writes, with the flag stored as Promote.
 */
using System.Windows.Forms;
using System.Xml.Linq;

public class DeleteSprocSettings
{
    private string _prefix;
    private string _suffix;
    private string _template;
    private bool _createSproc;

    public string Prefix
    {
        get
        {
            return _prefix;
        }
        set
        {
            _prefix = value;
        }
    }

    public string Suffix
    {
        get
        {
            return _suffix;
        }
        set
        {
            _suffix = value;
        }
    }

    public string Template
    {
        get
        {
            return _template;
        }
        set
        {
            _template = value;
        }
    }

    public bool CreateSproc
    {
        get
        {
            return _createSproc;
        }
        set
        {
            _createSproc = value;
        }
    }

    /// <summary>
    /// Strings start empty rather than null, so ToXml before any input writes empty elements, and
    /// CreateSproc stays false.
    /// </summary>
    public DeleteSprocSettings()
    {
        _prefix = "";
        _suffix = "";
        _template = "";
    }

    public XElement ToXml()
    {
        return new XElement("ezBTemplate",
            new XElement("Prefix", Prefix),
            new XElement("Suffix", Suffix),
            new XElement("Template", Template),
            new XElement("Promote", CreateSproc));
    }

    public void FromXml(XElement xelem)
    {
        Prefix = xelem.Element("Prefix").Value;
        Suffix = xelem.Element("Suffix").Value;
        Template = xelem.Element("Template").Value;
        // bool.Parse accepts the lowercase true or false that ToXml writes; a missing child
        // element makes Element return null and the Value access throws.
        CreateSproc = bool.Parse(xelem.Element("Promote").Value);
    }

    public void ReadFromControls(TextBox txtPrefix, TextBox txtSuffix, RichTextBox txtTemplate, CheckBox chkCreateSproc)
    {
        Prefix = txtPrefix.Text;
        Suffix = txtSuffix.Text;
        Template = txtTemplate.Text;
        CreateSproc = chkCreateSproc.Checked;
    }
}
