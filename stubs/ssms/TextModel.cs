// The SSMS stand-in's query text behind EnvDTE: a buffer over the editor's text box, and the
// TextDocument, edit points and selection that the add-in reads and writes. Positions count a line
// break as one character, as EnvDTE does; text handed out has "\r\n" line breaks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;

namespace Ssms
{
    /// <summary>A query window's text, kept with "\n" line breaks and shown in its editor.</summary>
    public sealed class TextBuffer
    {
        private readonly TextBox editor;
        private readonly Stack<string> undo = new Stack<string>();
        private string text = "";
        private bool updating;

        public TextBuffer(TextBox editor)
        {
            this.editor = editor;
            editor.TextChanged += (sender, e) =>
            {
                if (!updating)
                    text = Normalize(editor.Text);
            };
        }

        public string Text => text;

        /// <summary>True while an undo context gathers the edits into one step.</summary>
        public bool InUndoContext { get; set; }

        public static string Normalize(string value) => (value ?? "").Replace("\r\n", "\n").Replace('\r', '\n');

        public static string External(string value) => value.Replace("\n", "\r\n");

        public void Replace(int start, int length, string value)
        {
            if (!InUndoContext)
                RememberForUndo();
            int caret = editor.SelectionStart;
            text = text.Substring(0, start) + Normalize(value) + text.Substring(start + length);
            Show();
            editor.SelectionStart = Math.Min(caret, text.Length);
        }

        public void RememberForUndo() => undo.Push(text);

        public bool Undo()
        {
            if (undo.Count == 0)
                return false;
            text = undo.Pop();
            Show();
            return true;
        }

        public int SelectionStart => Math.Min(editor.SelectionStart, text.Length);

        public int SelectionLength => Math.Min(editor.SelectionLength, text.Length - SelectionStart);

        public void Select(int start, int length)
        {
            editor.SelectionStart = start;
            editor.SelectionLength = length;
        }

        public int Clamp(int index) => Math.Max(0, Math.Min(index, text.Length));

        public int LineOf(int index) => 1 + text.Take(index).Count(c => c == '\n');

        public int LineStart(int index) => index == 0 ? 0 : text.LastIndexOf('\n', index - 1) + 1;

        public int LineEnd(int index)
        {
            int end = text.IndexOf('\n', index);
            return end < 0 ? text.Length : end;
        }

        /// <summary>The index of a 1-based line and offset.</summary>
        public int IndexOf(int line, int offset)
        {
            int start = 0;
            for (int i = 1; i < line; i++)
            {
                int next = text.IndexOf('\n', start);
                if (next < 0)
                    throw new ArgumentException("The document has no line " + line + ".");
                start = next + 1;
            }
            if (offset - 1 > LineEnd(start) - start)
                throw new ArgumentException("Line " + line + " has no offset " + offset + ".");
            return start + offset - 1;
        }

        private void Show()
        {
            updating = true;
            editor.Text = text;
            updating = false;
        }
    }

    public sealed class QueryTextDocument : TextDocumentBase
    {
        private readonly QueryWindow window;

        public QueryTextDocument(QueryWindow window)
        {
            this.window = window;
            Selection = new QuerySelection(this, window.Buffer);
        }

        public TextBuffer Buffer => window.Buffer;

        public override Document Parent => window.DteDocument;
        public override DTE DTE => window.App.Dte;
        public override string Language { get => StandInDocument.SqlLanguage; set => throw new NotSupportedException(); }
        public override TextPoint StartPoint => new QueryPoint(this, 0);
        public override TextPoint EndPoint => new QueryPoint(this, Buffer.Text.Length);
        public override TextSelection Selection { get; }
        public override EditPoint CreateEditPoint(TextPoint TextPoint) =>
            new QueryPoint(this, TextPoint == null ? 0 : TextPoint.AbsoluteCharOffset - 1);
    }

    /// <summary>An edit point, and a selection's point: a place in the text.</summary>
    public sealed class QueryPoint : PointBase
    {
        private readonly QueryTextDocument document;
        private int index;

        public QueryPoint(QueryTextDocument document, int index)
        {
            this.document = document;
            this.index = document.Buffer.Clamp(index);
        }

        private TextBuffer Buffer => document.Buffer;

        private int IndexOf(object pointOrCount) =>
            pointOrCount is TextPoint point ? point.AbsoluteCharOffset - 1 : Buffer.Clamp(index + Convert.ToInt32(pointOrCount));

        public override DTE DTE => document.DTE;
        public override TextDocument Parent => document;
        public override int Line => Buffer.LineOf(index);
        public override int LineCharOffset => index - Buffer.LineStart(index) + 1;
        public override int AbsoluteCharOffset => index + 1;
        public override int DisplayColumn => LineCharOffset;
        public override int LineLength => Buffer.LineEnd(index) - Buffer.LineStart(index);
        public override bool AtStartOfDocument => index == 0;
        public override bool AtEndOfDocument => index == Buffer.Text.Length;
        public override bool AtStartOfLine => index == Buffer.LineStart(index);
        public override bool AtEndOfLine => index == Buffer.LineEnd(index);
        public override int VirtualCharOffset => LineCharOffset;
        public override int VirtualDisplayColumn => LineCharOffset;

