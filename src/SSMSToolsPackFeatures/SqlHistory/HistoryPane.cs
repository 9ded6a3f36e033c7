using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TextManager.Interop;

namespace SSMSToolsPackFeatures.SqlHistory
{
    /// <summary>
    /// The history window's pane: the queries run in the open query windows, newest first; a
    /// window's queries leave the list when the window closes.
    /// </summary>
    internal sealed class HistoryPane : UserControl
    {
        private readonly ListView list = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true };
        private readonly HashSet<IntPtr> windows = new HashSet<IntPtr>();

        public HistoryPane()
        {
            list.Columns.Add("Time", 140);
            list.Columns.Add("Window", 160);
            list.Columns.Add("Server", 200);
            list.Columns.Add("Query", 400);
            Controls.Add(list);
        }

        public IEnumerable<ActionLogEntry> Entries => list.Items.Cast<ListViewItem>().Select(item => (ActionLogEntry)item.Tag);

        public void AddEntry(ActionLogEntry entry)
        {
            var item = new ListViewItem(new[] { entry.ExecutingTime.ToString("yyyy-MM-dd HH:mm:ss"), entry.Caption, entry.ServerName, entry.ActionQuery })
            {
                Tag = entry,
                BackColor = entry.TabColor.IsEmpty ? list.BackColor : entry.TabColor,
            };
            list.Items.Insert(0, item);
        }

        public void AttachTextView(IVsTextView textView) => windows.Add(WindowOf(textView));

        public void DetachTextView(IVsTextView textView)
        {
            IntPtr window = WindowOf(textView);
            windows.Remove(window);
            foreach (ListViewItem item in list.Items.Cast<ListViewItem>().Where(item => ((ActionLogEntry)item.Tag).WindowHandle == window).ToList())
                list.Items.Remove(item);
        }

        private static IntPtr WindowOf(IVsTextView textView) => Host.Current.Helper.GetDocument(textView).ActiveWindow.HWnd;
    }
}
