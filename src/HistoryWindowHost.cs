using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class HistoryWindowHost
{
    private object this_window_instance;

    private bool show_window_on_first_text_view;

    private Window2 history_tool_window;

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
        ActionLoggerSettings.GetActionLoggerSettings().CurrentWindowHistoryStartUpVisibility = IsVisible();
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
