using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing.Design;
using System.Windows.Forms;

/// <summary>
/// A module's settings dialog: the settings in a property grid, saved by OK and put back by
/// Cancel.
/// </summary>
public sealed class SettingsDialog : Form
{
    /// <summary>A list of texts is edited as its lines, with the framework's own editor, which the
    /// property grid does not pick for <see cref="StringCollection"/> by itself.</summary>
    static SettingsDialog() => TypeDescriptor.AddAttributes(typeof(StringCollection),
        new EditorAttribute("System.Windows.Forms.Design.StringCollectionEditor, " + typeof(ComponentDesigner).Assembly.FullName, typeof(UITypeEditor)));

    /// <summary>A dialog of the settings; saved runs after they are saved.</summary>
    public SettingsDialog(ApplicationSettingsBase settings, Action saved = null)
    {
        Text = "Settings";
        Width = 500;
        Height = 450;
        Grid = new PropertyGrid
        {
            Dock = DockStyle.Fill,
            BrowsableAttributes = new AttributeCollection(new UserScopedSettingAttribute()),
            SelectedObject = settings,
        };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
        var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
        buttons.Controls.AddRange(new Control[] { ok, cancel });
        Controls.Add(Grid);
        Controls.Add(buttons);
        AcceptButton = ok;
        CancelButton = cancel;
        FormClosed += (sender, e) =>
        {
            if (DialogResult == DialogResult.OK)
            {
                settings.Save();
                saved?.Invoke();
            }
            else
                settings.Reload();
        };
    }

    public PropertyGrid Grid { get; }
}
