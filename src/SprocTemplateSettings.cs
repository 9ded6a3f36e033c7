/*
 * Holds the naming and template options for a generated stub, saves them as an XML element,
 * restores them from one, and reads them from form controls. ToXml and LoadFromXml use the same
 * child element names, so a saved element loads back into the same values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// PostSharp's Log aspect adds logging around the class's methods.
/// </summary>
[Log]
public class SprocTemplateSettings
{
    #region Instance Properties

    /// <summary>Prefix.</summary>
    [SuppressMessage( "Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string" )]
    public string Prefix { get; set; } = "";

    /// <summary>Suffix.</summary>
    [SuppressMessage( "Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string" )]
    public string Suffix { get; set; } = "";

    /// <summary>The template.</summary>
    public string Template { get; set; } = "";

    /// <summary>Whether or not to include return row operation.</summary>
    public bool ReturnRow { get; set; }

    /// <summary>  Whether or not to wrap stub inside stored procedure.</summary>
    public bool CreateSproc { get; set; }
    #endregion Instance Properties

    /// <summary>Initializes a new instance of the <see cref="SprocTemplateSettings"/> class.</summary>
    [SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" )]
    public SprocTemplateSettings()
    {
    }

    public XElement ToXml()
    {
        // The child names here must match the names LoadFromXml looks up; the two flags are
        // written as "true" or "false".
        return new XElement( "StubConfiguration",
            new XElement( "Prefix", Prefix ),
            new XElement( "Suffix", Suffix ),
            new XElement( "Template", Template ),
            new XElement( "ReturnRow", ReturnRow ),
            new XElement( "CreateSproc", CreateSproc ) );
    }

    public void LoadFromXml( XElement element )
    {
        // Each child is required: a missing one makes Element return null, and reading its Value
        // then throws.
        Prefix = element.Element( "Prefix" ).Value;
        Template = element.Element( "Template" ).Value;
        Suffix = element.Element( "Suffix" ).Value;
        // bool.Parse accepts "true" or "false" in any case and throws FormatException on anything
        // else.
        ReturnRow = bool.Parse( element.Element( "ReturnRow" ).Value );
        CreateSproc = bool.Parse( element.Element( "CreateSproc" ).Value );
    }

    public void LoadFromControls( System.Windows.Forms.TextBox prefixTextBox, System.Windows.Forms.TextBox suffixTextBox, System.Windows.Forms.RichTextBox templateTextBox, System.Windows.Forms.CheckBox returnRowsCheckBox, System.Windows.Forms.CheckBox createSprocCheckBox )
    {
        // Copies the current control values unchecked, so empty boxes give empty strings.
        Prefix = prefixTextBox.Text;
        Template = templateTextBox.Text;
        Suffix = suffixTextBox.Text;
        ReturnRow = returnRowsCheckBox.Checked;
        CreateSproc = createSprocCheckBox.Checked;
    }
}
