using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class HistoryWindowHost
{
    private object this_window_instance;

    private bool show_window_on_first_text_view;

    private Window2 history_tool_window;

    /// <summary>
    /// Makes the history window, a tool window that holds a HistoryPane, and follows the query
    /// windows' editors; the window shows at the first editor when it was visible at the last
    /// shutdown.
    /// </summary>
    public HistoryWindowHost(Host host)
    {
        object pane = null;
        history_tool_window = (Window2)((Windows2)host.DTE.Windows).CreateToolWindow2(null, typeof(HistoryPane).Assembly.Location,
            typeof(HistoryPane).FullName, "Query History", "{5C6E8F9A-3B2D-4E1F-8A7C-9D0B1E2F3A4C}", ref pane);
        this_window_instance = pane;
        show_window_on_first_text_view = ActionLoggerSettings.Default().CurrentWindowHistoryStartUpVisibility;
        host.Shell.TextViewCreated += textView => HandleTextViewInit(textView);
        host.Shell.TextViewClosed += textView => HandleOnClose(textView);
    }

    private HistoryPane FindHistoryPane()
    {
        return this_window_instance as HistoryPane;
    }

    public bool IsVisible()
    {
        bool is_visible;

        // Reading Visible can throw; any failure is reported as not visible.
        try
        {
            is_visible = history_tool_window.Visible;
        }
        catch
        {
            is_visible = false;
        }

        return is_visible;
    }

    public void SetVisible(bool is_visible)
    {
        history_tool_window.Visible = is_visible;
    }

    public void AppendEntry(ActionLogEntry item)
    {
        FindHistoryPane().AddEntry(item);
    }

    /// <summary>
    /// Stored so the window's visibility can be restored at the next startup.
    /// </summary>
    public void SaveStartupVisibility()
    {
        ActionLoggerSettings.Default().CurrentWindowHistoryStartUpVisibility = IsVisible();
    }

    private bool HandleTextViewInit(IVsTextView pView)
    {
        FindHistoryPane().AttachTextView(pView);

        // Shows the window once, on the first text view, then clears the flag.
        if (show_window_on_first_text_view)
        {
            SetVisible(true);

            show_window_on_first_text_view = false;
        }

        return true;
    }

    private bool HandleOnClose(IVsTextView pView)
    {
        // Returns false when the pane is absent, instead of failing on a null pane.
        if (FindHistoryPane() is null) { return false; }

        FindHistoryPane().DetachTextView(pView);

        return true;
    }
}
