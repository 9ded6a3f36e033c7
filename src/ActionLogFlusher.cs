/*
 * Buffers action log entries in memory and writes them in batches to a SQL Server history table,
 * driven by a repeating timer while database saving is enabled. Enqueue, the timer's Elapsed
 * handler and Halt all lead to FlushQueue. Every access to the queue happens under queueLock,
 * because System.Timers.Timer raises Elapsed on a pool thread. The timer interval follows the
 * DbSaveInterval setting and is re-read on each enqueue.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Timers;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class ActionLogFlusher
{
    private Timer saveTimer;

    private Queue<ActionLogEntry> pendingEntries;

    /// <summary>
    /// Guards pendingEntries between caller threads and the timer's pool thread; FlushQueue holds
    /// it for the whole database write.
    /// </summary>
    private object queueLock;

    public ActionLogFlusher()
    {
        queueLock = new object();

        pendingEntries = new Queue<ActionLogEntry>(IntConstants.fm(66));

        saveTimer = new Timer();

        saveTimer.AutoReset = true;

        saveTimer.Elapsed += OnTimedEvent;

        if (ActionLoggerSettings.Default().DbSaveEnabled)
        {
            saveTimer.Interval = ActionLoggerSettings.Default().DbSaveInterval * IntConstants.fm(229);

            saveTimer.Start();
        }
    }

    public void Enqueue(ActionLogEntry entry)
    {
        if (ActionLoggerSettings.Default().DbSaveEnabled)
        {
            lock (queueLock)
            {
                pendingEntries.Enqueue(entry);
            }

            // Comparing first avoids resetting the interval on every call, while a changed
            // DbSaveInterval still takes effect on the next enqueue.
            if (saveTimer.Interval != ActionLoggerSettings.Default().DbSaveInterval * IntConstants.fm(229))
            {
                saveTimer.Interval = ActionLoggerSettings.Default().DbSaveInterval * IntConstants.fm(229);
            }

            saveTimer.Enabled = true;
        }
        else
        {
            // With saving off, the entry is not queued; entries left from when saving was on are
            // written now and the timer stops.
            saveTimer.Enabled = false;

            FlushQueue();
        }
    }

    public void Halt()
    {
        // Disabling the timer first keeps a later Elapsed from starting another flush after this
        // final one.
        saveTimer.Enabled = false;

        if (ActionLoggerSettings.Default().DbSaveEnabled)
        {
            FlushQueue();
        }
    }

    private void OnTimedEvent(object sender, ElapsedEventArgs e)
    {
        if (ActionLoggerSettings.Default().DbSaveEnabled)
        {
            FlushQueue();
        }
    }

    /// <summary>
    /// Writes the queued entries to the history table of the history database, which
    /// QueryHistory.sql makes when it is not there.
    /// </summary>
    private void FlushQueue()
    {
        lock (queueLock)
        {
            // An empty queue returns before any connection is opened.
            if (pendingEntries.Count == 0)
                return;
            var database = new UIConnectionInfo
            {
                ServerName = ActionLoggerSettings.Default().DbSaveServer,
                DatabaseName = ActionLoggerSettings.Default().DbSaveDatabase,
                UserName = ActionLoggerSettings.Default().DbSaveUser,
                Password = ActionLoggerSettings.Default().DbSavePassword,
            };
            using (DbConnection connection = UIConnectionInfoUtil.GetConnection(database))
            using (DbCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "select count(*) from information_schema.tables where table_name = @table";
                command.AddParameter("@table", "QueryHistory");
                // When information_schema reports no QueryHistory table, the embedded script runs
                // on this connection before any insert.
                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    using (var schema = new StreamReader(typeof(ActionLogFlusher).Assembly.GetManifestResourceStream("SSMSToolsPackFeatures.SqlHistory.QueryHistory.sql")))
                        command.CommandText = schema.ReadToEnd();
                    command.ExecuteNonQuery();
                }
                command.CommandText = "insert into \"QueryHistory\" (\"ExecutingTime\", \"ExecutedTime\", \"UserName\", \"ServerName\", \"DatabaseName\", \"QueryText\", \"ErrorDescription\")"
                    + " values (@executing, @executed, @user, @server, @database, @query, @error)";
                // Each entry is read with Peek and removed only after its insert succeeds, so if
                // ExecuteNonQuery throws, that entry and those behind it stay queued for the next
                // flush.
                while (pendingEntries.Count > 0)
                {
                    ActionLogEntry entry = pendingEntries.Peek();
                    // Clearing drops the previous row's parameters and the existence check's
                    // @table, so only this row's seven values are bound.
                    command.Parameters.Clear();
                    // Times go as text with seven fractional-second digits, the full tick
                    // precision of DateTime.
                    command.AddParameter("@executing", entry.ExecutingTime.ToString("yyyy-MM-dd HH:mm:ss.fffffff"));
                    command.AddParameter("@executed", entry.ExecutedTime.ToString("yyyy-MM-dd HH:mm:ss.fffffff"));
                    command.AddParameter("@user", entry.ActionLoggerIdentity);
                    command.AddParameter("@server", entry.ServerName);
                    command.AddParameter("@database", entry.DatabaseName);
                    command.AddParameter("@query", entry.ActionQuery);
                    command.AddParameter("@error", entry.ErrorDescription);
                    command.ExecuteNonQuery();
                    pendingEntries.Dequeue();
                }
            }
        }
    }
}
