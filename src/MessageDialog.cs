using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A message in a small window beside the editor; a key pressed in the editor closes it.
/// </summary>
internal sealed class MessageDialog : Form
{
    private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

    public MessageDialog(int width) : this(width, false)
    {
    }

    /// <summary>A dialog of the given width; an error shows in red.</summary>
    public MessageDialog(int width, bool error)
    {
        Width = width;
        Height = 200;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        if (error)
            text.ForeColor = Color.DarkRed;
        Controls.Add(text);
    }

    public void SetMessage(string message)
    {
        text.Text = message;
    }
}
