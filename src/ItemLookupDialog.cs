using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Asks for a name: the current one to edit, with the other names offered.
/// </summary>
internal sealed class ItemLookupDialog : Form
{
    private readonly ComboBox name = new ComboBox { Dock = DockStyle.Top };

    public ItemLookupDialog(string current, IList<string> others)
    {
        Text = "Rename";
        Width = 350;
        Height = 110;
        StartPosition = FormStartPosition.Manual;
        name.Items.AddRange(new List<string>(others).ToArray());
        name.Text = current;
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
        var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
        buttons.Controls.AddRange(new Control[] { ok, cancel });
        Controls.Add(name);
        Controls.Add(buttons);
        AcceptButton = ok;
        CancelButton = cancel;
    }

    public string EnteredText => name.Text;
}
