/*
 * Tracks the result grids of query windows and shows them in two tool windows created at
 * construction, one holding a GridHighlighter pane and one a GridStyler pane. After every
 * Query.Execute command, the current results pane is refreshed and each of its grids gets focus
 * and dispose handlers. While the styler window is visible, a focused grid not seen before is
 * named and added to the styler pane, and its hash code is recorded in _gridHash until the grid is
 * disposed. The other methods first check the Enabled setting, then toggle the styler window or
 * show the focused grid in the highlighter pane.
 */
using EnvDTE;
using EnvDTE80;
using MainProcessSSMSP.GridOperations;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.SqlServer.Management.UI.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SSMSToolsPackFeatures.GridDataOperations;

[ComVisible(false)]
public class GridWindowTracker : GridOperations
{
    /// <summary>
    /// Filled through the ref argument of CreateToolWindow2; later cast to GridHighlighter.
    /// </summary>
    private object _highlighterPane;
    private Window2 _highlighterWindow;
    /// <summary>
    /// Filled through the ref argument of CreateToolWindow2; later cast to GridStyler.
    /// </summary>
    private object _recordPane;
    private Window2 _windowRecord;
    /// <summary>
    /// Hash codes of grids already added to the styler pane; Grid_GotFocus adds them and
    /// Grid_Disposed removes them.
    /// </summary>
    private List<int> _gridHash;
    /// <summary>
    /// Kept in a field so the AfterExecute subscription lives as long as this object, because an
    /// EnvDTE event object that gets collected stops raising its events.
    /// </summary>
    private CommandEvents _executeEvents;
    static GridWindowTracker()
    {
        // Runs once, before the first instance or static member is used, and writes a context
        // entry into the shared settings singleton.
        GridDataOperationsSettings.GetInstance().Context[Resources.SettingsContextKey] = Resources.SettingsContextValue;
    }
    /// <summary>
    /// Makes the two panes, hidden until shown, and follows the focus of each query's result
    /// grids.
    /// </summary>
    public GridWindowTracker()
    {
        _gridHash = new List<int>();
        _highlighterWindow = (Window2)((Windows2)Host.DTE.Windows).CreateToolWindow2(null, typeof(GridHighlighter).Assembly.Location,
            typeof(GridHighlighter).FullName, Resources.MultyResetGridName, "{5C0E3A57-2B8D-4F61-9E47-A1D2C3B4E5F6}", ref _highlighterPane);
        _windowRecord = (Window2)((Windows2)Host.DTE.Windows).CreateToolWindow2(null, typeof(GridStyler).Assembly.Location,
            typeof(GridStyler).FullName, Resources.Menu, "{8D4F1B62-3C9E-4A70-B58F-C6E7D8A9B0C1}", ref _recordPane);
        Command execute = Host.DTE.Commands.Item("Query.Execute");
        _executeEvents = Host.DTE.Events.get_CommandEvents(execute.Guid, execute.ID);
        // Fires after each query execution and attaches handlers to every grid then shown in the
        // current results pane.
        _executeEvents.AfterExecute += (guid, id, customIn, customOut) =>
        {
            Host.ResultsPane.Refresh();
            foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl grid in Host.ResultsPane.Current.Grids.GridControls)
            {
                grid.GotFocus += Grid_GotFocus;
                grid.Disposed += Grid_Disposed;
            }
        };
    }
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return GridDataOperationsSettings.GetInstance(); }
    }
    /// <summary>
    /// A NumberOfDecimalPlaces of -1 selects default formatting; for example, 3.14159 gives "3.14"
    /// with 2 places and "3.14159" with -1, and invariant culture always uses a dot as the
    /// separator.
    /// </summary>
    public static string FormatDecimal(double value)
    {
        int decimalPlaces = GridDataOperationsSettings.GetInstance().NumberOfDecimalPlaces;
        return decimalPlaces != -1 ? value.ToString("F" + decimalPlaces, CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Method that Open Dialog form OptionsDialog
    /// </summary>
    private bool OpenNewForm()
    {
        // The dialog is modal, and true is returned once it closes, whatever the user chose.
        using (SettingsDialog dialog = new SettingsDialog(Settings))
            dialog.ShowDialog();
        return true;
    }
    private void Grid_GotFocus(object sender, EventArgs e)
    {
        if (!_windowRecord.Visible)
            return;
        var grid = sender as Microsoft.SqlServer.Management.UI.Grid.GridControl;
        var gridHashCode = grid.GetHashCode();
        // A grid whose hash is already recorded was handled on an earlier focus, so it is not sent
        // to the record pane again until Grid_Disposed removes it.
        if (_gridHash.Contains(gridHashCode))
            return;
        // This is the 1-based position among sibling GridControls, so the second grid in its
        // parent yields 2.
        var indexOfCurrentGrid =
            grid.Parent.Controls.OfType<Microsoft.SqlServer.Management.UI.Grid.GridControl>().ToList()
                .IndexOf(grid) + 1;
        // Walks up to the root control, which is used both to look up the query window and to pick
        // the color.
        Control topControl = grid.Parent;
        while (topControl.Parent != null)
        {
            topControl = topControl.Parent;
        }
        var queryWindow = Host.Helper.GetQueryWindowFrom(topControl);
        // Nothing is recorded here, so a grid outside a query window is tried again on its next
        // focus.
        if (queryWindow == null)
            return;
        var windowColor = WindowColorHelper.GetControlColor(topControl);
        // The hash is added only after the query window was found.
        _gridHash.Add(gridHashCode);
        var gridName = string.Format(Resources.GridName, indexOfCurrentGrid, queryWindow.ActiveWindow.Caption);
        _windowRecord.Caption = Resources.Menu;
        (_recordPane as GridStyler).AddGrid(grid, gridName, windowColor);
    }
    private void Grid_Disposed(object sender, EventArgs e)
    {
        var grid = sender as Microsoft.SqlServer.Management.UI.Grid.GridControl;
        (_recordPane as GridStyler).RemoveGrid(grid);
        // Removes one matching hash, so the grid is accepted again if it reappears with the same
        // hash.
        _gridHash.Remove(grid.GetHashCode());
    }
    /// <summary>
    /// Method that toggles the visibility of the window
    /// </summary>
    private bool ChangeOnOf()
    {
        // When the feature is disabled, the window is forced hidden rather than toggled.
        if (!CheckAppSetting())
        {
            _windowRecord.Visible = false;
            return false;
        }
        _windowRecord.Visible = _windowRecord.Visible == false;
        return true;
    }
    /// <summary>
    /// Method that check if GridDataOperations is enabled
    /// </summary>
    private bool CheckAppSetting()
    {
        if (GridDataOperationsSettings.GetInstance().Enabled)
            return true;
        MessageBox.Show(GlobalResources.FunctionalitiesYouCanUse, GlobalResources.GridDataOperations, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
    }
    /// <summary>
    /// Method that activate focus from current DockingView
    /// </summary>
    private bool UpdatePane()
    {
        if (!CheckAppSetting())
            return false;
        Host.ResultsPane.Refresh();
        // The 1-based index counts grids passed before the focused one; focus on the third grid
        // gives 3. If no grid is focused, nothing is shown, but the method still returns true.
        var gridIndex = 1;
        foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl grid in Host.ResultsPane.Current.Grids.GridControls)
        {
            if (!grid.Focused)
            {
                gridIndex++;
                continue;
            }
            var windowColor = WindowColorHelper.GetControlColor(Host.Helper.ActiveControl);
            var windowCaption = Host.DTE.ActiveWindow.Caption;
            var gridName = Resources.MultyResetGridName + windowCaption;
            _highlighterWindow.Caption = gridName;
            var highlighter = _highlighterPane as GridHighlighter;
            // Cleared first so the pane holds only the newly focused grid.
            highlighter.ResetGrids();
            highlighter.ShowGrid(gridIndex, _highlighterWindow.Caption, grid, windowColor);
            _highlighterWindow.Visible = true;
            break;
        }
        return true;
    }
    /// <summary>
    /// Works like UpdatePane, but the caption is prefixed with Resources.GridContinue and the grid
    /// is passed to FollowGrid instead of ShowGrid.
    /// </summary>
    private bool UpdatePaneWithContinue()
    {
        if (!CheckAppSetting())
            return false;
        Host.ResultsPane.Refresh();
        var gridIndex = 1;
        foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl grid in Host.ResultsPane.Current.Grids.GridControls)
        {
            if (!grid.Focused)
            {
                gridIndex++;
                continue;
            }
            var windowColor = WindowColorHelper.GetControlColor(Host.Helper.ActiveControl);
            var windowCaption = Host.DTE.ActiveWindow.Caption;
            var gridName = Resources.GridContinue + windowCaption;
            _highlighterWindow.Caption = gridName;
            var highlighter = _highlighterPane as GridHighlighter;
            highlighter.ResetGrids();
            highlighter.FollowGrid(gridIndex, _highlighterWindow.Caption, grid, windowColor);
            _highlighterWindow.Visible = true;
            break;
        }
        return true;
    }
}
