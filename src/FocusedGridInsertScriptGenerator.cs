/*
 * Builds an insert script from the focused results grid only and sends it to the query editor or
 * the clipboard, depending on the mode. Execute runs the base step and then RunInsertMode.
 * RunInsertMode checks a settings switch, stores the mode in the shared Mode field, refreshes the
 * results pane and fills the shared grids list before it picks the focused grid. OutputScript
 * reads Mode, so Mode must be set before the script is written out. FormatSqlValue turns one cell
 * value into script text according to its .NET type, and uses EscapeString for text-like values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed class FocusedGridInsertScriptGenerator : BatchScriptBase
{
    public FocusedGridInsertScriptGenerator(Host host) : base(host)
    {
    }

    public override void Execute(int value)
    {
        base.Execute(value);
        // The same value that is passed to the base step becomes the output mode.
        this.RunInsertMode(value);
    }

    public override void RunInsertMode(int mode)
    {
        // When the feature is switched off in settings, a message is shown and no grid is read or
        // scripted.
        if (!InsertStatementsSettings.Default().Enabled)
        {
            MessageBox.Show(StringLookup.fi(25808), StringLookup.fi(25781), MessageBoxButtons.OK, (MessageBoxIcon) IntConstants.fm(46));
        }
        else
        {
            Mode = mode;
            // The refresh comes before Current is read, so the grid list matches the present
            // results.
            Host.ResultsPane.Refresh();
            grids = Host.ResultsPane.Current.Grids.GridControls.ToList();
            // Only the first grid that has focus is used; if no grid has focus, the method returns
            // without any output.
            GridControl gridControl = grids.Where(g => g.Focused).FirstOrDefault();
            if (gridControl == null)
                return;
            string script = ScriptGrid(gridControl);
            OutputScript(script);
        }
    }

    private string EscapeString(string text)
    {
        var stringBuilder = new StringBuilder();
        // Each character is visited once. Characters that match the two looked-up values are
        // replaced by their lookup strings before the control-character switch is reached.
        for (var index = 0; index < text.Length; ++index)
        {
            var character = text[index];
            if (character == IntConstants.fm(96))
            {
                stringBuilder.Append(StringLookup.fi(27494));
                continue;
            }

            if (character == IntConstants.fm(281))
            {
                stringBuilder.Append(StringLookup.fi(27489));
                continue;
            }

            switch (character)
            {
                case '\b':
                    stringBuilder.Append(StringLookup.fi(27515));
                    break;
                case '\t':
                    stringBuilder.Append(StringLookup.fi(27511));
                    break;
                case '\n':
                    stringBuilder.Append(StringLookup.fi(27517));
                    break;
                case '\f':
                    stringBuilder.Append(StringLookup.fi(27512));
                    break;
                case '\r':
                    stringBuilder.Append(StringLookup.fi(27506));
                    break;
                // Any other control character is written through a format string with its numeric
                // code, so a char with code 7 is passed as the int 7. Printable characters are
                // copied unchanged.
                default:
                    if (char.IsControl(character))
                        stringBuilder.AppendFormat(StringLookup.fi(27508), (int)character);
                    else
                        stringBuilder.Append(character);
                    break;
            }
        }

        return stringBuilder.ToString();
    }

    private void OutputScript(string script)
    {
        // Editor output is wrapped so the state switched off by EnableFormatCommand(false, false) is
        // always switched back on, even if writing the script throws.
        if (Mode == IntConstants.fm(8))
        {
            try
            {
                Host.Editors.EnableFormatCommand(false, false);
                base.InsertText(script);
            }
            finally
            {
                Host.Editors.EnableFormatCommand(true, false);
            }
        }
        else
        {
            // A mode that is neither the editor value nor the clipboard value produces no output
            // at all.
            if (Mode != IntConstants.fm(7))
                return;
            Clipboard.SetText(script);
            MessageBox.Show(StringLookup.fi(27459), StringLookup.fi(27443), MessageBoxButtons.OK, (MessageBoxIcon) IntConstants.fm(46));
        }
    }

    protected override string FormatSqlValue(Type type, object value, bool flag, string typeName)
    {
        // Text, GUID, binary, date, time and unmatched types are all wrapped on both sides by the
        // same looked-up delimiter.
        if (type == typeof(string))
        {
            return StringLookup.fi(27397) + this.EscapeString(value.ToString()) + StringLookup.fi(27397);
        }

        if (type == typeof(Guid))
        {
            // The GUID's default lower-case text is turned into upper case.
            return StringLookup.fi(27397) + value.ToString().ToUpper() + StringLookup.fi(27397);
        }

        if (type == typeof(byte[]))
        {
            // Binary data is written as Base64, so the bytes 1, 2, 3 become AQID.
            return StringLookup.fi(27397) + Convert.ToBase64String((byte[])value) + StringLookup.fi(27397);
        }

        if (type == typeof(DateTime))
        {
            var format = "";
            // The date format is chosen by the column's type name. Two named types get their own
            // formats, and every other DateTime column uses the third.
            if (typeName == StringLookup.fi(27419))
                format = StringLookup.fi(27409);
            else if (typeName == StringLookup.fi(27645))
                format = StringLookup.fi(27632);
            else
                format = StringLookup.fi(27597);
            var str = ((DateTime)value).ToString(format, CultureInfo.InvariantCulture);
            return StringLookup.fi(27397) + str + StringLookup.fi(27397);
        }

        if (type == typeof(DateTimeOffset))
        {
            var str = ((DateTimeOffset)value).ToString(StringLookup.fi(27605), CultureInfo.InvariantCulture);
            return StringLookup.fi(27397) + str + StringLookup.fi(27397);
        }

        if (type == typeof(TimeSpan))
        {
            // A TimeSpan uses its default constant format, so 1 hour 30 minutes becomes 01:30:00.
            var str = ((TimeSpan)value).ToString();
            return StringLookup.fi(27397) + str + StringLookup.fi(27397);
        }

        if (type == typeof(float) || type == typeof(double))
        {
            // Each is written in its own precision with invariant culture, so the decimal
            // separator is always a dot and a float is not widened to double's digits.
            return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
        }

        if (type == typeof(decimal))
            return ((decimal)value).ToString(CultureInfo.InvariantCulture);
        if (type == typeof(bool))
        {
            // Booleans become the lower-case words true or false.
            if (!(bool)value)
                return bool.FalseString.ToLower();
            return bool.TrueString.ToLower();
        }

        if (type == typeof(byte) || type == typeof(short) || type == typeof(int) || (type == typeof(long) || type == typeof(ushort)) ||
            (type == typeof(uint) || type == typeof(ulong)))
        {
            // Integer types are written bare, without delimiters.
            return value.ToString();
        }

        // Any type not matched above falls back to the string handling, so it is escaped and
        // delimited.
        return StringLookup.fi(27397) + this.EscapeString(value.ToString()) + StringLookup.fi(27397);
    }
}
