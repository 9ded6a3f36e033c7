/*
 * Hosts the query history pane in a tool window and keeps the pane attached to each editor text
 * view as editors open and close. The constructor creates the window and subscribes to shell
 * events that route new and closed views to the pane. Startup visibility is saved from the
 * window's current state and used once, when the first view is created.
 */
using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class HistoryWindowHost
{
    /// <summary>
    /// Holds the object CreateToolWindow2 returns through its ref argument; FindHistoryPane casts
    /// it with as, giving null if it is not a HistoryPane.
    /// </summary>
    private object historyPane;

    /// <summary>
    /// Cleared after the first show, so later editors leave the window's visibility alone.
    /// </summary>
    private bool showOnFirstTextView;

    private Window2 toolWindow;

    /// <summary>
    /// Makes the history window, a tool window that holds a HistoryPane, and follows the query
    /// windows' editors; the window shows at the first editor when it was visible at the last
    /// shutdown.
    /// </summary>
    public HistoryWindowHost(Host host)
    {
        object pane = null;
        toolWindow = (Window2)((Windows2)host.DTE.Windows).CreateToolWindow2(null, typeof(HistoryPane).Assembly.Location,
            typeof(HistoryPane).FullName, "Query History", "{5C6E8F9A-3B2D-4E1F-8A7C-9D0B1E2F3A4C}", ref pane);
        historyPane = pane;
        showOnFirstTextView = ActionLoggerSettings.Default().CurrentWindowHistoryStartUpVisibility;
        host.Shell.TextViewCreated += textView => HandleTextViewInit(textView);
        host.Shell.TextViewClosed += textView => HandleOnClose(textView);
    }

    private HistoryPane FindHistoryPane()
    {
        return historyPane as HistoryPane;
    }

    public bool IsVisible()
    {
        // Any exception from reading Visible counts as not visible, which SaveStartupVisibility
        // then stores.
        try
        {
            return toolWindow.Visible;
        }
        catch
        {
            return false;
        }
    }

    public void SetVisible(bool visible)
    {
        toolWindow.Visible = visible;
    }

    public void AppendEntry(ActionLogEntry item)
    {
        FindHistoryPane().AddEntry(item);
    }

    public void SaveStartupVisibility()
    {
        ActionLoggerSettings.Default().CurrentWindowHistoryStartUpVisibility = IsVisible();
    }

    private bool HandleTextViewInit(IVsTextView pView)
    {
        FindHistoryPane().AttachTextView(pView);

        if (showOnFirstTextView)
        {
            SetVisible(true);

            showOnFirstTextView = false;
        }

        return true;
    }

    private bool HandleOnClose(IVsTextView pView)
    {
        // With no pane, the view is not detached and false is returned.
        if (FindHistoryPane() is null) { return false; }

        FindHistoryPane().DetachTextView(pView);

        return true;
    }
}
