/*
 * Logs each query run from the SQL editor. Before the Query.Execute command runs, the selected or
 * whole text of the active document is captured in an entry with the connection, user and tab
 * color. That entry is handed to the writer and the flusher, and may also go to the history
 * window. After the command, the remembered lastEntry is queued with the window's execution error,
 * and a background worker stamps the end time and the error on it. Shutdown stops and flushes the
 * writer, halts the flusher and saves the settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.SqlHistory;

[ComVisible( false )]
public partial class QueryHistoryLogger : Quadruple
{
    private ActionLogWriter actionLogWriter;
    private ActionLogFlusher actionLogFlusher;
    private HistoryWindowHost historyWindowHost;
    private TabContentSaver tabContentSaver;
    /// <summary>
    /// Maps an editor window handle to the start time of the last query logged from that window.
    /// </summary>
    private Dictionary<IntPtr, DateTime> lastExecutionTimes;
    private CommandEvents executeEvents;
    private ActionLogEntry lastEntry;
    /// <summary>
    /// Pairs each executed entry with its error text; it is a concurrent queue because the UI
    /// thread adds to it while background workers drain it.
    /// </summary>
    private ConcurrentQueue<KeyValuePair<ActionLogEntry, string>> executed = new ConcurrentQueue<KeyValuePair<ActionLogEntry, string>>();

    public QueryHistoryLogger()
    {
        this.actionLogWriter = new ActionLogWriter();
        this.actionLogFlusher = new ActionLogFlusher();
        this.historyWindowHost = new HistoryWindowHost( this.Host );
        this.tabContentSaver = new TabContentSaver();
        this.lastExecutionTimes = new Dictionary<IntPtr, DateTime>();
        Command execute = this.Host.DTE.Commands.Item( "Query.Execute" );
        this.executeEvents = this.Host.DTE.Events.get_CommandEvents( execute.Guid, execute.ID );
        // Clearing lastEntry first means that any early return in LogCurrentQuery (no document,
        // logging off, too large, excluded) leaves it null, so AfterExecute queues nothing for
        // that run.
        this.executeEvents.BeforeExecute += ( string guid, int id, object customIn, object customOut, ref bool cancelDefault ) =>
        {
            this.lastEntry = null;
            OnBeforeExecute( guid, id, ref customIn, ref customOut, ref cancelDefault );
        };
        this.executeEvents.AfterExecute += ( guid, id, customIn, customOut ) =>
        {
            if ( this.lastEntry == null )
                return;
            // The error is read from whatever window is active when the command finishes.
            this.executed.Enqueue( new KeyValuePair<ActionLogEntry, string>( this.lastEntry, this.Host.Ide.GetExecutionError( this.Host.DTE.ActiveWindow ) ) );
            // A new worker is started for each execution, and each one drains the whole queue, so
            // a worker may find it already empty.
            var completion = new BackgroundWorker();
            completion.DoWork += OnDoWork;
            completion.RunWorkerAsync();
        };
        if ( ActionLoggerSettings.Default().TabContentSaveEnabled )
            this.tabContentSaver.Start();
    }

    /// <summary>
    /// Completes the entries of the queries that ran with the time they ended and their errors.
    /// </summary>
    private void CompleteExecutedEntries()
    {
        while ( this.executed.TryDequeue( out KeyValuePair<ActionLogEntry, string> entry ) )
        {
            // The end time is taken when the entry is dequeued on the worker, not when
            // AfterExecute fired.
            entry.Key.ExecutedTime = DateTime.Now;
            // A null error becomes an empty string.
            entry.Key.ErrorDescription = entry.Value ?? "";
        }
    }

    static QueryHistoryLogger()
    {
        // Records this assembly's version in the settings context, under the class's full name.
        ActionLoggerSettings.Default().Context[typeof( QueryHistoryLogger ).FullName] = typeof( QueryHistoryLogger ).Assembly.GetName().Version.ToString();
    }

    public static string EscapeBrackets( string text )
    {
        // Walks backwards so that inserting text never shifts characters not yet visited; for
        // example "a<b" becomes "a{{{<}}}b". A null text throws on Length.
        for ( int index = text.Length - 1; index >= 0; --index )
        {
            char ch = text[index];
            if ( ch == '\n' || ch == '\r' || ch == '>' || ch == '<' )
            {
                text = text.Insert( index + 1, "}}}" );
                text = text.Insert( index, "{{{" );
            }
            if ( ch == '\'' )
                text = text.Remove( index, 1 ).Insert( index, "&apos;" );
        }
        return text;
    }

    public override void Shutdown()
    {
        this.actionLogWriter.StopAndFlush();
        this.actionLogFlusher.Halt();
        this.tabContentSaver.Start();
        this.historyWindowHost.SaveStartupVisibility();
        ActionLoggerSettings.Default().Save();
    }

    private void OnDoWork( object sender, DoWorkEventArgs e )
    {
        this.CompleteExecutedEntries();
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return ActionLoggerSettings.Default();
        }
    }

    private bool ShowSettingsDialog()
    {
        using ( SettingsDialog dialog = new SettingsDialog( this.Settings ) )
            dialog.ShowDialog();
        return true;
    }

    private bool ShowHistoryViewer()
    {
        HistoryViewerForm viewer = new HistoryViewerForm( this.Host, new Action<string>( this.tabContentSaver.SaveActiveTabText ) );
        viewer.Show( this.Host.MainWindow );
        return true;
    }

    private bool ShowKeyCloseForm()
    {
        KeyCloseForm form = new KeyCloseForm( this.Host, new Action<string>( this.tabContentSaver.SaveActiveTabText ) );
        form.Show( this.Host.MainWindow );
        return true;
    }

    private bool ShowHistoryWindow()
    {
        this.historyWindowHost.SetVisible( true );
        return true;
    }

    private bool SendByMail()
    {
        // The mail warning is shown only when SaveOpenTabs returns true.
        if ( this.tabContentSaver.SaveOpenTabs() )
            MessageBox.Show( "You don't have Mail available to send from", "SSMS Tools Pack", MessageBoxButtons.OK, MessageBoxIcon.Hand );
        return true;
    }

    private void OnBeforeExecute( string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault )
    {
        this.LogCurrentQuery();
    }

    private void LogCurrentQuery()
    {
        Window activeWindow = this.Host.DTE.ActiveWindow;
        // Only document windows are logged; tool windows are skipped.
        if ( activeWindow.Type != vsWindowType.vsWindowTypeDocument )
            return;
        // Nothing is captured when file, database and current-window history are all disabled.
        if ( !ActionLoggerSettings.Default().FileSaveEnabled && !ActionLoggerSettings.Default().DbSaveEnabled && !ActionLoggerSettings.Default().CurrentWindowHistoryEnabled )
            return;

        TextDocument textDocument = this.Host.GetTextDocument( activeWindow );
        if ( textDocument == null )
            return;

        string caption = activeWindow.Caption;
        bool checkExclusion = false;
        EditPoint startPoint;
        EditPoint endPoint;
        // With no selection the whole document is logged; exclusions are checked only for selected
        // text.
        if ( textDocument.Selection.IsEmpty )
        {
            startPoint = textDocument.StartPoint.CreateEditPoint();
            endPoint = textDocument.EndPoint.CreateEditPoint();
        }
        else
        {
            if ( ActionLoggerSettings.Default().EnableExclusions )
                checkExclusion = true;
            startPoint = textDocument.Selection.TopPoint.CreateEditPoint();
            endPoint = textDocument.Selection.BottomPoint.CreateEditPoint();
        }

        // Treats each character as two bytes and compares against MaxLOC megabytes; with MaxLOC 1
        // the limit is 1,048,576 bytes, so more than 524,288 characters is skipped. The decimal
        // factor keeps the product from overflowing int.
        if ( ( endPoint.AbsoluteCharOffset - startPoint.AbsoluteCharOffset ) * 2 > ActionLoggerSettings.Default().MaxLOC * 1024m * 1024m )
            return;

        // Uses the selected text if there is any, otherwise the lines from the start line through
        // the end line.
        string queryText = !( textDocument.Selection.Text == string.Empty ) ? textDocument.Selection.Text : startPoint.GetLines( startPoint.Line, endPoint.Line + 1 );
        if ( queryText == string.Empty )
            return;

        UIConnectionInfo currentConnectionInfo = this.Host.Ide.CurrentConnection;
        string cnxServer = "";
        UIConnectionGroupInfo connectionGroup = this.Host.Ide.CurrentConnectionGroup;
        if ( currentConnectionInfo != null )
        {
            // Builds "server/database", with an empty database name when none is found.
            cnxServer = currentConnectionInfo.ServerName + "/" + ( UIConnectionInfoUtil.GetDatabaseName( currentConnectionInfo ) ?? "" );
        }
        else if ( connectionGroup != null && connectionGroup.Count > 0 )
        {
            // With no single connection, falls back to the group name and the database of the
            // group's first connection.
            cnxServer = connectionGroup.Name + "/" + ( UIConnectionInfoUtil.GetDatabaseName( connectionGroup.First<UIConnectionInfo>() ) ?? "" );
        }

        ActionLogEntry entry = new ActionLogEntry()
        {
            Caption = caption.Replace( "\r\n-- =============================================", "" ).Replace( "\r\n-- Description:\t", "" ).Replace( "\r\n-- \r\n", "" ).Replace( "\r\n-- =============================================\r\n", "" ),
            ActionQuery = queryText,
            ActionLoggerIdentity = WindowsIdentity.GetCurrent().Name,
            ServerName = Environment.MachineName + "\\" + cnxServer,
            TabColor = WindowColorHelper.GetControlColor( this.Host.Helper.ActiveControl )
        };
        entry.ExecutingTime = DateTime.Now;
        // The history window receives the entry before the exclusion check, so excluded selections
        // still appear there but are not written or flushed.
        if ( ActionLoggerSettings.Default().CurrentWindowHistoryEnabled )
        {
            entry.WindowHandle = activeWindow.HWnd;
            this.historyWindowHost.AppendEntry( entry );
        }

        if ( checkExclusion )
        {
            // TrimStart with an empty array strips leading whitespace; then a case-insensitive
            // prefix is compared, so with identifier "--nolog" the query "  --NOLOG select 1" is
            // excluded.
            string prefix = queryText.TrimStart( new char[0] );
            prefix = prefix.Substring( 0, Math.Min( ActionLoggerSettings.Default().ExclusionIdentifier.Length, prefix.Length ) ).ToLower();
            if ( prefix == ActionLoggerSettings.Default().ExclusionIdentifier.ToLower() )
                return;
        }

        this.lastExecutionTimes[activeWindow.HWnd] = entry.ExecutingTime;
        // Setting lastEntry is what lets AfterExecute complete this entry.
        this.lastEntry = entry;
        // The same entry object goes to both the writer and the flusher, so the completion step
        // later updates what each of them holds.
        this.actionLogWriter.EnqueueEntry( entry );
        this.actionLogFlusher.Enqueue( entry );
    }
}
