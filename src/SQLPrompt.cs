/*
 * Turns table rows and result grids into SQL INSERT scripts. BatchScriptBase holds the output mode
 * and turns values into SQL literals. It also scripts grids row by row and wraps its editor,
 * writer and file helpers in aspect hooks that run on entry, on exception and on exit.
 * InsertScriptGenerator stores the mode in Execute, then starts a Triple with two delegates.
 * GenerateScript reads the table selected in Object Explorer and writes it in batches through
 * WriteInsertBatch, either into a file or into a StringWriter whose text it leaves in the worker's
 * State. DeliverResult then hands that State to the editor or the clipboard, depending on the
 * stored mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell;

/// <summary>
/// The base of the INSERT scripts' generators: the mode that says where a script goes (8 the
/// editor, 7 the clipboard), the result grids that a grid generator scripts, and the writing of
/// scripts and SQL literals.
/// </summary>
internal class BatchScriptBase
{
    /// <summary>
    /// Set by Execute and read afterwards. ScriptTable and DeliverResult compare it with
    /// IntConstants.fm(8) and IntConstants.fm(7) to choose between editor, clipboard and file
    /// output.
    /// </summary>
    protected int Mode;

    /// <summary>
    /// Gives access to the main window, the IDE, the editors and the Object Explorer shell that the
    /// methods below use.
    /// </summary>
    protected readonly Host Host;

    /// <summary>The result grids that are scripted.</summary>
    protected List<GridControl> grids = new List<GridControl>();

    public BatchScriptBase(Host host)
    {
        Host = host;
    }

    /// <summary>Runs the generator after the settings dialog, when withOptions asks for it and
    /// the dialog is confirmed.</summary>
    public void Run(int mode, bool withOptions)
    {
        // The dialog is built from InsertStatementsSettings.Default() on every call, even when it
        // will not be shown.
        using (var dialog = new SettingsDialog(SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default()))
        {
            // With withOptions false the dialog is never shown and Execute always runs. With it
            // true, any result other than OK returns without running.
            if (withOptions && dialog.ShowDialog(Host.MainWindow) != DialogResult.OK)
                return;
        }
        // Runs only after the using block has disposed the dialog. Being virtual, it lets
        // InsertScriptGenerator start its asynchronous work here.
        this.Execute(mode);
    }

    /// <summary>Scripts the focused grid of the results in a mode.</summary>
    public virtual void RunInsertMode(int mode)
    {
    }

    /// <summary>A value as an SQL literal: numbers as they are, other values quoted with their
    /// quotes doubled, dates in ISO form, bytes in hexadecimal.</summary>
    protected virtual string FormatSqlValue(Type type, object value, bool flag, string typeName)
    {
        // Byte arrays and dates are tested before the numeric branch, so they are never printed
        // bare. Example: bytes 0x0A, 0xFF give "0A-FF" from BitConverter, which becomes 0x0AFF.
        if (value is byte[] bytes)
            return "0x" + BitConverter.ToString(bytes).Replace("-", "");
        // Dates keep milliseconds in a fixed 24-hour pattern under the invariant culture, so the
        // text does not depend on the user's regional settings.
        if (value is DateTime date)
            return "'" + date.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        // Numeric primitives and decimal go unquoted under the invariant culture, so a double 1.5
        // is written 1.5, never 1,5. bool and char fall through to the quoted branch and give
        // 'True' or 'A'.
        if (type.IsPrimitive && type != typeof(bool) && type != typeof(char) || type == typeof(decimal))
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        // Every other value is quoted with its single quotes doubled, so O'Neil becomes 'O''Neil'.
        return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
    }

    /// <summary>A value as an SQL literal, or NULL.</summary>
    protected string Literal(object value, string typeName) =>
        value == null || value is DBNull ? "NULL" : this.FormatSqlValue(value.GetType(), value, false, typeName);

    /// <summary>The script of a grid's rows.</summary>
    protected string ScriptGrid(GridControl grid)
    {
        var script = new StringBuilder();
        // Scripts the grid as the first and only one. Index 1 names the target Results1, done
        // starts at 0, and total is the grid's own row count, so progress runs up to 100.
        this.ScriptGridRows(grid, 1, script, new Triple(), 0, grid.GridStorage.NumRows());
        return script.ToString();
    }

    /// <summary>
    /// Scripts the rows of the index-th grid as INSERT statements into a table of its name,
    /// reporting the share of all rows done after each one.
    /// </summary>
    protected void ScriptGridRows(GridControl grid, int index, StringBuilder script, Triple worker, long done, long total)
    {
        // The cast throws InvalidCastException when the grid's storage is not a StorageViewBase.
        var storage = (StorageViewBase)grid.GridStorage;
        // The column list is built once per grid and reused for every row's statement, with each
        // name passed through DbCommandExtensions.QuoteName.
        string columns = string.Join(", ", Enumerable.Range(0, storage.NumColumns()).Select(column => DbCommandExtensions.QuoteName(storage.GetColumnInfo(column).GetName())));
        // NumRows is read again on each pass. The loop stops as soon as the worker reports a
        // pending cancellation, leaving the rows scripted so far in the builder.
        for (long row = 0; row < storage.NumRows() && !worker.CancellationPending; row++)
        {
            // Each cell goes through Literal with its column's data type name, so null and DBNull
            // cells come out as NULL.
            string values = string.Join(", ", Enumerable.Range(0, storage.NumColumns())
                .Select(column => this.Literal(storage.GetCellData(row, column), storage.GetColumnInfo(column).GetDataTypeName())));
            // The target is named Results plus the grid index, e.g. Results2 for the second grid,
            // and each row becomes its own one-line statement.
            script.AppendLine("INSERT INTO " + DbCommandExtensions.QuoteName("Results" + index) + " (" + columns + ") VALUES (" + values + ");");
            // Progress is the share of all rows across every grid. With done 0 and total 200, row
            // 49 reports 50 * 100 / 200 = 25. Math.Max keeps the divisor at 1 when total is 0.
            worker.ReportProgress((int)((done + row + 1) * 100 / Math.Max(total, 1)));
        }
    }

    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCode]
    static BatchScriptBase()
    {
        AspectsCore.a();
    }

    /// <summary>
    /// Only stores the mode, inside the AspectsCore.d hooks. OnEntry runs first, OnException on a
    /// failure and OnExit on every path.
    /// </summary>
    public virtual void Execute(int value)
    {
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<int> arguments = new PostSharp.Aspects.Internals.Arguments<int>();
        arguments.Arg0 = value;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsCore.d.OnEntry(args);
        try
        {
            Mode = value;
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsCore.d.OnException(args);
            // The handler's FlowBehavior decides the outcome. Continue and Return drop the
            // exception so the method ends normally. ThrowException throws whatever args.Exception
            // now holds, which the handler may have replaced. Any other value rethrows the
            // original with its stack trace. Every wrapped method below follows this pattern.
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            // Runs on every path, including after a rethrow, so OnExit always follows OnEntry.
            AspectsCore.d.OnExit(args);
        }
    }

    protected void InsertText(string text)
    {
        EnvDTE.Window window;
        EnvDTE.TextDocument document;
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<string> arguments = new PostSharp.Aspects.Internals.Arguments<string>();
        arguments.Arg0 = text;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsCore.f.OnEntry(args);
        try
        {
            // When there is no active window, or Host.GetTextDocument finds no text document, the
            // text is dropped without any message.
            window = Host.Ide.GetActiveWindow();
            if (window != null)
            {
                document = Host.GetTextDocument(window);
                if (document != null)
                {
                    // The text goes in at the document's start point, ahead of the existing
                    // content, not at the caret.
                    document.StartPoint.CreateEditPoint().Insert(text);
                }
            }
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsCore.f.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectsCore.f.OnExit(args);
        }
    }

    protected void WriteText(string text, System.IO.TextWriter writer)
    {
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<string, System.IO.TextWriter> arguments = new PostSharp.Aspects.Internals.Arguments<string, System.IO.TextWriter>();
        arguments.Arg0 = text;
        arguments.Arg1 = writer;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsCore.h.OnEntry(args);
        try
        {
            // Each fragment is flushed at once, so a file holds every row written up to a failure
            // or a cancellation, at the cost of one flush per call.
            writer.Write(text);
            writer.Flush();
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsCore.h.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectsCore.h.OnExit(args);
        }
    }

    protected void WriteLine(string text, System.IO.TextWriter writer)
    {
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<string, System.IO.TextWriter> arguments = new PostSharp.Aspects.Internals.Arguments<string, System.IO.TextWriter>();
        arguments.Arg0 = text;
        arguments.Arg1 = writer;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsCore.j.OnEntry(args);
        try
        {
            // Same as WriteText but ends the line, and it is also flushed at once.
            writer.WriteLine(text);
            writer.Flush();
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsCore.j.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectsCore.j.OnExit(args);
        }
    }

    protected System.IO.TextWriter OpenWriter(string fileName)
    {
        System.IO.TextWriter writer = default;
        System.Text.Encoding encoding;
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<string> arguments = new PostSharp.Aspects.Internals.Arguments<string>();
        arguments.Arg0 = fileName;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsCore.l.OnEntry(args);
        try
        {
            // UTF-8 is the fallback when the setting matches none of the names tested below.
            encoding = System.Text.Encoding.UTF8;
            // The setting is compared with each Encoding's EncodingName, its display name. The
            // stored text must match that name exactly for ASCII, big-endian Unicode, Unicode,
            // UTF-32 or UTF-7 to be picked.
            if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().Encoding == System.Text.Encoding.ASCII.EncodingName)
            {
                encoding = System.Text.Encoding.ASCII;
            }
            else if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().Encoding == System.Text.Encoding.BigEndianUnicode.EncodingName)
            {
                encoding = System.Text.Encoding.BigEndianUnicode;
            }
            else if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().Encoding == System.Text.Encoding.Unicode.EncodingName)
            {
                encoding = System.Text.Encoding.Unicode;
            }
            else if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().Encoding == System.Text.Encoding.UTF32.EncodingName)
            {
                encoding = System.Text.Encoding.UTF32;
            }
            else if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().Encoding == System.Text.Encoding.UTF7.EncodingName)
            {
                encoding = System.Text.Encoding.UTF7;
            }
            // With append false, an existing file of the same name is overwritten. The open writer
            // belongs to the caller, which must dispose it.
            writer = new System.IO.StreamWriter(fileName, false, encoding);
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsCore.l.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectsCore.l.OnExit(args);
        }
        // If the handler resumes after an exception, writer is still its default, null.
        return writer;
    }
}

internal sealed partial class InsertScriptGenerator :
    BatchScriptBase
{
    public InsertScriptGenerator(Host host) : base(host)
    {
    }

    /// <summary>Scripts the table in the background and hands the script on where the mode says.</summary>
    public override void Execute(int value)
    {
        // Mode must be stored first, because both delegates read it once the Triple runs.
        base.Execute(value);
        // GenerateScript writes the script and, for editor and clipboard modes, leaves the text in
        // worker.State. DeliverResult then places that State, so it relies on the first delegate
        // having run.
        new Triple(this.GenerateScript, this.DeliverResult).RunWorkerAsync();
    }

    /// <summary>
    /// Scripts the rows of the table selected in the Object Explorer as INSERT batches: into the
    /// result for the editor and the clipboard, or, in another mode, into a file named after the
    /// table in the settings' folder.
    /// </summary>
    private void ScriptTable(Triple worker)
    {
        // The selected node must be an INavigableItem or the cast throws. Its Context supplies the
        // table and schema names.
        var node = (INavigableItem)this.Host.Shell.ObjectExplorer.SelectedNode;
        var context = new InsertContext
        {
            TableName = node.Context.Name,
            SchemaName = node.Context.Schema,
            ConnectionInfo = this.Host.Shell.SelectionConnectionInfo,
        };
        // The query selects every column of the schema-qualified table, with both names passed
        // through QuoteName.
        context.CommandText = "select * from " + DbCommandExtensions.QuoteName(context.SchemaName) + "." + DbCommandExtensions.QuoteName(context.TableName);
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default();
        // Any mode other than the editor and clipboard modes writes to a file.
        bool toFile = Mode != IntConstants.fm(8) && Mode != IntConstants.fm(7);
        // The file is named schema.table.sql in the settings' ScriptFolder, e.g. schema dbo and
        // table Orders give dbo.Orders.sql. The other modes collect the script in memory.
        TextWriter writer = toFile
            ? base.OpenWriter(Path.Combine(settings.ScriptFolder, context.SchemaName + "." + context.TableName + ".sql"))
            : new StringWriter();
        // The writer, connection and command are disposed in reverse order, even when scripting
        // throws.
        using (writer)
        using (DbConnection connection = UIConnectionInfoUtil.GetConnection(context.ConnectionInfo))
        using (DbCommand command = connection.CreateCommand())
        {
            connection.Open();
            command.CommandText = context.CommandText;
            using (DbDataReader reader = command.ExecuteReader())
            {
                // Holds the quoted table label and one quoted name per column, which
                // WriteInsertBatch uses in every batch header.
                var table = new ItemTracker(reader.FieldCount, DbCommandExtensions.QuoteName(context.SchemaName) + "." + DbCommandExtensions.QuoteName(context.TableName));
                for (int column = 0; column < reader.FieldCount; column++)
                    table.AddItem(DbCommandExtensions.QuoteName(reader.GetName(column)), false);
                // Batch numbers start at 1 so that WriteInsertBatch can count earlier rows as
                // rowsPerBatch * (batchNumber - 1).
                ulong batch = 1;
                // This first Read puts the reader on a row, as WriteInsertBatch requires. An empty
                // table writes no batch at all.
                if (reader.Read())
                {
                    // Each call writes one batch. The loop ends when the last row has closed the
                    // reader, or when a call returns false on cancellation.
                    while (!reader.IsClosed && this.WriteInsertBatch(reader, writer, table, (ulong)settings.RowsPerBatch, batch++, worker))
                    {
                    }
                }
            }
            // Only the in-memory modes set State. File modes leave it untouched for DeliverResult.
            if (!toFile)
                worker.State = writer.ToString();
        }
    }

    /// <summary>Writes the values of the reader's current row, as SQL literals.</summary>
    private void WriteRowValues(DbDataReader reader, TextWriter writer)
    {
        // Values are joined with ", " in column order, each through Literal with the reader's data
        // type name, so DBNull becomes NULL.
        base.WriteText(string.Join(", ", Enumerable.Range(0, reader.FieldCount).Select(column => this.Literal(reader.GetValue(column), reader.GetDataTypeName(column)))), writer);
    }

    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCode]
    static InsertScriptGenerator()
    {
        AspectsEval.a();
    }

    /// <summary>
    /// First delegate of the Triple: runs ScriptTable inside the AspectsEval.f hooks.
    /// </summary>
    private bool GenerateScript(Triple worker)
    {
        bool result = default;
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<Triple> arguments = new PostSharp.Aspects.Internals.Arguments<Triple>();
        arguments.Arg0 = worker;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsEval.f.OnEntry(args);
        try
        {
            // Progress is reported twice, 1 and then IntConstants.fm(66), before the connection is
            // opened or any row is read.
            worker.ReportProgress(1);
            worker.ReportProgress(IntConstants.fm(66));
            this.ScriptTable(worker);
            // result becomes true only when ScriptTable returns. If the handler swallows an
            // exception, false is returned.
            result = true;
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsEval.f.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectsEval.f.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Second delegate of the Triple: places the text held in State according to Mode.
    /// </summary>
    private bool DeliverResult(Triple worker)
    {
        bool result = default;
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<Triple> arguments = new PostSharp.Aspects.Internals.Arguments<Triple>();
        arguments.Arg0 = worker;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsEval.h.OnEntry(args);
        try
        {
            // A null State means there is nothing to place, so false is returned.
            if (worker.State == null)
            {
                result = false;
            }
            else
            {
                // In editor mode the format command is switched off for the insertion. The finally
                // turns it back on, even when InsertText throws.
                if (Mode == IntConstants.fm(8))
                {
                    try
                    {
                        Host.Editors.EnableFormatCommand(false, false);
                        base.InsertText(worker.State.ToString());
                    }
                    finally
                    {
                        Host.Editors.EnableFormatCommand(true, false);
                    }
                }
                else if (Mode == IntConstants.fm(7))
                {
                    // Clipboard mode copies the text as Unicode and then shows a message box. Any
                    // other mode has already written its file and only returns true.
                    Clipboard.SetText(worker.State.ToString(), TextDataFormat.UnicodeText);
                    MessageBox.Show(StringLookup.fi(24224), StringLookup.fi(23906), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fm(46));
                }
                result = true;
            }
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsEval.h.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectsEval.h.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Writes one batch of up to rowsPerBatch rows starting from the reader's current row. It
    /// returns true to go on and false on cancellation.
    /// </summary>
    private bool WriteInsertBatch(System.Data.Common.DbDataReader reader, System.IO.TextWriter writer, ItemTracker table, ulong rowsPerBatch, ulong batchNumber, Triple worker)
    {
        bool result = default;
        ulong written, index;
        PostSharp.Aspects.MethodExecutionArgs args;
        PostSharp.Aspects.Internals.Arguments<System.Data.Common.DbDataReader, System.IO.TextWriter, ItemTracker, ulong, ulong, Triple> arguments = new PostSharp.Aspects.Internals.Arguments<System.Data.Common.DbDataReader, System.IO.TextWriter, ItemTracker, ulong, ulong, Triple>();
        arguments.Arg0 = reader;
        arguments.Arg1 = writer;
        arguments.Arg2 = table;
        arguments.Arg3 = rowsPerBatch;
        arguments.Arg4 = batchNumber;
        arguments.Arg5 = worker;
        args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
        AspectsEval.p.OnEntry(args);
        try
        {
            // With WrapInTransaction on, each batch gets its own opening line before the header.
            if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().WrapInTransaction)
            {
                base.WriteLine(StringLookup.fi(24888), writer);
            }
            // The parts are joined with string.Concat, which treats unset slots as empty strings.
            // Slot 1 holds the table label and slot IntConstants.fm(8) the joined column names.
            string[] header = new string[IntConstants.fm(25)];
            header[0] = StringLookup.fi(24845);
            header[1] = table.GetLabel();
            header[IntConstants.fm(4)] = StringLookup.fi(24856);
            header[IntConstants.fm(8)] = table.JoinItems();
            header[IntConstants.fm(7)] = StringLookup.fi(24862);
            base.WriteLine(string.Concat(header), writer);
            // Counts rows from earlier batches. With rowsPerBatch 1000 and batchNumber 3, written
            // starts at 2000, so status counts keep rising across batches.
            written = rowsPerBatch * (batchNumber - 1);
            // In VALUES style one opening fragment is written once per batch. In the other style
            // each row writes its own prefix inside the loop.
            if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().UseValuesInsteadOfUnionALL)
            {
                base.WriteText(StringLookup.fi(24860), writer);
            }
            // Precondition: the reader is on a row that has not been written. Each pass writes
            // that row and then advances the reader.
            for (index = 0; index < rowsPerBatch; index += 1)
            {
                if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().UseValuesInsteadOfUnionALL)
                {
                    base.WriteText(StringLookup.fi(24856), writer);
                }
                else
                {
                    base.WriteText(StringLookup.fi(24852), writer);
                }
                this.WriteRowValues(reader, writer);
                written = written + 1;
                // Status and progress are refreshed only when the running total is a multiple of
                // IntConstants.fm(66), not on every row.
                if (written % (ulong)IntConstants.fm(66) == 0)
                {
                    worker.Status = StringLookup.fi(25068) + written;
                    worker.ReportProgress(worker.Percent);
                }
                // With no row left, the statement is closed, the reader is closed and the loop
                // ends. The batch footer below is still written and true returned, and the caller
                // stops because the reader is closed.
                if (!reader.Read())
                {
                    if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().UseValuesInsteadOfUnionALL)
                    {
                        base.WriteLine(StringLookup.fi(24862), writer);
                    }
                    else
                    {
                        base.WriteLine("", writer);
                    }
                    reader.Close();
                    break;
                }
                if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().UseValuesInsteadOfUnionALL)
                {
                    // Rows before the last slot of the batch get a separator, and the last slot
                    // gets the closing text. With 1000 rows per batch, index 999 closes the
                    // statement.
                    base.WriteLine((index < rowsPerBatch - 1) ? StringLookup.fi(25075) : StringLookup.fi(24862), writer);
                }
                else
                {
                    base.WriteLine((index < rowsPerBatch - 1) ? StringLookup.fi(25072) : "", writer);
                }
                // A pending cancellation returns false right after a row, without the transaction
                // end, the notification or the GO line.
                if (worker.CancellationPending)
                {
                    return false;
                }
            }
            // Reads the same WrapInTransaction setting as the opening line, so the batch's closing
            // line pairs with it.
            if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().WrapInTransaction)
            {
                base.WriteLine(StringLookup.fi(25037), writer);
            }
            // When NotifyClientAfterBatchEnd is on, a line carrying the table label and this
            // batch's number is written after the rows.
            if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().NotifyClientAfterBatchEnd)
            {
                string[] message = new string[IntConstants.fm(25)];
                message[0] = StringLookup.fi(25029);
                message[1] = table.GetLabel();
                message[IntConstants.fm(4)] = StringLookup.fi(25047);
                message[IntConstants.fm(8)] = batchNumber.ToString();
                message[IntConstants.fm(7)] = StringLookup.fi(24998);
                base.WriteLine(string.Concat(message), writer);
            }
            if (SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default().AddGO)
            {
                base.WriteLine(StringLookup.fi(24965) + System.Environment.NewLine, writer);
            }
            if (worker.CancellationPending)
            {
                return false;
            }
            // Status ends on the running total, e.g. 2000 after a second batch of 1000.
            worker.Status = StringLookup.fi(25068) + written;
            result = true;
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            AspectsEval.p.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectsEval.p.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Carries the table name, schema, connection and query text that ScriptTable assembles before
    /// opening the connection.
    /// </summary>
    private class InsertContext
    {
        public string TableName;
        public string SchemaName;
        public Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo ConnectionInfo;
        public string ServerName;
        public string DatabaseName;
        public string CommandText;
        public string EditorTextAccess;
        public ulong Total;
        public bool IsDone;
        public System.Collections.Generic.List<Column> Columns;

        public InsertContext()
        {
            // Columns is created before the entry hook runs, so it is not null when construction
            // returns.
            this.Columns = new System.Collections.Generic.List<Column>();
            PostSharp.Aspects.MethodExecutionArgs args;
            PostSharp.Aspects.Arguments arguments = PostSharp.Aspects.Arguments.Empty;
            args = new PostSharp.Aspects.MethodExecutionArgs((object)null, arguments);
            AspectsUp.b.OnEntry(args);
            try
            {
            }
            catch (System.Exception ex)
            {
                args.Exception = ex;
                AspectsUp.b.OnException(args);
                switch (args.FlowBehavior)
                {
                    case PostSharp.Aspects.FlowBehavior.Continue:
                    case PostSharp.Aspects.FlowBehavior.Return:
                        args.Exception = null;
                        break;
                    case PostSharp.Aspects.FlowBehavior.ThrowException:
                        throw args.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                AspectsUp.b.OnExit(args);
            }
        }

        [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCode]
        static InsertContext()
        {
            AspectsUp.a();
        }
    }

    [System.Serializable]
    private sealed class LambdaCache
    {
        /// <summary>
        /// One shared instance, created once in the type initializer.
        /// </summary>
        public static readonly InsertScriptGenerator.LambdaCache Instance;
        public static System.Func<Column, int> ColumnSelector;
        public static System.Func<int, int> IntSelector;
        public static System.Func<ItemTracker, int> TableSelector;
        public static System.Func<int, ItemTracker, ItemTracker> TableCombiner;

        static LambdaCache()
        {
            Instance = new InsertScriptGenerator.LambdaCache();
        }

        public LambdaCache()
        {
        }

        /// <summary>
        /// Returns the column's KeyCount.
        /// </summary>
        internal int CountColumns( Column column )
        {
            return column.KeyCount();
        }

        internal int Identity( int value )
        {
            return value;
        }

        /// <summary>
        /// Returns the tracker's GetCount.
        /// </summary>
        internal int CountTableColumns( ItemTracker table )
        {
            return table.GetCount();
        }

        /// <summary>
        /// Ignores the index and returns the tracker as given.
        /// </summary>
        internal ItemTracker SelectTable( int index, ItemTracker table )
        {
            return table;
        }


    }

    /// <summary>
    /// Maps a parent key to the list of its child keys.
    /// </summary>
    private sealed class ChildIndex
    {
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> ChildrenByParent;

        public ChildIndex()
        {
        }

        internal System.Collections.Generic.IEnumerable<int> GetChildren( int parent )
        {
            // A missing parent gets a new empty list, so callers can enumerate without checking.
            // ChildrenByParent must be assigned before this call, or it throws
            // NullReferenceException.
            if (ChildrenByParent.ContainsKey(parent) == false)
            {
                return new System.Collections.Generic.List<int>();
            }
            // Returns the stored list itself, so changes to it also change the dictionary's entry.
            return ChildrenByParent[parent];
        }


    }

}
