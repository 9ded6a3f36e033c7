/*
 * Formats T-SQL in the active editor document or selection. The text is parsed with ScriptDom,
 * then rebuilt token by token, with optional keyword substitution, upper-casing and added
 * semicolons. FormatActiveDocument drives the flow: it checks settings, reads the text span, calls
 * FormatText, and then either reports parse errors or replaces the span inside an undo context.
 * FormatText fills two caches lazily on first need: the keyword index by first letter, and the
 * token-type map that QualifyKeywordToken relies on. CollectStatements walks the parse tree to
 * find where statements end. Every other method and the Settings getter wrap their body in
 * PostSharp OnEntry, OnException and OnExit calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using Post = PostSharp.Aspects.MethodExecutionArgs;
using SSMSToolsPackFeatures.TextFormat;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class SqlTextFormatter : Quadruple
{
	/// <summary>
	/// Runs once, before the first use of the type, and stores one entry in the shared settings'
	/// Context dictionary under a looked-up key.
	/// </summary>
	static SqlTextFormatter()
	{
		AspectHost14.Initialize();
		var Post = new Post(null, Arguments.Empty);
		AspectHost14.b.OnEntry(Post);
		try
		{
			SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Instance().Context[StringLookup.fi(37772)] = StringLookup.fi(37786);
		}
		catch (Exception ex)
		{
			Post.Exception = ex;
			AspectHost14.b.OnException(Post);
			// The handler's FlowBehavior decides the outcome. Continue or Return clears the
			// exception and leaves normally. ThrowException throws whatever Post.Exception now
			// holds. Any other value rethrows the original exception with its stack intact. The
			// finally block runs OnExit on every path, including the early returns, and every
			// method here repeats this pattern.
			switch (Post.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					Post.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw Post.Exception;
				default:
					throw;
			}
		}
		finally
		{
			AspectHost14.b.OnExit(Post);
		}
	}

	/// <summary>
	/// Fills tokenTypesByName and resolves the keyword type fields by name. FormatText calls it
	/// only when FullyQualifyKeywords is on and the map is still empty.
	/// </summary>
	private void InitializeTokenTypes()
	{
		var Post = new Post(null, Arguments.Empty);
		AspectHost14.f.OnEntry(Post);
		try
		{
			Type tokenTypeEnum = typeof(TSqlTokenType);
			Array values = Enum.GetValues(tokenTypeEnum);
			int index = 0;
			while (index < values.Length)
			{
				// Maps each enum member's name to its numeric value, so later lookups can resolve
				// a token type from a string.
				int value = (int)(TSqlTokenType)values.GetValue(index);
				string name = Enum.GetName(tokenTypeEnum, value);
				this.tokenTypesByName[name] = value;
				index++;
			}
			// The indexer throws KeyNotFoundException if a name is absent from the enum, and the
			// exception then goes to the handler, leaving the later fields unset.
			this.firstTokenType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37454)];
			this.thirdTokenType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37444)];
			this.fourthTokenType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37464)];
			this.secondTokenType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37423)];
			this.secondKeywordType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37412)];
			this.firstKeywordType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37439)];
			this.thirdQualifiedKeywordType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37426)];
			this.firstQualifiedKeywordType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37384)];
			this.thirdKeywordType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37380)];
			this.secondQualifiedKeywordType = (TSqlTokenType)this.tokenTypesByName[StringLookup.fi(37407)];
		}
		catch (Exception ex)
		{
			Post.Exception = ex;
			AspectHost14.f.OnException(Post);
			switch (Post.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					Post.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw Post.Exception;
				default:
					throw;
			}
		}
		finally
		{
			AspectHost14.f.OnExit(Post);
		}
	}

	public override ApplicationSettingsBase Settings
	{
		get
		{
			var Post = new Post(null, Arguments.Empty);
			AspectHost14.h.OnEntry(Post);
			// Starts as null, so a Continue or Return after an exception hands back null instead
			// of the settings.
			ApplicationSettingsBase result = null;
			try
			{
				// Returns the shared TextFormatSettings instance, the same object the other
				// methods read through Instance().
				result = SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Instance();
			}
			catch (Exception ex)
			{
				Post.Exception = ex;
				AspectHost14.h.OnException(Post);
				switch (Post.FlowBehavior)
				{
					case FlowBehavior.Continue:
					case FlowBehavior.Return:
						Post.Exception = null;
						return result;
					case FlowBehavior.ThrowException:
						throw Post.Exception;
					default:
						throw;
				}
			}
			finally
			{
				AspectHost14.h.OnExit(Post);
			}
			return result;
		}
	}

	private bool ShowSettings()
	{
		var Post = new Post(null, Arguments.Empty);
		AspectHost14.n.OnEntry(Post);
		bool result = false;
		try
		{
			// The dialog receives BuildKeywordIndex as a callback, so edits made in the dialog can
			// rebuild the keyword index.
			using (SettingsDialog dialog = new SettingsDialog(this.Settings, new Action(this.BuildKeywordIndex)))
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// Passes the flag and its negation, so the format command's two states always
					// stay opposite.
					bool formattingEnabled = WindowColorHelper.IsFormattingEnabled();
					this.Host.Editors.EnableFormatCommand(formattingEnabled, !formattingEnabled);
				}
			}
			// Set on both OK and cancel. False comes back only through the exception path.
			result = true;
		}
		catch (Exception ex)
		{
			Post.Exception = ex;
			AspectHost14.n.OnException(Post);
			switch (Post.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					Post.Exception = null;
					return result;
				case FlowBehavior.ThrowException:
					throw Post.Exception;
				default:
					throw;
			}
		}
		finally
		{
			AspectHost14.n.OnExit(Post);
		}
		return result;
	}

	private bool FormatActiveDocument()
	{
		var Post = new Post(null, Arguments.Empty);
		AspectHost14.p.OnEntry(Post);
		bool result = false;
		try
		{
			// Stops early when formatting is off, when none of the three features is selected, or
			// when no document is active.
			if (!TextFormatSettings.Instance().Enabled || (!TextFormatSettings.Instance().FormatDatabaseObjects && !TextFormatSettings.Instance().FormatKeywords && !TextFormatSettings.Instance().AddSemicolonsToStatements) || this.Host.DTE.ActiveDocument == null)
			{
				result = false;
			}
			else
			{
				TextDocument textDocument = this.Host.GetTextDocument(this.Host.DTE.ActiveWindow);
				if (textDocument == null)
				{
					result = false;
				}
				else
				{
					string text = "";
					int line = 0;
					int offset = 0;
					EditPoint startPoint;
					EditPoint endPoint;
					// A non-empty selection limits the work to that span. Otherwise the whole
					// document, from its start point to its end point, is formatted.
					if (textDocument.Selection.Text.Length > 0)
					{
						startPoint = textDocument.Selection.AnchorPoint.CreateEditPoint();
						endPoint = textDocument.Selection.ActivePoint.CreateEditPoint();
					}
					else
					{
						startPoint = textDocument.StartPoint.CreateEditPoint();
						endPoint = textDocument.EndPoint.CreateEditPoint();
					}
					// Math.Abs is needed because the anchor can sit below the active point when
					// the selection was made upward. Any answer other than Yes returns false
					// without touching the text.
					if (TextFormatSettings.Instance().ShowLongDurationWarning && Math.Abs(endPoint.Line - startPoint.Line) > IntConstants.fm(104))
					{
						string warning = StringLookup.fi(37525) + Environment.NewLine + StringLookup.fi(37209) + Environment.NewLine + StringLookup.fi(37178);
						if (MessageBox.Show(warning, StringLookup.fi(37168), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
						{
							result = false;
							return result;
						}
					}
					text = startPoint.GetText(endPoint);
					IList<ParseError> parseErrors = null;
					text = this.FormatText(text, out parseErrors);
					// Saves the caret line and offset before the replacement, so the caret can be
					// put back afterward.
					line = textDocument.Selection.ActivePoint.Line;
					offset = textDocument.Selection.ActivePoint.LineCharOffset;
					// Parse errors leave the document unchanged. Each error adds one line with its
					// line, column and message. Answering Yes moves the caret to the first error's
					// position.
					if (parseErrors.Count > 0)
					{
						string errors = "";
						using (IEnumerator<ParseError> enumerator = parseErrors.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								ParseError current = enumerator.Current;
								errors = errors + StringLookup.fi(37149) + current.Line.ToString() + StringLookup.fi(37142) + current.Column.ToString() + StringLookup.fi(37347) + current.Message + Environment.NewLine;
							}
						}
						string message = StringLookup.fi(37361) + Environment.NewLine + errors + Environment.NewLine + StringLookup.fi(37331);
						if (MessageBox.Show(message, StringLookup.fi(37168), MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
						{
							textDocument.Selection.MoveToLineAndOffset(parseErrors[0].Line, parseErrors[0].Column, false);
						}
						result = false;
					}
					else
					{
						// Closes any open undo context first, so the replacement is recorded in
						// its own freshly opened context.
						if (this.Host.DTE.UndoContext.IsOpen)
						{
							this.Host.DTE.UndoContext.Close();
						}
						this.Host.DTE.UndoContext.Open(StringLookup.fi(37304), false);
						// Replaces the whole span in one call. The autoformat option lets the
						// editor adjust the inserted text.
						startPoint.ReplaceText(endPoint, text, (int)vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);
						textDocument.Selection.MoveToLineAndOffset(line, offset, false);
						if (this.Host.DTE.UndoContext.IsOpen)
						{
							this.Host.DTE.UndoContext.Close();
						}
						result = true;
					}
				}
			}
		}
		catch (Exception ex)
		{
			Post.Exception = ex;
			AspectHost14.p.OnException(Post);
			switch (Post.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					Post.Exception = null;
					return result;
				case FlowBehavior.ThrowException:
					throw Post.Exception;
				default:
					throw;
			}
		}
		finally
		{
			AspectHost14.p.OnExit(Post);
		}
		return result;
	}

	/// <summary>
	/// Depth-first, pre-order walk: each statement is added before its nested statements. Null
	/// statements and null property values add nothing.
	/// </summary>
	private void CollectStatements(TSqlStatement statement, List<TSqlStatement> statements)
	{
		var Post = new Post(null, new Arguments<TSqlStatement, List<TSqlStatement>> { Arg0 = statement, Arg1 = statements });
		AspectHost14.t.OnEntry(Post);
		try
		{
			if (statement != null)
			{
				statements.Add(statement);
				// Finds child statements by reflection, which avoids needing a visitor for each
				// statement type.
				PropertyInfo[] properties = statement.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
				for (int i = 0; i < properties.Length; i++)
				{
					PropertyInfo propertyInfo = properties[i];
					// Follows only properties declared as TSqlStatement, as a subclass of it, or
					// exactly as StatementList. Properties of any other declared type are skipped.
					if (propertyInfo.PropertyType == typeof(TSqlStatement) || propertyInfo.PropertyType.IsSubclassOf(typeof(TSqlStatement)) || !(propertyInfo.PropertyType != typeof(StatementList)))
					{
						object value = propertyInfo.GetValue(statement, null);
						if (value != null)
						{
							// For a StatementList, each contained statement is recursed into, and
							// continue then skips the single-statement cast below.
							if (propertyInfo.PropertyType == typeof(StatementList))
							{
								using (IEnumerator<TSqlStatement> enumerator = ((StatementList)value).Statements.GetEnumerator())
								{
									while (enumerator.MoveNext())
									{
										TSqlStatement child = enumerator.Current;
										this.CollectStatements(child, statements);
									}
									continue;
								}
							}
							this.CollectStatements((TSqlStatement)value, statements);
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			Post.Exception = ex;
			AspectHost14.t.OnException(Post);
			switch (Post.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					Post.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw Post.Exception;
				default:
					throw;
			}
		}
		finally
		{
			AspectHost14.t.OnExit(Post);
		}
	}

	/// <summary>
	/// Returns a new token of the paired qualified type, with a replacement text. The original
	/// offset, line and column are kept, so positions still refer to the source.
	/// </summary>
	private TSqlParserToken QualifyKeywordToken(TSqlParserToken token)
	{
		var Post = new Post(null, new Arguments<TSqlParserToken> { Arg0 = token });
		AspectHost14.v.OnEntry(Post);
		TSqlParserToken result = null;
		try
		{
			// With the setting off, every token passes through unchanged, so the type fields are
			// never compared before InitializeTokenTypes has run.
			if (!TextFormatSettings.Instance().FullyQualifyKeywords)
			{
				result = token;
			}
			else if (token.TokenType == this.firstKeywordType)
			{
				result = new TSqlParserToken(this.firstQualifiedKeywordType, token.Offset, StringLookup.fi(37264), token.Line, token.Column);
			}
			else if (token.TokenType == this.secondKeywordType)
			{
				result = new TSqlParserToken(this.secondQualifiedKeywordType, token.Offset, StringLookup.fi(36972), token.Line, token.Column);
			}
			else if (token.TokenType == this.thirdKeywordType)
			{
				result = new TSqlParserToken(this.thirdQualifiedKeywordType, token.Offset, StringLookup.fi(36964), token.Line, token.Column);
			}
			else
			{
				result = token;
			}
		}
		catch (Exception ex)
		{
			Post.Exception = ex;
			AspectHost14.v.OnException(Post);
			switch (Post.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					Post.Exception = null;
					return result;
				case FlowBehavior.ThrowException:
					throw Post.Exception;
				default:
					throw;
			}
		}
		finally
		{
			AspectHost14.v.OnExit(Post);
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the index from scratch, so keywords removed in settings drop out. Duplicates are
	/// kept in the list, which still works with Contains.
	/// </summary>
	internal void BuildKeywordIndex()
	{
		var Post = new Post(null, Arguments.Empty);
		AspectHost14.z.OnEntry(Post);
		try
		{
			// Buckets are keyed by the upper-cased first character and hold upper-cased words. For
			// example, "select" goes into bucket 'S' as "SELECT". An empty keyword makes text[0]
			// throw.
			this.keywordsByLetter = new Dictionary<char, List<string>>(TextFormatSettings.Instance().ActiveKeyWords.Count);
			foreach (string text in TextFormatSettings.Instance().ActiveKeyWords)
			{
				char key = char.ToUpper(text[0]);
				if (!this.keywordsByLetter.ContainsKey(key))
				{
					this.keywordsByLetter.Add(key, new List<string>());
				}
				this.keywordsByLetter[key].Add(text.ToUpper());
			}
			// Adds an empty bucket for every character code in the range bounded by the two
			// constants, plus one more key below, so the index always has these keys even when no
			// keyword starts with them.
			for (int i = IntConstants.fm(69); i <= IntConstants.fm(89); i++)
			{
				char key = (char)i;
				if (!this.keywordsByLetter.ContainsKey(key))
				{
					this.keywordsByLetter.Add(key, new List<string>());
				}
			}
			char extraKey = (char)IntConstants.fm(86);
			if (!this.keywordsByLetter.ContainsKey(extraKey))
			{
				this.keywordsByLetter.Add(extraKey, new List<string>());
			}
		}
		catch (Exception ex)
		{
			Post.Exception = ex;
			AspectHost14.z.OnException(Post);
			switch (Post.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					Post.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw Post.Exception;
				default:
					throw;
			}
		}
		finally
		{
			AspectHost14.z.OnExit(Post);
		}
	}

	/// <summary>
	/// Formats T-SQL as the settings say: keywords of the ActiveKeyWords list upper-cased, a
	/// semicolon after each statement that has none, and the shortened keywords written out in full.
	/// Text with parse errors comes back unchanged, with the errors.
	/// </summary>
	private string FormatText(string text, out IList<ParseError> errors)
	{
		TSqlFragment script = new TSql160Parser(true).Parse(new StringReader(text), out errors);
		if (errors.Count > 0)
			return text;
		// Lazy build, because the settings dialog may never have supplied the index.
		if (this.keywordsByLetter == null)
			this.BuildKeywordIndex();
		if (TextFormatSettings.Instance().FullyQualifyKeywords && this.tokenTypesByName.Count == 0)
			this.InitializeTokenTypes();
		// The token stream includes whitespace and comment tokens, so appending every token's text
		// in order rebuilds the script. The only changes come from swapped or upper-cased tokens
		// and added semicolons.
		IList<TSqlParserToken> tokens = script.ScriptTokenStream;
		var statements = new List<TSqlStatement>();
		if (TextFormatSettings.Instance().AddSemicolonsToStatements)
		{
			// Statements are collected only when semicolons are wanted. Otherwise the end set
			// below stays empty.
			foreach (TSqlStatement statement in ((TSqlScript)script).Batches.SelectMany(batch => batch.Statements))
				this.CollectStatements(statement, statements);
		}
		// Keeps each statement's last token index unless that token is already a semicolon.
		// Because this is a set, two statements ending at the same token get only one semicolon.
		var ends = new HashSet<int>(statements.Select(statement => statement.LastTokenIndex).Where(index => tokens[index].TokenType != TSqlTokenType.Semicolon));
		var formatted = new StringBuilder();
		for (int i = 0; i < tokens.Count; i++)
		{
			// Qualification happens before the keyword check, so the case test applies to the
			// replacement text.
			TSqlParserToken token = this.QualifyKeywordToken(tokens[i]);
			string word = token.Text ?? "";
			// Upper-cases a keyword or identifier only when its upper-cased form is in the bucket
			// for its first letter. For example, "from" becomes "FROM" only if "FROM" is an active
			// keyword. Null text becomes an empty string and is never tested.
			if (TextFormatSettings.Instance().FormatKeywords && (token.IsKeyword() || token.TokenType == TSqlTokenType.Identifier) && word.Length > 0
				&& this.keywordsByLetter.TryGetValue(char.ToUpper(word[0]), out List<string> keywords) && keywords.Contains(word.ToUpper()))
			{
				word = word.ToUpper();
			}
			formatted.Append(word);
			// The semicolon goes directly after the statement's last token, before any whitespace
			// token that follows it.
			if (ends.Contains(i))
				formatted.Append(';');
		}
		return formatted.ToString();
	}

	/// <summary>
	/// Maps each TSqlTokenType member name to its value. It is empty until InitializeTokenTypes
	/// runs, and FormatText treats Count == 0 as the signal to fill it.
	/// </summary>
	private Dictionary<string, int> tokenTypesByName = new Dictionary<string, int>();

	private TSqlTokenType firstTokenType;

	private TSqlTokenType secondTokenType;

	private TSqlTokenType thirdTokenType;

	private TSqlTokenType fourthTokenType;

	/// <summary>
	/// Each keyword type field pairs with a qualified type field. QualifyKeywordToken swaps a token
	/// of the first type for a new token of the second.
	/// </summary>
	private TSqlTokenType firstKeywordType;

	private TSqlTokenType firstQualifiedKeywordType;

	private TSqlTokenType secondKeywordType;

	private TSqlTokenType secondQualifiedKeywordType;

	private TSqlTokenType thirdKeywordType;

	private TSqlTokenType thirdQualifiedKeywordType;

	/// <summary>
	/// Null until BuildKeywordIndex first runs. FormatText checks for null and builds it before
	/// use.
	/// </summary>
	private Dictionary<char, List<string>> keywordsByLetter;
}
