using System.Collections.Generic;
using System.Timers;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class ActionLogFlusher
{
    private Timer History_QueryTextSaveTimer;

    private Queue<ActionLogEntry> window_history_files_save_path_pair_queue;

    private object queue_lock;

    public ActionLogFlusher()
    {
        queue_lock = new object();

        // The queue is created with an initial capacity; it still grows past it.
        window_history_files_save_path_pair_queue = new Queue<ActionLogEntry>(IntConstants.fm(66));

        History_QueryTextSaveTimer = new Timer();

        History_QueryTextSaveTimer.AutoReset = true;

        History_QueryTextSaveTimer.Elapsed += OnTimedEvent;

        if (ActionLoggerSettings.GetActionLoggerSettings().DbSaveEnabled)
        {
            // The configured interval is scaled by a constant before use as the timer interval in
            // milliseconds.
            History_QueryTextSaveTimer.Interval = ActionLoggerSettings.GetActionLoggerSettings().DbSaveInterval * IntConstants.fm(229);

            History_QueryTextSaveTimer.Start();
        }
    }

    public void Enqueue(ActionLogEntry info)
    {
        if (ActionLoggerSettings.GetActionLoggerSettings().DbSaveEnabled)
        {
            window_history_files_save_path_pair_queue.Enqueue(info);

            // The interval is compared first so an unchanged setting does not reassign it, and a
            // changed setting takes effect on the next enqueue.
            if (History_QueryTextSaveTimer.Interval != ActionLoggerSettings.GetActionLoggerSettings().DbSaveInterval * IntConstants.fm(229))
            {
                History_QueryTextSaveTimer.Interval = ActionLoggerSettings.GetActionLoggerSettings().DbSaveInterval * IntConstants.fm(229);
            }

            History_QueryTextSaveTimer.Enabled = true;
        }
        else
        {
            // With database saving off, the timer stops and anything already queued is flushed at
            // once.
            History_QueryTextSaveTimer.Enabled = false;

            FlushQueue();
        }
    }

    /// <summary>
    /// Stops the timer first so no timed flush runs alongside the final flush.
    /// </summary>
    public void Halt()
    {
        History_QueryTextSaveTimer.Enabled = false;

        if (ActionLoggerSettings.GetActionLoggerSettings().DbSaveEnabled)
        {
            FlushQueue();
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread; the setting is rechecked because it may have changed since the
    /// timer started.
    /// </summary>
    private void OnTimedEvent(object unused_source, ElapsedEventArgs unused_e)
    {
        if (ActionLoggerSettings.GetActionLoggerSettings().DbSaveEnabled)
        {
            FlushQueue();
        }
    }
}
