using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The drag helper of the borderless forms: what user32's ReleaseCapture and SendMessage with
/// WM_NCLBUTTONDOWN on the caption do, in WinForms: the form follows the mouse until its button is
/// released; and what WM_VSCROLL does to a tree view.
/// </summary>
internal static class NativeMethods
{
    internal const int WM_NCLBUTTONDOWN = 0xA1;
    internal const int HTCAPTION = 2;
    private const uint WM_VSCROLL = 0x115;

    public static bool ReleaseCapture()
    {
        return true;
    }

    public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
    {
        Form form = Control.FromHandle(hWnd)?.FindForm();
        if (form == null || msg != WM_NCLBUTTONDOWN || wParam != HTCAPTION)
            return 0;
        Point start = Cursor.Position;
        Point origin = form.Location;
        while (Control.MouseButtons != MouseButtons.None)
        {
            form.Location = new Point(origin.X + Cursor.Position.X - start.X, origin.Y + Cursor.Position.Y - start.Y);
            Application.DoEvents();
        }
        return 0;
    }

    /// <summary>
    /// WM_VSCROLL on a tree view: scrolls it one line down (wParam 1) or up (wParam 0).
    /// </summary>
    public static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
        if (msg == WM_VSCROLL && Control.FromHandle(hWnd) is TreeView tree && tree.TopNode != null)
            tree.TopNode = (wParam == (IntPtr)1 ? tree.TopNode.NextVisibleNode : tree.TopNode.PrevVisibleNode) ?? tree.TopNode;
        return IntPtr.Zero;
    }
}
