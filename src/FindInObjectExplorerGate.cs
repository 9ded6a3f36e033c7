/*
 * Checks whether the schema object named at a query editor's caret can be found in the Object
 * Explorer tree, and selects and focuses that node as a side effect of the check. Both entry
 * points first require the two EdPlus settings, then pick a text view (from the active window or
 * from the active document's window) and pass it to SelectObjectUnderCaret. That method parses the
 * whole buffer as T-SQL, has a SchemaObjectNameCollector pick the name at the caret, and searches
 * every tree node depth-first. Each entry point runs inside an AspectHolder28 aspect, whose
 * OnException can rethrow or swallow a failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.TextManager.Interop;
internal sealed partial class FindInObjectExplorerGate
{
    /// <summary>
    /// Selects in the Object Explorer the table or view named under the editor's caret; false when
    /// there is no editor, no name there, or no such node.
    /// </summary>
    private bool SelectObjectUnderCaret(IVsTextView textView)
    {
        if (textView == null)
            return false;
        IVsTextLines lines;
        int line, column, lineCount, lastLength;
        // Caret position is zero-based and is only handed to the collector; the parse below always
        // covers the full buffer.
        textView.GetCaretPos(out line, out column);
        textView.GetBuffer(out lines);
        lines.GetLineCount(out lineCount);
        // The last line's length marks the end point, so the GetLineText span from (0,0) to
        // (lineCount-1, lastLength) is the entire buffer.
        lines.GetLengthOfLine(lineCount - 1, out lastLength);
        string text;
        lines.GetLineText(0, 0, lineCount - 1, lastLength, out text);
        TSqlFragment script = new TSql160Parser(true).Parse(new StringReader(text), out IList<ParseError> errors);
        // Any syntax error anywhere in the script blocks the lookup, even one far from the caret.
        if (errors.Count > 0)
            return false;
        var collector = new SchemaObjectNameCollector(line, column);
        script.Accept(collector);
        SchemaObjectName name = collector.GetObjectName();
        if (name == null)
            return false;
        // Builds the suffix to match, e.g. dbo.Orders gives "dbo.Orders" and a bare Orders gives
        // ".Orders".
        string wanted = name.SchemaIdentifier == null ? "." + name.BaseIdentifier.Value : name.SchemaIdentifier.Value + "." + name.BaseIdentifier.Value;
        TreeView tree = Host.Current.Shell.ObjectExplorer;
        // Matching is case-insensitive and takes the first hit in depth-first order; for a bare
        // name the node text must also hold exactly one dot, so "dbo.Orders" matches ".Orders" but
        // "a.dbo.Orders" does not.
        TreeNode node = Nodes(tree.Nodes).FirstOrDefault(candidate => candidate.Text.EndsWith(wanted, StringComparison.OrdinalIgnoreCase)
            && (name.SchemaIdentifier != null || candidate.Text.Count(ch => ch == '.') == 1));
        if (node == null)
            return false;
        tree.SelectedNode = node;
        tree.Focus();
        return true;
    }

    /// <summary>The editor of the query window that was active last.</summary>
    private IVsTextView LastEditorView() => EditorHost.GetTextView(Host.Current.DTE.ActiveDocument?.ActiveWindow);

    /// <summary>
    /// Flattens the tree lazily in pre-order: each node is yielded before its descendants,
    /// recursing through every level of child nodes.
    /// </summary>
    private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) =>
        nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes)));

    internal bool CanFindInActiveWindow()
    {
        // Starts false so a swallowed exception before assignment still yields false.
        bool result = false;
        {
            PostSharp.Aspects.MethodExecutionArgs _ot_h = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
            AspectHolder28.h.OnEntry(_ot_h);
            try
            {
                // Both the master EdPlus switch and the find-in-OE switch must be on, otherwise no
                // lookup or selection happens.
                if (!SSMSToolsPackFeatures.EdPlus.EdPlusSettings.Instance.Enabled || !SSMSToolsPackFeatures.EdPlus.EdPlusSettings.Instance.EnableFindInOE)
                {
                    result = false;
                }
                else
                {
                    // The active window is resolved to its editor before the shared check
                    // decides.
                    result = this.SelectObjectUnderCaret(EditorHost.GetTextView(Host.Current.DTE.ActiveWindow));
                }
            }
            catch (Exception _ot_ex)
            {
                _ot_h.Exception = _ot_ex;
                AspectHolder28.h.OnException(_ot_h);
                switch (_ot_h.FlowBehavior)
                {
                    // If the aspect swallows an exception (Return or Continue), result keeps whatever
                    // it held, so the method can still return false or a value set before the
                    // failure.
                    case PostSharp.Aspects.FlowBehavior.Default:
                    case PostSharp.Aspects.FlowBehavior.RethrowException:
                        throw;

                    case PostSharp.Aspects.FlowBehavior.Return:
                    case PostSharp.Aspects.FlowBehavior.Continue:
                        _ot_h.Exception = null;
                        break;

                    case PostSharp.Aspects.FlowBehavior.ThrowException:
                        throw _ot_h.Exception;
                }
            }
            finally
            {
                AspectHolder28.h.OnExit(_ot_h);
            }
            // Returned only after the finally block, so OnExit always runs before the caller sees
            // the result.
            return result;
        }
    }
    internal bool CanFindInObjectExplorer()
    {
        // Same default as CanFindInActiveWindow, so a swallowed failure returns false here too.
        bool result = false;
        {
            PostSharp.Aspects.MethodExecutionArgs _ot_j = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
            AspectHolder28.j.OnEntry(_ot_j);
            try
            {
                if (!SSMSToolsPackFeatures.EdPlus.EdPlusSettings.Instance.Enabled || !SSMSToolsPackFeatures.EdPlus.EdPlusSettings.Instance.EnableFindInOE)
                {
                    result = false;
                }
                else
                {
                    // Uses the source from LastEditorView instead of the active window, but runs the same check
                    // SelectObjectUnderCaret.
                    result = this.SelectObjectUnderCaret(this.LastEditorView());
                }
            }
            catch (Exception _ot_ex)
            {
                _ot_j.Exception = _ot_ex;
                AspectHolder28.j.OnException(_ot_j);
                switch (_ot_j.FlowBehavior)
                {
                    case PostSharp.Aspects.FlowBehavior.Default:
                    case PostSharp.Aspects.FlowBehavior.RethrowException:
                        throw;

                    case PostSharp.Aspects.FlowBehavior.Return:
                    case PostSharp.Aspects.FlowBehavior.Continue:
                        _ot_j.Exception = null;
                        break;

                    case PostSharp.Aspects.FlowBehavior.ThrowException:
                        throw _ot_j.Exception;
                }
            }
            finally
            {
                AspectHolder28.j.OnExit(_ot_j);
            }
            // As above, OnExit has already run when this value is returned.
            return result;
        }
    }
    [global::PostSharp.Aspects.Internals.DebuggerAspectGeneratedCode]
    static FindInObjectExplorerGate()
    {
        // Initializes AspectHolder28 before any instance exists or any static member is used, so
        // the h and j aspects are ready for both entry points.
        AspectHolder28.Initialize();
    }
}
