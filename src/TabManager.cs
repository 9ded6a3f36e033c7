/*
 * Runs tab and window actions in the SQL editor shell when the EdPlus setting is enabled. These
 * actions are a modal switcher that activates a non-document window by caption, reordering query
 * tabs by three configured sort keys, renaming the active tab by hand, and renaming tabs
 * automatically from their script text, either by lines or by a regular expression. Every rename
 * writes the new text to the frame title's Title and AnnotatedTitle and passes it to
 * EditorHost.SetWindowCaption. A manual rename also stores the text in the active control's Tag,
 * and both automatic renamers return early when Tag is set, so a hand-given name is kept. The
 * automatic renamers read only the active window, view and frame, which is why ProcessWindow
 * activates a window before calling them.
 */
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using SSMSToolsPackFeatures.EdPlus;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class TabManager
{
	/// <summary>
	/// Lists every window whose Kind is not "Document", ignoring case, and shows their captions
	/// with the active window's caption preselected. Returns false when disabled, when the dialog
	/// is not confirmed, or when no listed window has the chosen caption.
	/// </summary>
	internal bool ShowWindowSwitcher()
	{
		bool result = false;
		string selectedCaption;
		if (EdPlusSettings.Instance.Enabled)
		{
			List<Window> windows = Host.Current.DTE.Windows.OfType<Window>().Where((Window window) => !window.Kind.Equals("Document", StringComparison.OrdinalIgnoreCase)).ToList();
			selectedCaption = Host.Current.DTE.ActiveWindow.Caption;
			WindowSwitcherForm switcher = new WindowSwitcherForm(windows.Select((Window window) => window.Caption).ToList(), selectedCaption);
			try
			{
				// Opens the dialog at a fixed offset from the mouse cursor. For example, a cursor
				// at (500, 400) gives a top-left corner of (429, 214).
				switcher.Location = new Point(System.Windows.Forms.Cursor.Position.X - 71, System.Windows.Forms.Cursor.Position.Y - 186);
				if (switcher.ShowDialog(Host.Current.MainWindow) != DialogResult.OK)
				{
					return false;
				}
				selectedCaption = switcher.GetSelectedValue();
			}
			finally
			{
				if (switcher != null)
				{
					switcher.Dispose();
				}
			}
			// Captions are compared exactly and case-sensitively, and when two windows share a
			// caption the first one listed is activated.
			Window target = windows.FirstOrDefault((Window window) => window.Caption == selectedCaption);
			if (target != null)
			{
				target.Activate();
				result = true;
			}
			else
			{
				result = false;
			}
		}
		return result;
	}
	/// <summary>
	/// Collects only windows of the looked-up Kind whose text document uses one of the two SQL
	/// language providers, sorts them by the configured keys, then moves their tabs into that
	/// order. Always returns true when enabled.
	/// </summary>
	internal bool ReorderTabs()
	{
		bool result = false;
		if (EdPlusSettings.Instance.Enabled)
		{
			Microsoft.VisualStudio.PlatformUI.Shell.View activeView = ViewManager.Instance.ActiveView;
			List<TabEntry> tabs = new List<TabEntry>();
			IEnumerable<Window> enumerable = Host.Current.DTE.Windows.OfType<Window>();
			foreach (Window window in enumerable.Where((Window candidate) => candidate.Kind.Equals(StringLookup.Get(117032), StringComparison.OrdinalIgnoreCase)).ToList())
			{
				TextDocument textDocument = Host.Current.GetTextDocument(window);
				if (textDocument != null)
				{
					if (textDocument.Language.Equals("SqlServerTools_SQLPropertyProvider", StringComparison.OrdinalIgnoreCase) || textDocument.Language.Equals("SqlServerTools_SQLHintsProvider", StringComparison.OrdinalIgnoreCase))
					{
						IVsWindowFrame windowFrame = Host.Current.Helper.GetWindowFrame(window);
						UIConnectionInfo connectionInfo = Host.Current.Helper.GetConnectionInfo(windowFrame);
						// Frames of any other type are skipped, because only this frame type
						// supplies the FrameView that the tab move needs.
						if (windowFrame is global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame)
						{
							tabs.Add(new TabEntry
							{
								Caption = window.Caption,
								Connection = connectionInfo,
								FrameView = (windowFrame as global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame).FrameView
							});
						}
					}
				}
			}
			string tabSortingOrder = EdPlusSettings.Instance.TabSortingOrder;
			char[] separator = new char[]
			{
				','
			};
			string[] sortItems = tabSortingOrder.Split(separator);
			// Each comma-separated item is cut at the first configured separator character, and
			// only the text before it is kept as the key name.
			List<string> sortKeys = sortItems.Select((string item) => item.Split(new char[] { (char)IntConstants.Get(354) }).First()).ToList();
			tabs = SortEntries(tabs.AsQueryable(), sortKeys);
			// Each tab is moved to position 0, last entry first. For a sorted list A, B, C, this
			// moves C, then B in front of it, then A, leaving A, B, C.
			for (int index = tabs.Count - 1; index >= 0; index--)
			{
				EditorHost.MoveDocumentTab(tabs[index].FrameView, 0);
			}
			((ViewElement)activeView).Parent.SelectedElement = (ViewElement)activeView;
			result = true;
		}
		return result;
	}
	private List<TabEntry> SortEntries(IQueryable<TabEntry> entries, IList<string> sortKeys)
	{
		Expression<Func<TabEntry, string>> firstKey = GetSortKey(sortKeys[0]);
		Expression<Func<TabEntry, string>> secondKey = GetSortKey(sortKeys[1]);
		// The setting must split into at least three items, one for each key.
		Expression<Func<TabEntry, string>> thirdKey = GetSortKey(sortKeys[2]);
		// Ties on the first key are broken by the second key, then by the third.
		entries = entries.OrderBy(firstKey).ThenBy(secondKey).ThenBy(thirdKey);
		return entries.ToList();
	}
	/// <summary>
	/// "Group" selects the database name and the looked-up name selects the caption. Any other
	/// value, including an unrecognised one, selects the server name. Tabs without a connection get
	/// an empty key, so they sort ahead of the others.
	/// </summary>
	private Expression<Func<TabEntry, string>> GetSortKey(string sortKey)
	{
		if (sortKey == "Group")
		{
			return (TabEntry entry) => entry.Connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(entry.Connection);
		}
		if (sortKey == StringLookup.Get(117075))
		{
			return (TabEntry entry) => entry.Caption;
		}
		return (TabEntry entry) => entry.Connection == null ? "" : entry.Connection.ServerName;
	}
	internal bool RenameActiveTab()
	{
		bool result = false;
		if (EdPlusSettings.Instance.Enabled)
		{
			Microsoft.VisualStudio.PlatformUI.Shell.View activeView = ViewManager.Instance.ActiveView;
			if (activeView == null)
			{
				return false;
			}
			// The reference comparison keeps the active view out of the list, so only sibling
			// tabs' titles reach the dialog.
			List<string> otherTitles = ((ViewElement)activeView).Parent.VisibleChildren.OfType<Microsoft.VisualStudio.PlatformUI.Shell.View>().Where((Microsoft.VisualStudio.PlatformUI.Shell.View view) => (object)view != (object)activeView).Select((Microsoft.VisualStudio.PlatformUI.Shell.View view) => view.Title.ToString()).ToList();
			global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle frameTitle = activeView.Title as global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle;
			string currentTitle = frameTitle.Title;
			ItemLookupDialog currentDialog = new ItemLookupDialog(currentTitle, otherTitles);
			try
			{
				currentDialog.Location = new Point(System.Windows.Forms.Cursor.Position.X - 71, System.Windows.Forms.Cursor.Position.Y - 186);
				// A cancelled dialog, unchanged text, or blank text leaves the tab untouched and
				// returns false.
				if (currentDialog.ShowDialog(Host.Current.MainWindow) != DialogResult.OK || currentDialog.EnteredText == currentTitle || string.IsNullOrWhiteSpace(currentDialog.EnteredText))
				{
					return false;
				}
				frameTitle.AnnotatedTitle = currentDialog.EnteredText;
				frameTitle.Title = currentDialog.EnteredText;
				Control editorControl = Host.Current.Helper.ActiveControl;
				if (editorControl != null)
				{
					// A non-null Tag marks the tab as renamed by hand, and both automatic renamers
					// skip such tabs.
					editorControl.Tag = currentDialog.EnteredText;
				}
				EditorHost.SetWindowCaption(Host.Current.Helper.ActiveFrame as global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame, currentDialog.EnteredText);
			}
			finally
			{
				if (currentDialog != null)
				{
					currentDialog.Dispose();
				}
			}
			result = true;
		}
		return result;
	}
	internal void AutoRenameTab()
	{
		// Acts only when choice 0 is configured; AutoRenameTabByRegex handles choice 1.
		if (!EdPlusSettings.Instance.Enabled || !EdPlusSettings.Instance.AutoRenameTabsToFirstNScriptChars || EdPlusSettings.Instance.AutoRenameTabsChoice != 0)
		{
			return;
		}
		if (Host.Current.Helper.ActiveControl.Tag != null)
		{
			return;
		}
		TextDocument textDocument = Host.Current.GetTextDocument(Host.Current.DTE.ActiveWindow);
		if (textDocument == null)
		{
			return;
		}
		Microsoft.VisualStudio.PlatformUI.Shell.View view = ViewManager.Instance.ActiveView;
		if (view == null)
		{
			return;
		}
		global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle frameTitle = view.Title as global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle;
		global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame windowFrame = Host.Current.Helper.ActiveFrame as global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame;
		string text = "";
		string lineText = "";
		EditPoint editPoint = textDocument.StartPoint.CreateEditPoint();
		// A configured start line past the document's last line leaves the title unchanged.
		if (EdPlusSettings.Instance.AutoRenameTabsToFirstNScriptCharsLineStart > textDocument.EndPoint.Line)
		{
			return;
		}
		editPoint.MoveToLineAndOffset(EdPlusSettings.Instance.AutoRenameTabsToFirstNScriptCharsLineStart, 1);
		lineText = editPoint.GetText(editPoint.LineLength);
		if (!string.IsNullOrWhiteSpace(lineText))
		{
			lineText = lineText.Trim();
			// The configured line is trimmed and cut to at most N characters. For example, "
			// SELECT * FROM Orders" with N = 10 gives "SELECT * F".
			text = lineText.Substring(0, Math.Min(lineText.Length, EdPlusSettings.Instance.AutoRenameTabsTakeFirstNChars));
			frameTitle.AnnotatedTitle = text;
			frameTitle.Title = text;
			EditorHost.SetWindowCaption(windowFrame, text);
			return;
		}
		int firstLine = 1;
		if (EdPlusSettings.Instance.AutoRenameTabsToFirstNScriptCharsNextLine == 0)
		{
			editPoint.StartOfDocument();
		}
		else
		{
			editPoint.LineDown(1);
			firstLine = editPoint.Line;
		}
		int lastLine = Math.Min(textDocument.EndPoint.Line, IntConstants.Get(68));
		// The loop counter and the edit point move down together, so the first non-blank line in
		// range becomes the title. If every line in range is blank, the title stays unchanged.
		for (int line = firstLine; line <= lastLine; line++)
		{
			lineText = editPoint.GetText(editPoint.LineLength);
			if (string.IsNullOrWhiteSpace(lineText))
			{
				editPoint.LineDown(1);
			}
			else
			{
				lineText = lineText.Trim();
				text = lineText.Substring(0, Math.Min(lineText.Length, EdPlusSettings.Instance.AutoRenameTabsTakeFirstNChars));
				frameTitle.Title = text;
				frameTitle.AnnotatedTitle = text;
				EditorHost.SetWindowCaption(windowFrame, text);
				return;
			}
		}
	}
	internal void AutoRenameTabByRegex()
	{
		// Acts only when choice 1 is configured.
		if (!EdPlusSettings.Instance.Enabled || !EdPlusSettings.Instance.AutoRenameTabsToFirstNScriptChars || EdPlusSettings.Instance.AutoRenameTabsChoice != 1)
		{
			return;
		}
		if (Host.Current.Helper.ActiveControl.Tag != null)
		{
			return;
		}
		TextDocument textDocument = Host.Current.GetTextDocument(Host.Current.DTE.ActiveWindow);
		if (textDocument == null)
		{
			return;
		}
		Microsoft.VisualStudio.PlatformUI.Shell.View view = ViewManager.Instance.ActiveView;
		if (view == null)
		{
			return;
		}
		global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle frameTitle = view.Title as global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle;
		global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame windowFrame = Host.Current.Helper.ActiveFrame as global::Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame;
		string text = "";
		string matchedText = "";
		// An invalid pattern in the setting makes the Regex constructor throw ArgumentException,
		// which is not caught here. Singleline lets '.' match line breaks, so one match can span
		// several lines.
		Regex regex = new Regex(EdPlusSettings.Instance.AutoRenameTabsRegex, RegexOptions.Singleline);
		EditPoint editPoint = textDocument.StartPoint.CreateEditPoint();
		EditPoint endPoint = textDocument.StartPoint.CreateEditPoint();
		endPoint.LineDown(EdPlusSettings.Instance.AutoRenameTabsRegexTopLinesRange + 1);
		string topText = editPoint.GetText(endPoint);
		Match match = regex.Match(topText);
		if (!match.Success)
		{
			return;
		}
		// Two looked-up substrings are removed from the first match before it is cut to at most N
		// characters. When there is no match, the title stays unchanged.
		matchedText = match.Value.Replace(StringLookup.Get(117073), "").Replace(StringLookup.Get(117079), "");
		text = matchedText.Substring(0, Math.Min(matchedText.Length, EdPlusSettings.Instance.AutoRenameTabsTakeFirstNChars));
		frameTitle.AnnotatedTitle = text;
		frameTitle.Title = text;
		EditorHost.SetWindowCaption(windowFrame, text);
	}
	/// <summary>
	/// Activates and processes each window in turn, so afterwards the last processed window is the
	/// active one. Always returns true.
	/// </summary>
	internal bool ProcessAllWindows()
	{
		IEnumerator enumerator = Host.Current.DTE.Windows.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Window window = (Window)enumerator.Current;
				this.ProcessWindow(window);
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		return true;
	}
	internal bool ProcessActiveWindow()
	{
		this.ProcessWindow(Host.Current.DTE.ActiveWindow);
		return true;
	}

	/// <summary>Renames a query window's tab automatically, as the settings say.</summary>
	private void ProcessWindow(Window window)
	{
		// Windows without a document, such as tool windows, are skipped. Both renamers are called,
		// but each checks the choice setting, so at most one of them renames the tab.
		if (window == null || window.Document == null)
			return;
		window.Activate();
		this.AutoRenameTab();
		this.AutoRenameTabByRegex();
	}

	/// <summary>A query window's tab, with what it is sorted by.</summary>
	private sealed class TabEntry
	{
		public string Caption;
		/// <summary>
		/// May be null, and each sort key then uses an empty string.
		/// </summary>
		public UIConnectionInfo Connection;
		/// <summary>
		/// Passed to EditorHost.MoveDocumentTab when tabs are reordered.
		/// </summary>
		public Microsoft.VisualStudio.PlatformUI.Shell.View FrameView;
	}
}
