using System;
using System.Reflection;
using System.Windows.Forms;

internal sealed partial class RefreshHost
{
		private static EventInfo treeViewEventInfo;
		private TreePanel treePanel;
		private NativeRefreshWindow nativeWindow;

		/// <summary>
		/// Puts the side panel beside a tree and keeps it painted as the tree scrolls, expands and
		/// changes size.
		/// </summary>
		public RefreshHost(WindowColoringHandler parent, TreeView tree)
		{
			treePanel = new TreePanel(parent) { Tree = tree };
			var holder = new Panel { Dock = DockStyle.Left, Width = 20 };
			holder.Controls.Add(treePanel);
			tree.Parent.Controls.Add(holder);
			tree.AfterExpand += TreeViewEvents;
			tree.AfterCollapse += TreeViewChanged;
			tree.SizeChanged += OnTreeSizeChanged;
			treeViewEventInfo = typeof(TreeView).GetEvent(nameof(TreeView.AfterSelect));
			treeViewEventInfo.AddEventHandler(tree, new TreeViewEventHandler(TreeViewEvents));
			nativeWindow = new NativeRefreshWindow(tree.Handle, treePanel);
		}

		public void Refresh()
		{
			treePanel.Refresh();
		}
		
		private void TreeViewEvents(object sender, TreeViewEventArgs e)
		{
			treePanel.Refresh();
		}
		
		private void TreeViewChanged(object sender, TreeViewEventArgs e)
		{
			treePanel.Refresh();
		}
		
		private void OnTreeSizeChanged(object sender, EventArgs e)
		{
			// Size events may come from another thread. Invoke blocks until the parameterless
			// overload has refreshed the panel on its own thread.
			if(treePanel.InvokeRequired)
				treePanel.Invoke(new MethodInvoker(OnTreeSizeChanged));
			else
				treePanel.Refresh();
		}
		
		private void OnTreeSizeChanged()
		{
			treePanel.Refresh();
		}
		
		private class NativeRefreshWindow : NativeWindow
		{
			private TreePanel _panel;
			public NativeRefreshWindow(IntPtr handle, TreePanel panel)
			{
				this._panel = panel;
				// Subclass the existing window so its messages pass through WndProc below.
				AssignHandle(handle);
			}
			
			protected override void WndProc(ref Message m)
			{
				try
				{
					// Run the default handling first so the panel repaints after the window has
					// handled the message. Refreshing in finally repaints it even when that
					// handling throws.
					base.WndProc(ref m);
				}
				finally
				{
					if(
						(m.Msg == 20) ||
						(m.Msg == 23)
					)
					{
						_panel.Refresh();
					}
				}
			}
		}
		
		private partial class TreePanel : Panel
		{						
			WindowColoringHandler _parent = null;
			public TreePanel(WindowColoringHandler parent) 
			{
				base.BorderStyle = BorderStyle.FixedSingle ;								
				// Double buffering keeps the frequent refreshes from flickering.
				base.DoubleBuffered = true;
				this.Dock = DockStyle.Fill;
				this.Width = 20;
				this._parent = parent;
				this.Paint += PaintServerMarks;
			}
			
			// Returns the given node if it is unexpanded; otherwise returns
			// the last visible descendant of the given node
		    private TreeNode GetLastVisibleNode(TreeNode node)
		    {
			    if(! node.IsExpanded) 
				    return(node);
		        return(GetLastVisibleNode(node.LastNode));
		    }										
		}

		private partial class TreePanel
		{
			/// <summary>The tree whose server nodes the panel marks.</summary>
			public TreeView Tree;

			/// <summary>
			/// Marks each visible server node of the tree with the colour of its server's strip.
			/// </summary>
			private void PaintServerMarks(object sender, PaintEventArgs e)
			{
				if (Tree == null || Tree.TopNode == null)
					return;
				TreeNode last = GetLastVisibleNode(Tree.Nodes[Tree.Nodes.Count - 1]);
				for (TreeNode node = Tree.TopNode; node != null; node = node == last ? null : node.NextVisibleNode)
				{
					if (node.Parent != null)
						continue;
					// The node's server is matched as a query window's is, by text or by regex.
					DisplayOptions strip = WindowColorHelper.FindRule(new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { ServerName = node.Text.Split(' ')[0], DatabaseName = "" });
					if (strip != null)
					{
						using (var brush = new System.Drawing.SolidBrush(strip.GetBorderColor()))
							e.Graphics.FillRectangle(brush, 0, node.Bounds.Top, Width, node.Bounds.Height);
					}
				}
			}
		}
}
