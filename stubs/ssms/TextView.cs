// The SSMS stand-in's text manager: each query window's editor as an IVsTextView over its
// IVsTextLines buffer. TAB and ENTER in the editor pass through the view's chain of command
// filters, as Visual Studio's editor commands do, before the editor takes them.
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Ssms
{
    public sealed class QueryTextView : IVsTextViewBase
    {
        private readonly QueryWindow query;
        private readonly QueryTextLines lines;
        private readonly EditorTarget editorTarget = new EditorTarget();
        private IOleCommandTarget commands;

        public QueryTextView(QueryWindow query)
        {
            this.query = query;
            lines = new QueryTextLines(query);
            commands = editorTarget;
            query.Editor.KeyDown += (sender, e) =>
            {
                if ((e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter) && e.Modifiers == Keys.None && !Exec(e.KeyCode == Keys.Tab ? VSConstants.VSStd2KCmdID.TAB : VSConstants.VSStd2KCmdID.RETURN))
                    e.SuppressKeyPress = true;
            };
        }

        public QueryWindow Query => query;

        /// <summary>Runs an editor command through the filters; false when a filter took it, so
        /// that the editor does not.</summary>
        public bool Exec(VSConstants.VSStd2KCmdID command)
        {
            editorTarget.Reached = false;
            Guid group = VSConstants.VSStd2K;
            commands.Exec(ref group, (uint)command, 0, IntPtr.Zero, IntPtr.Zero);
            return editorTarget.Reached;
        }

        public override int GetBuffer(out IVsTextLines ppBuffer)
        {
            ppBuffer = lines;
            return VSConstants.S_OK;
        }

        /// <summary>The caret's zero-based line and column.</summary>
        public override int GetCaretPos(out int piLine, out int piColumn)
        {
            int caret = query.Buffer.SelectionStart + query.Buffer.SelectionLength;
            piLine = query.Buffer.LineOf(caret) - 1;
            piColumn = caret - query.Buffer.LineStart(caret);
            return VSConstants.S_OK;
        }

        public override int SetCaretPos(int iLine, int iColumn)
        {
            query.Buffer.Select(query.Buffer.IndexOf(iLine + 1, iColumn + 1), 0);
            return VSConstants.S_OK;
        }

        public override int AddCommandFilter(IOleCommandTarget pNewCmdTarg, out IOleCommandTarget ppNextCmdTarg)
        {
            ppNextCmdTarg = commands;
            commands = pNewCmdTarg;
            return VSConstants.S_OK;
        }

        /// <summary>The end of the chain: the editor itself, which takes the key.</summary>
        private sealed class EditorTarget : IOleCommandTarget
        {
            public bool Reached;

            public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
            {
                Reached = true;
                return VSConstants.S_OK;
            }

            public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText) => VSConstants.S_OK;
        }
    }

    /// <summary>A query window's text as lines and zero-based indexes.</summary>
    public sealed class QueryTextLines : IVsTextLinesBase
    {
        private readonly QueryWindow query;

        public QueryTextLines(QueryWindow query) => this.query = query;

        private string[] Lines => query.Buffer.Text.Split('\n');

        public override int GetLineCount(out int piLineCount)
        {
            piLineCount = Lines.Length;
            return VSConstants.S_OK;
        }

        public override int GetLengthOfLine(int iLine, out int piLength)
        {
            piLength = Lines[iLine].Length;
            return VSConstants.S_OK;
        }

        public override int GetLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, out string pbstrBuf)
        {
            pbstrBuf = null;
            if (iStartIndex < 0 || iEndIndex < 0)
                return VSConstants.E_INVALIDARG;
            int start = query.Buffer.IndexOf(iStartLine + 1, iStartIndex + 1);
            pbstrBuf = TextBuffer.External(query.Buffer.Text.Substring(start, query.Buffer.IndexOf(iEndLine + 1, iEndIndex + 1) - start));
            return VSConstants.S_OK;
        }

        public override int CreateEditPoint(int iLine, int iIndex, out object ppEditPoint)
        {
            ppEditPoint = new QueryPoint(query.DteTextDocument, query.Buffer.IndexOf(iLine + 1, iIndex + 1));
            return VSConstants.S_OK;
        }
    }
}
