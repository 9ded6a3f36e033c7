using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;

/// <summary>
/// A module's settings dialog: the settings in a property grid, saved by OK and put back by
/// Cancel.
/// </summary>
public sealed class SettingsDialog : Form
{
    private readonly ApplicationSettingsBase settings;

    public SettingsDialog(ApplicationSettingsBase settings)
    {
        this.settings = settings;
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
                settings.Save();
            else
                settings.Reload();
        };
    }

    public PropertyGrid Grid { get; }
}
