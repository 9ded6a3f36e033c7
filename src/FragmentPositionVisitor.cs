/*
 * Base visitor that tests whether parsed T-SQL fragments cover a given line and column, with
 * helpers for token-range nesting and identifier quoting.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal class FragmentPositionVisitor : TSqlFragmentVisitor {
    private long targetPosition;

    protected int TargetLine;

    protected int TargetColumn;

    public FragmentPositionVisitor(int line, int column) {
        this.targetPosition = (long)(line + 1) * 388L + ((long)column + 1);
        this.TargetLine = line;
        this.TargetColumn = column;
    }

    protected bool SpansTarget(TSqlFragment fragment) {
        long start;
        TSqlParserToken lastToken;
        long end;
        start = (long)fragment.StartLine * 388L + fragment.StartColumn;
        lastToken = fragment.ScriptTokenStream[fragment.LastTokenIndex];
        // The end is the last token's start plus the length of its text, so the check includes
        // both ends.
        end = (long)lastToken.Line * 388L + (long)lastToken.Column + lastToken.Text.Length;
        if (start <= this.targetPosition) {
            return this.targetPosition <= end;
        }
        return false;
    }

    protected bool Contains(TSqlFragment outer, TSqlFragment inner) {
        if (null != inner) {
            // Nesting is judged by token indexes, not positions; a null fragment on either side
            // yields false.
            if (null != outer && outer.FirstTokenIndex <= inner.FirstTokenIndex) {
                return inner.LastTokenIndex <= outer.LastTokenIndex;
            }
            return false;
        }
        return false;
    }

    protected string Quote(string name, QuoteType quoteType) {
        if (quoteType == QuoteType.SquareBracket) {
            name = "[" + name + "]";
        }
        else if (quoteType == QuoteType.DoubleQuote) {
            name = "\"" + name + "\"";
        }
        return name;
    }
}