        public override EditPoint CreateEditPoint() => new QueryPoint(document, index);
        public override bool EqualTo(TextPoint Point) => AbsoluteCharOffset == Point.AbsoluteCharOffset;
        public override bool LessThan(TextPoint Point) => AbsoluteCharOffset < Point.AbsoluteCharOffset;
        public override bool GreaterThan(TextPoint Point) => AbsoluteCharOffset > Point.AbsoluteCharOffset;

        public override void MoveToPoint(TextPoint Point) => index = Buffer.Clamp(Point.AbsoluteCharOffset - 1);
        public override void MoveToLineAndOffset(int Line, int Offset) => index = Buffer.IndexOf(Line, Offset);
        public override void MoveToAbsoluteOffset(int Offset) => index = Buffer.Clamp(Offset - 1);
        public override void StartOfDocument() => index = 0;
        public override void EndOfDocument() => index = Buffer.Text.Length;
        public override void StartOfLine() => index = Buffer.LineStart(index);
        public override void EndOfLine() => index = Buffer.LineEnd(index);
        public override void LineDown(int Count) => MoveLines(Count);
        public override void LineUp(int Count) => MoveLines(-Count);
        public override void CharLeft(int Count) => index = Buffer.Clamp(index - Count);
        public override void CharRight(int Count) => index = Buffer.Clamp(index + Count);

        /// <summary>Moves by lines, keeping the offset where the line is long enough.</summary>
        private void MoveLines(int count)
        {
            int lines = Buffer.LineOf(Buffer.Text.Length);
            int line = Math.Max(1, Math.Min(lines, Line + count));
            int start = Buffer.IndexOf(line, 1);
            index = Math.Min(start + LineCharOffset - 1, Buffer.LineEnd(start));
        }

        public override void Insert(string Text)
        {
            Buffer.Replace(index, 0, Text);
            index += TextBuffer.Normalize(Text).Length;
        }

        public override string GetText(object PointOrCount)
        {
            int other = IndexOf(PointOrCount);
            return TextBuffer.External(Buffer.Text.Substring(Math.Min(index, other), Math.Abs(other - index)));
        }

        public override void Delete(object PointOrCount)
        {
            int other = IndexOf(PointOrCount);
            index = Math.Min(index, other);
            Buffer.Replace(index, Math.Abs(other - index), "");
        }

        public override void ReplaceText(object PointOrCount, string Text, int Flags)
        {
            int other = IndexOf(PointOrCount);
            index = Math.Min(index, other);
            Buffer.Replace(index, Math.Abs(other - index), Text);
        }

        /// <summary>The lines from Start up to, not including, ExclusiveEnd.</summary>
        public override string GetLines(int Start, int ExclusiveEnd)
        {
            string[] lines = Buffer.Text.Split('\n');
            return string.Join("\r\n", lines.Skip(Start - 1).Take(ExclusiveEnd - Start));
        }
    }

    public sealed class QuerySelection : TextSelectionBase
    {
        private readonly QueryTextDocument document;
        private readonly TextBuffer buffer;

        public QuerySelection(QueryTextDocument document, TextBuffer buffer)
        {
            this.document = document;
            this.buffer = buffer;
        }

        private int Start => buffer.SelectionStart;
        private int End => buffer.SelectionStart + buffer.SelectionLength;

        public override DTE DTE => document.DTE;
        public override TextDocument Parent => document;
        public override bool IsEmpty => buffer.SelectionLength == 0;
        public override VirtualPoint TopPoint => new QueryPoint(document, Start);
        public override VirtualPoint BottomPoint => new QueryPoint(document, End);
        public override VirtualPoint ActivePoint => new QueryPoint(document, End);
        public override VirtualPoint AnchorPoint => new QueryPoint(document, Start);
        public override int CurrentLine => buffer.LineOf(End);
        public override int CurrentColumn => End - buffer.LineStart(End) + 1;

        public override string Text
        {
            get => TextBuffer.External(buffer.Text.Substring(Start, End - Start));
            set => Insert(value, 0);
        }

        public override void Insert(string Text, int vsInsertFlags)
        {
            int start = Start;
            buffer.Replace(start, End - start, Text);
            buffer.Select(start + TextBuffer.Normalize(Text).Length, 0);
        }

        public override void MoveToPoint(TextPoint Point, bool Extend) => MoveTo(Point.AbsoluteCharOffset - 1, Extend);
        public override void MoveToAbsoluteOffset(int Offset, bool Extend) => MoveTo(Offset - 1, Extend);
        public override void MoveToLineAndOffset(int Line, int Offset, bool Extend) => MoveTo(buffer.IndexOf(Line, Offset), Extend);
        public override void StartOfDocument(bool Extend) => MoveTo(0, Extend);
        public override void EndOfDocument(bool Extend) => MoveTo(buffer.Text.Length, Extend);
        public override void SelectAll() => buffer.Select(0, buffer.Text.Length);
        public override void Collapse() => buffer.Select(End, 0);

        private void MoveTo(int index, bool extend)
        {
            index = buffer.Clamp(index);
            if (extend)
                buffer.Select(Math.Min(Start, index), Math.Abs(index - Start));
            else
                buffer.Select(index, 0);
        }
    }
}
