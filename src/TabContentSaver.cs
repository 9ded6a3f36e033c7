using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Window = EnvDTE.Window;

// <summary>
// Contains functionality to support the SQLHistory feature.
// </summary>
internal sealed partial class TabContentSaver
{
    private object lockObject;
    private System.Timers.Timer timer;

    /// <summary>
    /// Saves the open query tabs on the settings' interval.
    /// </summary>
    public TabContentSaver()
    {
        lockObject = new object();
        timer = new System.Timers.Timer { AutoReset = true, Interval = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Default().TabContentSaveInterval * IntConstants.fm(229) };
        timer.Elapsed += OnTimerElapsed;
    }

    /// <summary>
    /// The folder of the day's saved tabs, beside the history files.
    /// </summary>
    private static string TabFolder() =>
        Directory.CreateDirectory(Path.Combine(SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Default().FileSaveMainPath, DateTime.Today.ToString("yyyyMMdd"), "Tabs")).FullName;

    /// <summary>
    /// Saves the text of each open query tab whose text changed since it was saved, and starts the
    /// timer for the next save; true when the tabs were saved.
    /// </summary>
    internal bool SaveOpenTabs()
    {
        lock (lockObject)
        {
            foreach (DocumentEntry entry in GetOpenSqlDocuments())
            {
                string file = Path.Combine(TabFolder(), entry.Name);
                if (!File.Exists(file) || ComputeFileHash(file) != ComputeContentHash(entry.Content))
                    File.WriteAllText(file, entry.Content);
            }
        }
        timer.Enabled = true;
        return true;
    }

    /// <summary>
    /// A query tab's document, or null for one without text.
    /// </summary>
    private DocumentEntry ReadEntry(TextDocument document)
    {
        string content = document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
        if (content == "")
            return null;
        return new DocumentEntry
        {
            FullName = document.Parent.FullName,
            Name = document.Parent.Name,
            Content = content,
            Language = document.Language,
            Connection = Host.Current.Shell.GetConnection(document.Parent.ActiveWindow),
        };
    }

    /// <summary>
    /// Saves the active query tab's text under a name.
    /// </summary>
    internal void SaveActiveTabText(string id)
    {
        DocumentEntry entry = ActiveDocument();
        if (entry != null)
            File.WriteAllText(Path.Combine(TabFolder(), id + ".sql"), entry.Content);
    }

    /// <summary>
    /// Saves the server and database of the active query tab under a name, beside its text.
    /// </summary>
    internal void SaveActiveTabConnection(string id)
    {
        DocumentEntry entry = ActiveDocument();
        if (entry?.Connection != null)
            File.WriteAllText(Path.Combine(TabFolder(), id + ".connection"), entry.Connection.ServerName + Environment.NewLine + entry.Connection.DatabaseName);
    }

    private DocumentEntry ActiveDocument()
    {
        TextDocument document = Host.Current.GetTextDocument(Host.Current.DTE.ActiveWindow);
        return document == null ? null : ReadEntry(document);
    }

