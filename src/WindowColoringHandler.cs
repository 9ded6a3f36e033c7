/*
 * Keeps a colour strip on each query window according to per-server rules held in the settings,
 * and draws the window's tab border in the strip's colour. The constructor hooks text view
 * creation, database list refreshes and the Query.Execute command, then starts a background worker
 * that reads the settings and builds the strips. RefreshStripsListAndUpdate rebuilds _sortedStrips
 * from parallel string lists in the settings and calls UpdateAllWindows. UpdateAllWindows adds,
 * updates or hides the LabelBarControl in each document window and schedules SetBorder on the UI
 * thread. Starting and finishing a query toggle the strip's executing flag, which SetBorder turns
 * into an animated gradient border.
 */
using System.Linq;
using WindowColoringSettings = SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class WindowColoringHandler : Quadruple
{
    /// <summary>
    /// Strips keyed by upper-cased server name, with a counter folded into the name when it
    /// repeats. RefreshStripsListAndUpdate clears and refills this list, and UpdateAllWindows and
    /// GetStrips read it.
    /// </summary>
    private System.Collections.Generic.SortedList<string, DisplayOptions> _sortedStrips;
    /// <summary>
    /// Snapshot of ShowExecAnimationOnTab taken once in InitializeWindowColoring. SetBorder checks
    /// this snapshot, while the animation itself reads the live setting.
    /// </summary>
    private bool _showExecAnimationOnTabPreviousState;
    /// <summary>
    /// Created through OnUiThread in InitializeWindowColoring and null until then, so every use
    /// checks it first.
    /// </summary>
    private RefreshHost _refreshHost;
    /// <summary>
    /// Refreshed after each strip rebuild, but only when it is not null.
    /// </summary>
    private ToolbarControl _toolbar;
    private System.ComponentModel.BackgroundWorker _backgroundWorker;
    /// <summary>
    /// Held in a field so the DTE command events object stays referenced; if it were only held
    /// locally it could be collected and its handlers would stop firing.
    /// </summary>
    private EnvDTE.CommandEvents _executeEvents;

    /// <summary>
    /// Follows the query windows: a new or activated window gets its strip, and a running query
    /// marks its tab. The strips are first laid on the windows in the background.
    /// </summary>
    public WindowColoringHandler()
    {
        _sortedStrips = new System.Collections.Generic.SortedList<string, DisplayOptions>();
        // A new text view makes every window's strip be recomputed, not just the new one's.
        base.Host.Shell.TextViewCreated += textView => UpdateAllWindows(null);
        base.Host.Shell.DatabaseListRefreshed += OnDatabaseListRefreshed;
        EnvDTE.Command execute = base.Host.DTE.Commands.Item("Query.Execute");
        _executeEvents = base.Host.DTE.Events.get_CommandEvents(execute.Guid, execute.ID);
        // The end-of-execution handler resolves the window from whatever window is active when the
        // command finishes.
        _executeEvents.BeforeExecute += (string guid, int id, object customIn, object customOut, ref bool cancelDefault) => StartTabAnimation();
        _executeEvents.AfterExecute += (guid, id, customIn, customOut) => StopTabAnimation(base.Host.Helper.GetTextView(base.Host.DTE.ActiveWindow));
        _backgroundWorker = new System.ComponentModel.BackgroundWorker();
        _backgroundWorker.DoWork += OnBackgroundWork;
        // Settings loading and the first strip build run on the worker thread. The UI work they
        // reach goes through OnUiThread or the InvokeRequired check in UpdateAllWindows.
        _backgroundWorker.RunWorkerAsync();
    }

    /// <summary>
    /// Takes the tab animation setting in force, and gives the Object Explorer its side panel of
    /// the servers' colours.
    /// </summary>
    private void InitializeWindowColoring()
    {
        _showExecAnimationOnTabPreviousState = WindowColoringSettings.Default.ShowExecAnimationOnTab;
        // This runs on the background worker, and BeginInvoke does not wait. _refreshHost may
        // therefore still be null when RefreshStripsListAndUpdate runs right after, and its
        // refresh is then skipped.
        OnUiThread(() => _refreshHost = new RefreshHost(this, base.Host.Shell.ObjectExplorer));
    }

    /// <summary>
    /// Gives each query window the strip of the first enabled rule that matches its connection, in
    /// the rule's colour, dock side and text, and hides the strip of a window that no rule matches.
    /// </summary>
    private void UpdateAllWindows(object state)
    {
        // Off the UI thread, the method re-posts itself and returns, so the loop below only ever
        // runs on the UI thread.
        if (((System.Windows.Forms.Control)base.Host.MainWindow).InvokeRequired)
        {
            OnUiThread(() => UpdateAllWindows(state));
            return;
        }
        foreach (EnvDTE.Window window in base.Host.DTE.Windows.OfType<EnvDTE.Window>().Where(window => window.Document != null))
        {
            System.Windows.Forms.Control control = base.Host.Helper.GetDocumentControl(window.Document);
            // Documents without a WinForms control get no strip.
            if (control == null)
                continue;
            LabelBarControl labelBar = GetLabelBar(control);
            // The strip is looked up by the matched rule's server name, upper-cased the same way
            // the keys were stored. For example, a rule for "Prod01" finds the key "PROD01".
            DisplayOptions rule = WindowColorHelper.FindRule(base.Host.Shell.GetConnection(window));
            DisplayOptions strip = null;
            // No matching rule or strip: an existing bar is hidden rather than removed, so a later
            // pass can reuse it.
            if (rule == null || !_sortedStrips.TryGetValue(rule.GetServerName().ToUpper(), out strip))
            {
                if (labelBar != null)
                    labelBar.Visible = false;
                continue;
            }
            if (labelBar == null)
            {
                // Created once per window; later passes find it again with GetLabelBar.
                labelBar = new LabelBarControl(false);
                labelBar.ContextMenuStrip = new TabColorContextMenu(hasCustomColor =>
                {
                    // When the menu reports no custom colour, the strips are rebuilt from the
                    // settings, which reapplies them to every window.
                    if (!hasCustomColor)
                        RefreshStripsList();
                });
                control.Controls.Add(labelBar);
            }
            ((TabColorContextMenu)labelBar.ContextMenuStrip).RememberServerIndex(rule.GetServerName());
            labelBar.Dock = strip.GetDock();
            labelBar.SetDefaultBackColor(strip.GetBorderColor());
            labelBar.SetCaption(strip.GetCustomText(), strip.GetCustomTextColor());
            labelBar.Visible = true;
            labelBar.Refresh();
            // Runs after Visible and the colour are set, because SetBorder reads both.
            ScheduleSetBorder(labelBar, window.Document);
        }
    }

    /// <summary>
    /// Sets the tab border on the UI thread, for a window of Visual Studio's window manager, whose
    /// tabs are WPF; other hosts' windows have no such border.
    /// </summary>
    private void ScheduleSetBorder(LabelBarControl labelBar, EnvDTE.Document document)
    {
        if (document != null && document.ActiveWindow is Microsoft.VisualStudio.Platform.WindowManagement.DTE.WindowBase)
            OnUiThread(() => SetBorder(labelBar, document));
    }

    /// <summary>
    /// Runs the action at once on the UI thread; otherwise it queues it with BeginInvoke and
    /// returns without waiting.
    /// </summary>
    private void OnUiThread(System.Action action)
    {
        var main = (System.Windows.Forms.Control)base.Host.MainWindow;
        if (main.InvokeRequired)
            main.BeginInvoke(action);
        else
            action();
    }

    /// <summary>
    /// Fills a settings context entry before any instance reads the settings.
    /// </summary>
    static WindowColoringHandler()
    {
        WindowColoringSettings.Default.Context[StringLookup.Get(34137)] = StringLookup.Get(34135);
    }

    /// <summary>
    /// Marks the strip of the control that is active when the command starts. It does nothing when
    /// the setting is off or the window has no strip.
    /// </summary>
    private void StartTabAnimation()
    {
        if (!WindowColoringSettings.Default.ShowExecAnimationOnTab)
            return;

        System.Windows.Forms.Control control = base.Host.Helper.ActiveControl;
        if (control == null)
            return;

        LabelBarControl labelBar = GetLabelBar(control);
        if (labelBar == null)
            return;

        labelBar.SetExecuting(true);
    }

    /// <summary>
    /// Reaches the strip through the text view's document, clears the executing flag and redraws
    /// the border so the animated brush is replaced.
    /// </summary>
    private void StopTabAnimation(Microsoft.VisualStudio.TextManager.Interop.IVsTextView textView)
    {
        if (!WindowColoringSettings.Default.ShowExecAnimationOnTab)
            return;

        EnvDTE.Document document = base.Host.Helper.GetDocument(textView);
        if (document == null)
            return;

        System.Windows.Forms.Control control = base.Host.Helper.GetDocumentControl(document);
        if (control == null)
            return;

        LabelBarControl labelBar = GetLabelBar(control);
        if (labelBar == null)
            return;

        labelBar.SetExecuting(false);
        ScheduleSetBorder(labelBar, document);
    }

    /// <summary>
    /// Returns the live list rather than a copy, so callers see it cleared and refilled on each
    /// rebuild.
    /// </summary>
    internal System.Collections.Generic.SortedList<string, DisplayOptions> GetStrips()
    {
        return _sortedStrips;
    }

    /// <summary>
    /// The combo arguments are not used; any database list refresh just reapplies the strips.
    /// </summary>
    private void OnDatabaseListRefreshed(string cmbTxt, int cmbHash, ref object dbComboBox, ref object dbToolbarCombo)
    {
        UpdateAllWindows(null);
    }

    private void OnBackgroundWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        InitializeWindowColoring();
        RefreshStripsList();
    }

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return WindowColoringSettings.Default; }
    }

    private void RefreshStripsList()
    {
        RefreshStripsListAndUpdate(false);
    }

    /// <summary>
    /// Settings hold one entry per rule at the same index in several StringCollections. Missing
    /// entries are padded with defaults so each list covers every server name before the strip is
    /// built.
    /// </summary>
    private void RefreshStripsListAndUpdate(bool firstLoad)
    {
        // Cleared first, so rules no longer in the settings lose their strips.
        _sortedStrips.Clear();

        System.DateTime now = System.DateTime.Now;
        // Seeded from the current millisecond; it is used only to colour rules that have no stored
        // colour.
        System.Random random = new System.Random(now.Millisecond);
        int index = 0;
        int duplicateCounter = 1;

        WindowColoringSettings settings;
        for (; index < WindowColoringSettings.Default.ServerName.Count; index++)
        {
            settings = WindowColoringSettings.Default;
            string serverName = settings.ServerName[index];

            // A repeated name, compared upper-cased, is reformatted with the counter so the Add
            // below does not meet the same key. The counter is shared across names: with names A,
            // A, B, B, the second A gets 1 and the second B gets 2.
            if (_sortedStrips.ContainsKey(serverName.ToUpper()))
            {
                serverName = string.Format(StringLookup.Get(34240), duplicateCounter, serverName);
                duplicateCounter++;
            }

            // Earlier passes left each list at least index long, so Count <= index here means
            // Count == index. Each Add therefore lands exactly at position index.
            if (settings.StripIsRegex.Count <= index)
                settings.StripIsRegex.Add(bool.FalseString);

            if (settings.ColoringEnabled.Count <= index)
                settings.ColoringEnabled.Add(bool.TrueString);

            if (settings.StripDock.Count <= index)
                settings.StripDock.Add(StringLookup.Get(34263));

            if (settings.StripColor.Count <= index)
            {
                // Each channel is drawn below the IntConstants bound. FromArgb with three values
                // gives full alpha, and the colour is stored as its ARGB integer in text.
                System.Drawing.Color randomColor = System.Drawing.Color.FromArgb(
                    random.Next(0, IntConstants.GetInt(36)),
                    random.Next(0, IntConstants.GetInt(36)),
                    random.Next(0, IntConstants.GetInt(36)));
                settings.StripColor.Add(randomColor.ToArgb().ToString());
            }

            if (settings.CustomText.Count <= index)
                settings.CustomText.Add("");

            if (settings.CustomTextColor.Count <= index)
                settings.CustomTextColor.Add(System.Drawing.Color.Black.ToArgb().ToString());

            // The stored strings are parsed here. A bool, dock or colour text that Convert cannot
            // parse throws, and the rebuild stops there.
            DisplayOptions strip = new DisplayOptions(
                serverName,
                System.Convert.ToBoolean(settings.StripIsRegex[index]),
                System.Convert.ToBoolean(settings.ColoringEnabled[index]),
                System.Convert.ToInt32(settings.StripDock[index]),
                System.Drawing.Color.FromArgb(System.Convert.ToInt32(settings.StripColor[index])),
                settings.CustomText[index],
                System.Drawing.Color.FromArgb(System.Convert.ToInt32(settings.CustomTextColor[index])));

            _sortedStrips.Add(serverName.ToUpper(), strip);
        }

        // A rule removed from the lists leaves behind the entries that were filled in for it past
        // the last server name; they are dropped, so that the lists keep one length and a rule
        // added later takes none of them.
        settings = WindowColoringSettings.Default;
        foreach (System.Collections.Specialized.StringCollection list in new[] { settings.StripIsRegex, settings.ColoringEnabled, settings.StripDock, settings.StripColor, settings.CustomText, settings.CustomTextColor })
            while (list.Count > settings.ServerName.Count)
                list.RemoveAt(list.Count - 1);

        // Once the list is rebuilt, the windows are updated first, then the Object Explorer panel
        // and the toolbar.
        UpdateAllWindows(null);

        if (_refreshHost != null)
            _refreshHost.Refresh();

        if (_toolbar != null)
            _toolbar.Refresh();
    }

    /// <summary>
    /// Scans children from last to first and returns the first LabelBarControl it meets, or null.
    /// </summary>
    private LabelBarControl GetLabelBar(System.Windows.Forms.Control window)
    {
        for (int i = window.Controls.Count - 1; i >= 0; i--)
        {
            System.Windows.Forms.Control child = window.Controls[i];
            if (child is LabelBarControl)
                return child as LabelBarControl;
        }

        return null;
    }

    /// <summary>
    /// The tab item found is cached on the strip. The search runs again only when nothing is cached
    /// or the cached item has no visual parent, meaning it was removed from the tree.
    /// </summary>
    private void SetBorder(LabelBarControl labelBar, EnvDTE.Document document)
    {
        if (!_showExecAnimationOnTabPreviousState || document == null || labelBar == null)
            return;

        if (base.Host.Helper.GetDocumentWindow(document) == null)
            return;

        if (!(document.ActiveWindow is Microsoft.VisualStudio.Platform.WindowManagement.DTE.WindowBase))
            return;

        Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame windowFrame =
            base.Host.Helper.GetWindowFrame(document.ActiveWindow) as Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame;
        Microsoft.VisualStudio.PlatformUI.Shell.View frameView = windowFrame.FrameView;
        if (frameView == null)
            return;

        if (labelBar.GetTabItem() == null || System.Windows.Media.VisualTreeHelper.GetParent(labelBar.GetTabItem()) == null)
        {
            labelBar.SetTabItem(null);

            // Walks up from the frame content's parent to the nearest Grid, then takes the tabs of
            // the first DockTarget in it that holds a ReorderTabPanel.
            System.Windows.DependencyObject contentParent =
                System.Windows.Media.VisualTreeHelper.GetParent(frameView.Content as System.Windows.DependencyObject);
            if (contentParent == null)
                return;

            System.Windows.Controls.Grid grid = FindGrid(contentParent);
            if (grid == null)
                return;

            System.Collections.Generic.IEnumerable<Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem> tabItems = grid.Children
                .OfType<Microsoft.VisualStudio.PlatformUI.Shell.Controls.DockTarget>()
                .Where(target => target.Child is Microsoft.VisualStudio.PlatformUI.Shell.Controls.ReorderTabPanel)
                .Select(target => (target.Child as Microsoft.VisualStudio.PlatformUI.Shell.Controls.ReorderTabPanel).Children
                    .OfType<Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem>())
                .FirstOrDefault();
            if (tabItems == null)
                return;

            System.Collections.Generic.List<Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem> tabItemList = tabItems.ToList();
            if (tabItemList != null)
            {
                Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem tabItem =
                    tabItemList.Where(item => item.DataContext == (object)frameView).FirstOrDefault();
                if (tabItem == null)
                    return;

                labelBar.SetTabItem(tabItem);
            }
        }

        if (labelBar.GetTabItem() == null)
            return;

        if (System.Windows.Media.VisualTreeHelper.GetChildrenCount(labelBar.GetTabItem()) == 0)
            return;

        // The border is the first child of the tab's first child; either level being empty stops
        // the method.
        System.Windows.DependencyObject tabChild = System.Windows.Media.VisualTreeHelper.GetChild(labelBar.GetTabItem(), 0);
        if (System.Windows.Media.VisualTreeHelper.GetChildrenCount(tabChild) == 0)
            return;

        System.Windows.Controls.Border border = System.Windows.Media.VisualTreeHelper.GetChild(tabChild, 0) as System.Windows.Controls.Border;

        if (!labelBar.Visible)
        {
            // Clearing the local values lets the tab fall back to its styled border.
            border.ClearValue(System.Windows.Controls.Control.BorderBrushProperty);
            border.ClearValue(System.Windows.Controls.Control.BorderThicknessProperty);
            return;
        }

        System.Drawing.Color backColor = labelBar.GetEffectiveBackColor();
        // Converts the strip's WinForms colour to a WPF colour, component by component.
        System.Windows.Media.Color borderColor = System.Windows.Media.Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B);

        // The live setting is checked here, on top of the snapshot tested at the start of the
        // method.
        if (WindowColoringSettings.Default.ShowExecAnimationOnTab && labelBar.IsExecuting())
        {
            System.Windows.Media.Color animationColor = System.Windows.Media.Color.FromRgb(
                (byte)IntConstants.GetInt(36), (byte)IntConstants.GetInt(37), (byte)IntConstants.GetInt(38));

            System.Windows.Media.LinearGradientBrush gradientBrush = new System.Windows.Media.LinearGradientBrush();
            System.Windows.Media.GradientStop animatedStop = new System.Windows.Media.GradientStop(animationColor, IntConstants.GetDouble(0));
            System.Windows.Media.GradientStop fixedStop = new System.Windows.Media.GradientStop(borderColor, IntConstants.GetDouble(2));
            gradientBrush.GradientStops.Add(animatedStop);
            gradientBrush.GradientStops.Add(fixedStop);

            // Only the first gradient stop is animated, from the animation colour to the strip
            // colour and back, forever. The second stop stays at the strip colour.
            System.Windows.Media.Animation.ColorAnimation animation = new System.Windows.Media.Animation.ColorAnimation();
            animation.From = animationColor;
            animation.To = borderColor;
            animation.Duration = System.TimeSpan.FromSeconds(IntConstants.GetDouble(3));
            animation.AutoReverse = true;
            animation.RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever;
            animatedStop.BeginAnimation(System.Windows.Media.GradientStop.ColorProperty, animation);

            border.BorderBrush = gradientBrush;
            border.BorderThickness = new System.Windows.Thickness(IntConstants.GetDouble(2), IntConstants.GetDouble(4), IntConstants.GetDouble(2), IntConstants.GetDouble(2));
            return;
        }

        // Same thickness as the executing case, but a solid brush, which replaces any running
        // gradient.
        System.Windows.Media.SolidColorBrush solidBrush = new System.Windows.Media.SolidColorBrush(borderColor);
        border.BorderThickness = new System.Windows.Thickness(IntConstants.GetDouble(2), IntConstants.GetDouble(4), IntConstants.GetDouble(2), IntConstants.GetDouble(2));
        border.BorderBrush = solidBrush;
    }

    /// <summary>
    /// Recursive walk up the visual tree: it returns the element itself if it is a Grid, and null
    /// once a parent is missing.
    /// </summary>
    private System.Windows.Controls.Grid FindGrid(System.Windows.DependencyObject element)
    {
        if (element is System.Windows.Controls.Grid)
            return element as System.Windows.Controls.Grid;

        element = System.Windows.Media.VisualTreeHelper.GetParent(element);
        if (element == null)
            return null;

        return FindGrid(element);
    }

    /// <summary>
    /// Rebuilds the strips only when the dialog closes with OK, and returns whether it did.
    /// </summary>
    private bool ShowOptions()
    {
        using (SettingsDialog dialog = new SettingsDialog(Settings))
        {
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            RefreshStripsList();
        }

        return true;
    }
}
