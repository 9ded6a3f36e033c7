using System;
using System.Windows.Forms;

/// <summary>
/// Keeps the current query: its text is saved under the name given.
/// </summary>
internal sealed class ContentView : UserControl
{
    private readonly TextBox name = new TextBox { Dock = DockStyle.Top };

    public ContentView()
    {
        var save = new Button { Text = "Save the current query", Dock = DockStyle.Top };
        save.Click += (sender, e) => Save?.Invoke(name.Text);
        Controls.Add(save);
        Controls.Add(name);
        Controls.Add(new Label { Text = "Name:", Dock = DockStyle.Top });
    }

    /// <summary>Saves the current query under a name.</summary>
    public Action<string> Save { get; set; }
}
