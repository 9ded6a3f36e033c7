/*
 * Rebuilds a fragment's source text by joining its tokens, taken from the shared script token
 * stream.
 */
using System.Linq;

public class FragmentTextExtractor {

    public static string GetText(Microsoft.SqlServer.TransactSql.ScriptDom.TSqlFragment fragment) {
        string text;
        // A null fragment, or one without token indexes, yields an empty string.
        if (null == fragment || -1 == fragment.FirstTokenIndex || -1 == fragment.LastTokenIndex) {
            text = "";
        }
        else {
            System.Collections.Generic.IEnumerable<Microsoft.SqlServer.TransactSql.ScriptDom.TSqlParserToken> tokens;
            // The range includes both ends: first 3 and last 5 skips three tokens and takes 5-3+1
            // = 3.
            tokens = System.Linq.Enumerable.Take<Microsoft.SqlServer.TransactSql.ScriptDom.TSqlParserToken>(System.Linq.Enumerable.Skip<Microsoft.SqlServer.TransactSql.ScriptDom.TSqlParserToken>(fragment.ScriptTokenStream, fragment.FirstTokenIndex), fragment.LastTokenIndex - fragment.FirstTokenIndex + 1);
            text = System.String.Join("", tokens.Select(token => token.Text).ToList());
        }
        return text;
    }

    public FragmentTextExtractor() {
    }
}
