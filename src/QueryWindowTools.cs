using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;

/// <summary>
/// Small tools of the query windows: a comment picked from a list, the last run's error in a
/// message window, a trace-flags statement, and thumbnails of the open windows to switch to.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class QueryWindowTools : Quadruple
{
    private void InsertAtCaret(string text)
    {
        Host.GetTextDocument(Host.DTE.ActiveWindow).Selection.Insert(text, 0);
    }

    private bool AddComment()
    {
        using (var form = new MainForm())
        {
            if (form.ShowDialog(Host.MainWindow) == DialogResult.OK)
                InsertAtCaret("-- " + form.GetSelectedText() + Environment.NewLine);
        }
        return true;
    }

    private bool ShowLastError()
    {
        using (var form = new MessageForm(Host.Ide.GetExecutionError(Host.DTE.ActiveWindow) ?? "The last run had no error."))
            form.ShowDialog(Host.MainWindow);
        return true;
    }

    private bool SetTraceFlags()
    {
        using (var form = new PageSelectionForm(false))
        {
            if (form.ShowDialog(Host.MainWindow) == DialogResult.OK)
                InsertAtCaret(form.GetCommandPreview() + Environment.NewLine);
        }
        return true;
    }

    /// <summary>A thumbnail of each open query window; clicking one activates that window.</summary>
    private bool ShowWindowPreviews()
    {
        using (var form = new Form { Text = "Query windows", ClientSize = new Size(640, 360), StartPosition = FormStartPosition.CenterParent })
        {
            var tiles = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            form.Controls.Add(tiles);
            int index = 0;
            foreach (Window window in Host.DTE.Windows.Cast<Window>().Where(window => window.Kind == "Document"))
            {
                Control control = Host.Shell.GetEditorControl(window);
                var image = new Bitmap(Math.Max(control.Width, 1), Math.Max(control.Height, 1));
                control.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
                var tile = new PreviewControl(++index);
                tile.SetCaption(window.Caption);
                tile.SetImage(image);
                tile.AddClicked((sender, e) =>
                {
                    window.Activate();
                    form.Close();
                });
                tiles.Controls.Add(tile);
            }
            form.ShowDialog(Host.MainWindow);
        }
        return true;
    }
}
