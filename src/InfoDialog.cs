using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Tells what the export of a SQL statement does.
/// </summary>
internal sealed class InfoDialog : Form
{
    public InfoDialog()
    {
        Text = "Export to Excel";
        ClientSize = new Size(420, 110);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        ShowIcon = false;
        Controls.Add(new Label
        {
            Dock = DockStyle.Fill,
            Padding = new Padding(10),
            Text = "The statement runs on the query window's connection, and its first rows, as many as Top"
                + " says, go to one workbook in the output folder.",
        });
    }
}