    /// <summary>
    /// Callback for timer event.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        ApplySettingsAndSave();
    }

    /// <summary>
    /// Applies the configured save interval and saves when saving is enabled.
    /// </summary>
    private void ApplySettingsAndSave()
    {
        // When saving is disabled this returns before touching the timer, so neither the interval
        // nor the content is updated until the setting is turned back on.
        if (!SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Default().TabContentSaveEnabled)
        {
            return;
        }

        // The interval setting is multiplied by a constant to get the timer's value in
        // milliseconds; it is reassigned only when it differs, so a setting change takes effect on
        // the next elapsed tick.
        int interval = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Default().TabContentSaveInterval * IntConstants.fm(229);
        if (timer.Interval != interval)
        {
            timer.Interval = interval;
        }

        SaveOpenTabs();
    }

    /// <summary>
    /// Returns list of opened and saved Sql windows.
    /// </summary>
    /// <returns>list</returns>
    private List<DocumentEntry> GetOpenSqlDocuments() => Host.Current.DTE.Windows.OfType<Window>().Where(window => window != null).Select(window => Host.Current.GetTextDocument(window)).Where(document => document != null && document.Language.ToUpper().StartsWith(StringLookup.fi(53303))).Select(ReadEntry).Where(entry => entry != null).ToList();

    /// <summary>
    /// Returns calculated hash of string
    /// </summary>
    /// <param name="content">Selection content</param>
    /// <returns>hash code</returns>
    private int ComputeContentHash(string content)
    {
        // Lines are hashed one by one and folded into block hashes, so the whole text is never
        // concatenated; the result is a change detector only, and equal hashes do not prove equal
        // content.
        StringBuilder result = new StringBuilder();
        StringBuilder block = new StringBuilder();
        using (StringReader reader = new StringReader(content))
        {
            int lineCount = 0;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                block.Append(line.GetHashCode());
                lineCount = lineCount + 1;
                // Every fixed number of lines the collected line hashes are collapsed into one
                // block hash, keeping the buffer small for long documents.
                if (lineCount % IntConstants.fm(66) == 0)
                {
                    result.Append(block.ToString().GetHashCode());
                    block.Length = 0;
                }
            }

            // The trailing partial block is always appended, even when empty, so an empty string
            // still yields a hash and content whose line count divides evenly gets one extra
            // empty-block hash.
            result.Append(block.ToString().GetHashCode());
            block.Length = 0;
        }

        return result.ToString().GetHashCode();
    }

    /// <summary>
    /// Returns calculated hash of file
    /// </summary>
    /// <param name="fileName">File name</param>
    /// <returns>hash code</returns>
    private int ComputeFileHash(string fileName)
    {
        StringBuilder result = new StringBuilder();
        StringBuilder block = new StringBuilder();
        // The file is opened read-only with shared read access so it can be hashed while the
        // editor still holds it open; a missing or locked file throws here.
        using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (StreamReader reader = new StreamReader(stream))
        {
            int lineCount = 0;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Uses the same line and block scheme as ComputeContentHash, so a saved file and
                // identical tab text produce the same hash within one process, since string hash
                // codes are not stable across runs.
                block.Append(line.GetHashCode());
                lineCount = lineCount + 1;
                if (lineCount % IntConstants.fm(66) == 0)
                {
                    result.Append(block.ToString().GetHashCode());
                    block.Length = 0;
                }
            }

            result.Append(block.ToString().GetHashCode());
            block.Length = 0;
        }

        return result.ToString().GetHashCode();
    }

    /// <summary>
    /// Saves current file content.
    /// </summary>
    /// <param name="id">History entry id</param>
    public void SaveTabContent(string id)
    {
        // Both steps run in this order for the same history entry id.
        SaveActiveTabText(id);
        SaveActiveTabConnection(id);
    }

    /// <summary>
    /// Initializes.
    /// </summary>
    public void Start()
    {
        // The timer is disabled before the first save so that a tick cannot run concurrently with
        // this initial call.
        timer.Enabled = false;
        ApplySettingsAndSave();
    }

    /// <summary>
    /// Holds connection details of a query window.
    /// </summary>
    internal class ConnectionContext
    {
        /// <summary>
        /// Server name.
        /// </summary>
        private string serverName;

        /// <summary>
        /// Connection info for active connection.
        /// </summary>
        private UIConnectionInfo connectionInfo;

        /// <summary>
        /// Display name.
        /// </summary>
        private string displayName;

        /// <summary>
        /// Enabled flag.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionContext"/> class.
        /// </summary>
        public ConnectionContext()
        {
            // Names start as empty strings rather than null, so callers reading them before they
            // are set get an empty value.
            SetServerName("");
            SetDisplayName("");
        }

        /// <summary>
        /// Gets the server name.
        /// </summary>
        public string GetServerName() => serverName;

        /// <summary>
        /// Sets the server name.
        /// </summary>
        /// <param name="value">value</param>
        public void SetServerName(string value) => serverName = value;

        /// <summary>
        /// Gets the connection info.
        /// </summary>
        public UIConnectionInfo GetConnectionInfo() => connectionInfo;

        /// <summary>
        /// Sets the connection info.
        /// </summary>
        /// <param name="value">value</param>
        public void SetConnectionInfo(UIConnectionInfo value) => connectionInfo = value;

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string GetDisplayName() => displayName;

        /// <summary>
        /// Sets the display name.
        /// </summary>
        /// <param name="value">value</param>
        public void SetDisplayName(string value) => displayName = value;

        /// <summary>
        /// Gets the enabled flag.
        /// </summary>
        public bool GetIsEnabled() => isEnabled;

        /// <summary>
        /// Sets the enabled flag.
        /// </summary>
        /// <param name="value">value</param>
        public void SetIsEnabled(bool value) => isEnabled = value;
    }

    /// <summary>
    /// Class holding data to be saved.
    /// </summary>
    private class DocumentEntry
    {
        /// <summary>
        /// Full name of the document.
        /// </summary>
        public string FullName;

        /// <summary>
        /// File name.
        /// </summary>
        public string Name;

        /// <summary>
        /// Path name.
        /// </summary>
        public string Path;

        /// <summary>
        /// Document content.
        /// </summary>
        public string Content;

        /// <summary>
        /// Document language.
        /// </summary>
        public string Language;

        /// <summary>
        /// Flag denoting whether the document is saved.
        /// </summary>
        public bool IsSaved;

        /// <summary>
        /// Connection info for active connection.
        /// </summary>
        public UIConnectionInfo Connection;
    }
}
