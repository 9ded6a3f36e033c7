/*
 * Provides a context menu for text boxes, rich text boxes and data grid views that takes text from
 * the control it was opened on and copies it to the clipboard or writes it into an editor document
 * through the EnvDTE automation model. Each handler first calls GetSelectedText, which reads
 * SourceControl. The text is then inserted at the start, end or caret of the active document,
 * replaces that whole document, or fills a newly opened window. InitializeComponent, called from
 * the constructor, creates the items and wires them to their handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EnvDTE;

internal sealed class CellContextMenu : ContextMenuStrip
{
	public CellContextMenu()
	{
		InitializeComponent();
	}

	private void OnCopyClick(object sender, EventArgs e)
	{
		Clipboard.SetText(GetSelectedText());
	}

	private void OnOpenInNewWindowClick(object sender, EventArgs e)
	{
		string text = GetSelectedText();
		Window window = Host.Current.Ide.OpenNewWindow();
		if (window != null)
		{
			// The new window's document is filled by the same whole-text replacement used for the
			// active document.
			ReplaceDocumentText(text, window.Document);
		}
	}

	private void OnInsertAtStartClick(object sender, EventArgs e)
	{
		TextDocument textDocument = Host.Current.GetTextDocument(Host.Current.DTE.ActiveDocument);
		if (textDocument != null)
		{
			string text = GetSelectedText();
			// The trailing newline puts the inserted text on its own line ahead of the existing
			// content.
			textDocument.StartPoint.CreateEditPoint().Insert(text + Environment.NewLine);
		}
	}

	private void OnInsertAtEndClick(object sender, EventArgs e)
	{
		TextDocument textDocument = Host.Current.GetTextDocument(Host.Current.DTE.ActiveDocument);
		if (textDocument != null)
		{
			string text = GetSelectedText();
			textDocument.EndPoint.CreateEditPoint().Insert(Environment.NewLine + text);
		}
	}

	private void OnInsertAtCursorClick(object sender, EventArgs e)
	{
		TextDocument textDocument = Host.Current.GetTextDocument(Host.Current.DTE.ActiveDocument);
		if (textDocument != null)
		{
			string text = GetSelectedText();
			EditPoint editPoint = textDocument.CreateEditPoint();
			// The caret's line and column from Selection place the edit point, and no newline is
			// added there.
			editPoint.MoveToLineAndOffset(textDocument.Selection.CurrentLine, textDocument.Selection.CurrentColumn);
			editPoint.Insert(text);
		}
	}

	private void OnReplaceClick(object sender, EventArgs e)
	{
		string newText = GetSelectedText();
		ReplaceDocumentText(newText, Host.Current.DTE.ActiveDocument);
	}

	private void ReplaceDocumentText(string text, Document document)
	{
		if (document != null)
		{
			TextDocument textDocument = Host.Current.GetTextDocument(document);
			if (textDocument != null)
			{
				// The edit runs from the document's start point to its end point, so all existing
				// text is swapped for the given text.
				textDocument.StartPoint.CreateEditPoint().ReplaceText(textDocument.EndPoint, text, IntConstants.Get(33));
			}
		}
	}

	private string GetSelectedText()
	{
		string result = "";
		// For text boxes the whole Text is taken, not only the selected part.
		if (SourceControl is RichTextBox || SourceControl is TextBox)
		{
			result = SourceControl.Text;
		}
		else
		{
			DataGridView grid = SourceControl as DataGridView;
			if (grid.SelectedCells.Count == 0)
			{
				result = StringLookup.Get(47500);
			}
			else
			{
				DataGridViewCell dataGridViewCell = grid.SelectedCells[IntConstants.Get(0)];
				// Only the first selected cell's row is used, and its value comes from the column
				// given by IntConstants.Get(0), so any cell of a row yields the same text.
				result = grid[IntConstants.Get(0), dataGridViewCell.RowIndex].Value.ToString();
			}
		}
		return result;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.copyMenuItem = new ToolStripMenuItem("Copy", null, OnCopyClick);
		this.openInNewWindowMenuItem = new ToolStripMenuItem("Open in a new window", null, OnOpenInNewWindowClick);
		this.insertAtStartMenuItem = new ToolStripMenuItem("Insert at the start", null, OnInsertAtStartClick);
		this.insertAtEndMenuItem = new ToolStripMenuItem("Insert at the end", null, OnInsertAtEndClick);
		this.insertAtCursorMenuItem = new ToolStripMenuItem("Insert at the cursor", null, OnInsertAtCursorClick);
		this.replaceMenuItem = new ToolStripMenuItem("Replace the query", null, OnReplaceClick);
		this.Items.AddRange(new ToolStripItem[] { copyMenuItem, openInNewWindowMenuItem, insertAtStartMenuItem, insertAtEndMenuItem, insertAtCursorMenuItem, replaceMenuItem });
	}

	private ToolStripMenuItem copyMenuItem;

	private ToolStripMenuItem openInNewWindowMenuItem;

	private ToolStripMenuItem insertAtStartMenuItem;

	private ToolStripMenuItem insertAtEndMenuItem;

	private ToolStripMenuItem insertAtCursorMenuItem;

	private ToolStripMenuItem replaceMenuItem;

	private IContainer components;
}
