/*
 * Expands a select star at the caret into column names as the user types in a query editor. Every
 * editor command goes through CloseMessageDialogs, which shuts any open MessageDialog, and through
 * ExpandStarOnKey, which checks the settings and the text at the caret, parses the whole buffer,
 * finds the star and its FROM clause, and collects the tables with visitors. ReplaceStar then
 * takes each table's column names from the table itself or from the database cache through the
 * window's connection. When a table yields no columns, ShowUnknownTables reports the tables in a
 * dialog and the buffer is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class CommandFilter
{
	/// <summary>
	/// Supplies the text views, shell, database cache and main window that the handlers use.
	/// </summary>
	private readonly Host host;

	/// <summary>
	/// Takes the editors' commands from the host: each key first closes the message dialogs, then
	/// may expand a star.
	/// </summary>
	public CommandFilter(Host host)
	{
		this.host = host;
		host.TextViews.AddCommandHandler(this.CloseMessageDialogs);
		host.TextViews.AddCommandHandler(this.ExpandStarOnKey);
	}

	/// <summary>
	/// Replaces the star with the columns of the tables it selects from: a table's own column list,
	/// or its columns in the database, each behind the table's alias when aliases are wanted. When
	/// a table's columns are not known, the tables are listed instead and the text stays as it is.
	/// </summary>
	private bool ReplaceStar(IVsTextView textView, IVsTextLines lines, SelectStarExpression star, List<DerivedTableInfo> tables)
	{
		UIConnectionInfo connection = this.host.Shell.GetConnection(this.host.Shell.GetWindow(textView));
		bool aliased = this.UseAliases(tables.Count);
		var columns = new List<string>();
		foreach (DerivedTableInfo table in tables)
		{
			// A table's own column list wins; the database is asked only when that list is empty
			// and a connection exists, and those names pass through QuoteName first.
			IEnumerable<string> names = table.ColumnNames.Count > 0 || connection == null
				? table.ColumnNames
				: this.host.DbCache.GetColumns(connection, table.SchemaName, table.ObjectName).Select(this.QuoteName);
			// One table without columns stops the whole expansion, even after earlier tables
			// produced columns, so nothing is ever half replaced.
			if (!names.Any())
			{
				// Without a connection, the server and database defaults shown are empty strings.
				this.ShowUnknownTables(tables, connection?.ServerName ?? "", connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(connection));
				return false;
			}
			// The alias text is prepended as it is, so any separator must already be part of
			// QuotedAlias.
			columns.AddRange(names.Select(name => (aliased ? table.QuotedAlias : "") + name));
		}
		// Reached when the table list is empty, because the loop then adds nothing.
		if (columns.Count == 0)
		{
			return false;
		}
		// The star may span several tokens, so the end is the last token's start column plus its
		// text length.
		TSqlParserToken last = star.ScriptTokenStream[star.LastTokenIndex];
		object start;
		object end;
		// Parser positions are 1-based and edit points are 0-based, hence the minus one on each.
		lines.CreateEditPoint(star.StartLine - 1, star.StartColumn - 1, out start);
		lines.CreateEditPoint(last.Line - 1, last.Column - 1 + last.Text.Length, out end);
		((EditPoint)start).ReplaceText(end, string.Join(", ", columns), 0);
		return true;
	}

	private bool CloseMessageDialogs(VSConstants.VSStd2KCmdID cmdId, IVsTextView textView, IntPtr pvaIn)
	{
		try
		{
			// The matches are copied to a list first, because closing a form changes
			// Application.OpenForms while it would be enumerated.
			List<Form> dialogs = Application.OpenForms.Cast<Form>().Where((Form form) => form is MessageDialog).ToList();
			foreach (Form dialog in dialogs)
			{
				dialog.Close();
			}
		}
		catch
		{
		}
		return false;
	}

	private bool ExpandStarOnKey(VSConstants.VSStd2KCmdID cmdId, IVsTextView textView, IntPtr pvaIn)
	{
		// EnableExpandStar picks the trigger: 0 turns expansion off, 1 allows only Tab, 2 only
		// Return, and any other value lets every command past this check.
		if (!EdPlusSettings.Instance.Enabled
			|| EdPlusSettings.Instance.EnableExpandStar == 0
			|| (EdPlusSettings.Instance.EnableExpandStar == 1 && cmdId != VSConstants.VSStd2KCmdID.TAB)
			|| (EdPlusSettings.Instance.EnableExpandStar == 2 && cmdId != VSConstants.VSStd2KCmdID.RETURN))
		{
			return false;
		}

		int line;
		int column;
		textView.GetCaretPos(out line, out column);

		IVsTextLines lines;
		textView.GetBuffer(out lines);
		string text = null;
		if (column > 1)
		{
			// Reads the two characters ending at the caret; the nearer one must match a constant
			// and the pair must differ from a fixed string.
			lines.GetLineText(line, column - 2, line, column, out text);
			if (text == null || text == StringLookup.fi(119778) || text[1] != IntConstants.fm(100))
			{
				return false;
			}
		}
		else
		{
			// At the first column only the single character at that position is read and compared.
			lines.GetLineText(line, column - 1, line, column, out text);
			if (text != StringLookup.fi(119783))
			{
				return false;
			}
		}

		int lineCount;
		lines.GetLineCount(out lineCount);
		object startPoint;
		// The parse covers the whole buffer, from its first position to the end of its last line.
		lines.CreateEditPoint(0, 0, out startPoint);
		int lastLineLength;
		lines.GetLengthOfLine(lineCount - 1, out lastLineLength);
		object endPoint;
		lines.CreateEditPoint(lineCount - 1, lastLineLength, out endPoint);

		// The caret is passed 1-based to match the parser's positions.
		ParseSession session = EditorHost.ParseRange(startPoint as EditPoint, endPoint as EditPoint, line + 1, column + 1);
		// A null fragment means no tree was built; the message includes the error text, line and
		// column only when a parse error is available.
		if (session.GetFragment() == null)
		{
			string message = "";
			if (session.GetParseError() == null)
			{
				message = StringLookup.fi(119781) + Environment.NewLine;
			}
			else
			{
				message = string.Concat(new string[]
				{
					StringLookup.fi(119765),
					Environment.NewLine,
					StringLookup.fi(119686),
					session.GetParseError().Message,
					StringLookup.fi(119709),
					session.GetParseError().Line.ToString(),
					StringLookup.fi(119403),
					session.GetParseError().Column.ToString(),
					StringLookup.fi(119395),
					Environment.NewLine
				});
			}
			MessageDialog dialog = new MessageDialog(IntConstants.fm(392), true);
			dialog.SetMessage(message);
			dialog.Show(this.host.MainWindow);
			return false;
		}

		// Finds the select star and its enclosing statement at the 0-based caret.
		QueryTreeVisitor queryVisitor = new QueryTreeVisitor(line, column);
		session.GetFragment().Accept(queryVisitor);
		if (queryVisitor.GetSelectStar() == null || queryVisitor.GetStatement() == null)
		{
			return false;
		}

		FromClause fromClause = queryVisitor.GetFromClause();
		if (fromClause == null)
		{
			return false;
		}

		// The table variables from the parse session go to the FROM visitor, and its result list
		// is also given to CteColumnVisitor, which walks the whole statement before the list
		// reaches ReplaceStar.
		FromClauseVisitor fromVisitor = new FromClauseVisitor(line, column, session.GetTableVariables());
		fromClause.Accept(fromVisitor);
		CteColumnVisitor cteVisitor = new CteColumnVisitor(fromVisitor.GetResults(), line, column);
		queryVisitor.GetStatement().Accept(cteVisitor);
		return this.ReplaceStar(textView, lines, queryVisitor.GetSelectStar(), fromVisitor.GetResults());
	}

	/// <summary>
	/// No tables means no aliases, a single table follows the setting, and two or more always get
	/// aliases.
	/// </summary>
	private bool UseAliases(int tableCount)
	{
		if (tableCount == 0)
		{
			return false;
		}
		if (tableCount == 1)
		{
			return EdPlusSettings.Instance.IncludeTableAliasForSingleTable;
		}
		return tableCount > 1;
	}

	/// <summary>
	/// Builds one numbered line per table; a blank server or database falls back to the
	/// connection's default, while a blank schema gets a fixed text instead.
	/// </summary>
	private void ShowUnknownTables(List<DerivedTableInfo> tables, string defaultServer, string defaultDatabase)
	{
		if (tables.Count == 0)
		{
			return;
		}

		string text = string.Concat(StringLookup.fi(119360), Environment.NewLine, Environment.NewLine);
		int index = 1;
		foreach (DerivedTableInfo table in tables)
		{
			text = string.Concat(text, index.ToString(), StringLookup.fi(119355));
			if (table.QuotedServer != "")
			{
				text = string.Concat(text, table.QuotedServer, StringLookup.fi(119359));
			}
			else
			{
				text = string.Concat(text, defaultServer, StringLookup.fi(119359));
			}
			if (table.QuotedDatabase != "")
			{
				text = string.Concat(text, table.QuotedDatabase, StringLookup.fi(119359));
			}
			else
			{
				text = string.Concat(text, defaultDatabase, StringLookup.fi(119359));
			}
			if (table.QuotedSchema != "")
			{
				text = string.Concat(text, table.QuotedSchema, StringLookup.fi(119359));
			}
			else
			{
				text += StringLookup.fi(119357);
			}
			if (table.QuotedName != "")
			{
				text += table.QuotedName;
			}
			if (table.VariableName != "")
			{
				text += table.VariableName;
			}
			text += Environment.NewLine;
			index += 1;
		}

		text = string.Concat(new string[]
		{
			text,
			Environment.NewLine,
			StringLookup.fi(119344),
			Environment.NewLine,
			StringLookup.fi(119528),
			Environment.NewLine,
			StringLookup.fi(119513)
		});

		MessageDialog dialog = new MessageDialog(IntConstants.fm(586));
		dialog.SetMessage(text);
		dialog.Show(this.host.MainWindow);
	}

	/// <summary>
	/// A name stays bare only if it starts with a letter or one of two constant characters and
	/// every character is a letter, digit or one of four constant characters; otherwise it is
	/// wrapped between two fixed strings.
	/// </summary>
	private string QuoteName(string name)
	{
		if (name == "")
		{
			return name;
		}

		char first = name.First();
		bool validStart = char.IsLetter(first) || first == IntConstants.fm(186) || first == IntConstants.fm(86);
		bool validChars = name.All((char ch) => char.IsLetterOrDigit(ch)
			|| ch == IntConstants.fm(86)
			|| ch == IntConstants.fm(46)
			|| ch == IntConstants.fm(186)
			|| ch == IntConstants.fm(107));
		if (!(validStart && validChars))
		{
			return string.Concat(StringLookup.fi(119441), name, StringLookup.fi(119447));
		}
		return name;
	}
}
