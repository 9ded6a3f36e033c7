/*
 * Buffers action log entries in a queue and writes each one as an XML Record element appended to a
 * file named after the entry's identity, inside a folder for the current day. A timer drains the
 * queue on a fixed interval, set in seconds in the settings. With an interval of zero, entries are
 * written as they are enqueued. When file saving is off, the timer stops and the queue is drained.
 * All queue access goes through m_lock, which is reentrant, so the nested locks in the flush paths
 * don't block the thread that already holds them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Xml;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class ActionLogWriter
{
    private object m_lock;
    private Timer m_timer;
    private Queue<ActionLogEntry> m_queue;

    public ActionLogWriter()
    {
        m_lock = new object();
        m_queue = new Queue<ActionLogEntry>();
        m_timer = new Timer();
        m_timer.AutoReset = true;
        m_timer.Elapsed += OnTimerElapsed;

        if (ActionLoggerSettings.Default().FileSaveEnabled && ActionLoggerSettings.Default().FileSaveInterval > 0)
        {
            // The setting is in seconds and the timer takes milliseconds, so 30 becomes 30000.
            m_timer.Interval = ActionLoggerSettings.Default().FileSaveInterval * 1000;
            m_timer.Start();
        }
    }

    public void EnqueueEntry(ActionLogEntry entry)
    {
        if (!ActionLoggerSettings.Default().FileSaveEnabled)
        {
            m_timer.Enabled = false;

            lock (m_lock)
            {
                FlushQueue();
            }

            return;
        }

        lock (m_lock)
        {
            m_queue.Enqueue(entry);
        }

        if (ActionLoggerSettings.Default().FileSaveInterval > 0)
        {
            // Settings are read again on each enqueue, so a changed interval takes effect with the
            // next entry.
            if (m_timer.Interval != ActionLoggerSettings.Default().FileSaveInterval * 1000)
                m_timer.Interval = ActionLoggerSettings.Default().FileSaveInterval * 1000;

            m_timer.Enabled = true;
        }
        else
        {
            // An interval of zero means no batching: the entry just queued is written at once and
            // the timer stays off.
            FlushQueue();
            m_timer.Enabled = false;
        }
    }

    /// <summary>
    /// Stops the timer first, so no tick can start after the final drain.
    /// </summary>
    public void StopAndFlush()
    {
        m_timer.Enabled = false;
        FlushQueue();
    }

    private void OnTimerElapsed(object sender, ElapsedEventArgs e)
    {
        lock (m_lock)
        {
            FlushQueue();
        }
    }

    private void FlushQueue()
    {
        // Every flush drains the queue under the lock, whichever thread runs it.
        lock (m_lock)
        {
            while (m_queue.Count > 0)
            {
                // Peek before saving and dequeue only afterwards: if SaveAction throws, the entry
                // stays at the head of the queue and the next flush retries it.
                var entry = m_queue.Peek();
                SaveAction(entry);
                m_queue.Dequeue();
            }
        }
    }

    private void SaveAction(ActionLogEntry entry)
    {
        string filePath = "";

        try
        {
            var mainPath = ActionLoggerSettings.Default().FileSaveMainPath;

            // The folder name is the eight-digit year, month and day; CreateDirectory returns the
            // existing folder if it is already there.
            var dayFolder = Directory.CreateDirectory(Path.Combine(mainPath, DateTime.Today.ToString(@"yyyyMMdd")));

            filePath = Path.Combine(dayFolder.FullName, $@"{entry.ActionLoggerIdentity}.xml");

            lock (m_lock)
            {
                try
                {
                    SaveActionToFile(filePath, entry);
                }
                catch
                {
                    // If writing to the identity file fails, the record goes to a second file
                    // whose name carries a millisecond timestamp; if that also fails, the outer
                    // catch handles it.
                    filePath = Path.Combine(dayFolder.FullName, $@"{entry.ActionLoggerIdentity}_{DateTime.Now:yyyyMMddHHmmssfff}.xml");

                    SaveActionToFile(filePath, entry);
                }
            }
        }
        catch (Exception ex)
        {
            // Adds context to the exception's Data and rethrows it with its stack intact.
            ex.Data.Add("FilePath", filePath);
            ex.Data.Add("FilePathOverride", entry.IsExecuting);
            ex.Data.Add("ActionID", entry.ErrorDescription);
            ex.Data.Add("ActionLength", entry.ActionQuery.Length);
            throw;
        }
    }

    private void SaveActionToFile(string filePath, ActionLogEntry entry)
    {
        string executingTime;
        string executedTime;

        // An executing entry that has no executed time yet is skipped and writes nothing.
        if (entry.IsExecuting && entry.ExecutedTime == DateTime.MinValue) return;

        XmlWriterSettings settings = new XmlWriterSettings();
        // Without a declaration, each appended record is a bare fragment, so the file is a run of
        // Record elements rather than one rooted document.
        settings.CheckCharacters = false;
        settings.OmitXmlDeclaration = true;
        using (StreamWriter streamWriter = new StreamWriter(filePath, true))
        using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
        {
            writer.WriteStartElement("Record");

            if (!entry.IsExecuting)
            {
                writer.WriteStartElement("ServerName");
                writer.WriteCData(entry.ServerName);
                writer.WriteEndElement();

                writer.WriteStartElement("DatabaseName");
                writer.WriteCData(entry.DatabaseName);
                writer.WriteEndElement();

                writer.WriteStartElement("ErrorDescription");
                writer.WriteCData(entry.ErrorDescription);
                writer.WriteEndElement();

                // The seven fractional digits keep the full tick precision of the DateTime.
                executingTime = entry.ExecutingTime.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
                writer.WriteStartElement("Executing");
                writer.WriteCData(executingTime);
                writer.WriteEndElement();

                writer.WriteStartElement("QueryText");
                writer.WriteCData(entry.ActionQuery);
                writer.WriteEndElement();
            }
            else
            {
                // The attribute must be written before any child element of Record.
                writer.WriteAttributeString("IsExecuting", "True");

                executingTime = entry.ExecutingTime.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
                writer.WriteStartElement("Executing");
                writer.WriteCData(executingTime);
                writer.WriteEndElement();

                executedTime = entry.ExecutedTime.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
                writer.WriteStartElement("Executed");
                writer.WriteCData(executedTime);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }
}
