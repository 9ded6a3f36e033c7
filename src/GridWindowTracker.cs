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
    private object _customPane;
    private Window2 _windowForm;
    private object _recordPane;
    private Window2 _windowRecord;
    private List<int> _gridHash;
    private CommandEvents _executeEvents;
    static GridWindowTracker()
    {
        GridDataOperationsSettings.GetInstance().Context[Resources.SettingsContextKey] = Resources.SettingsContextValue;
    }
    /// <summary>
    /// Makes the two panes, hidden until shown, and follows the focus of each query's result
    /// grids.
    /// </summary>
    public GridWindowTracker()
    {
        _gridHash = new List<int>();
        _windowForm = (Window2)((Windows2)Host.DTE.Windows).CreateToolWindow2(null, typeof(GridHighlighter).Assembly.Location,
            typeof(GridHighlighter).FullName, Resources.MultyResetGridName, "{5C0E3A57-2B8D-4F61-9E47-A1D2C3B4E5F6}", ref _customPane);
        _windowRecord = (Window2)((Windows2)Host.DTE.Windows).CreateToolWindow2(null, typeof(GridStyler).Assembly.Location,
            typeof(GridStyler).FullName, Resources.Menu, "{8D4F1B62-3C9E-4A70-B58F-C6E7D8A9B0C1}", ref _recordPane);
        Command execute = Host.DTE.Commands.Item("Query.Execute");
        _executeEvents = Host.DTE.Events.get_CommandEvents(execute.Guid, execute.ID);
        _executeEvents.AfterExecute += (guid, id, customIn, customOut) =>
        {
            Host.ResultsPane.Refresh();
            foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl grid in Host.ResultsPane.Current.Grids.GridControls)
            {
                grid.GotFocus += MainLink_DockingViewGotFocus;
                grid.Disposed += MainLink_DockingViewUpdated;
            }
        };
    }
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return GridDataOperationsSettings.GetInstance(); }
    }
    public static string FormatDecimal(double value)
    {
        int NumberOfDecimalPlaces = GridDataOperationsSettings.GetInstance().NumberOfDecimalPlaces;
        // A setting of -1 means no fixed place count; the invariant culture keeps the point as the
        // decimal separator, so 3.14159 with 2 places gives "3.14".
        return NumberOfDecimalPlaces != -1 ? value.ToString("F" + (object)NumberOfDecimalPlaces, (IFormatProvider)CultureInfo.InvariantCulture) : value.ToString((IFormatProvider)CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Method that Open Dialog form OptionsDialog
    /// </summary>
    private bool OpenNewForm()
    {
        using (SettingsDialog mainOperationsForm = new SettingsDialog(Settings))
            mainOperationsForm.ShowDialog();
        return true;
    }
    private void MainLink_DockingViewGotFocus(object Sender, EventArgs e)
    {
        // Focus changes are ignored while the record window is hidden.
        if (!_windowRecord.Visible)
            return;
        var activeDocument = Sender as Microsoft.SqlServer.Management.UI.Grid.GridControl;
        var gridHashCode = activeDocument.GetHashCode();
        // A grid whose hash is already recorded was handled on an earlier focus, so it is not sent
        // to the record pane again until DockingViewUpdated removes it.
        if (_gridHash.Contains(gridHashCode))
            return;
        // The grid number is 1-based among the GridControl siblings under the same parent, so the
        // first result grid is named 1, not 0.
        var indexOfCurrentGrid =
            activeDocument.Parent.Controls.OfType<Microsoft.SqlServer.Management.UI.Grid.GridControl>().ToList()
                .IndexOf(activeDocument) + 1;
        Control parentset = activeDocument.Parent;
        // The loop stops at the outermost control, the top-level form, which is what
        // GetQueryWindowFrom receives; a grid's direct parent is not the query window itself.
        while (parentset.Parent != null)
        {
            parentset = parentset.Parent;
        }
        var currentQueryDTE = Host.Helper.GetQueryWindowFrom(parentset);
        // When no query window matches the top-level form, the grid is not recorded, so a later
        // focus will try it again.
        if (currentQueryDTE == null)
            return;
        var activeDocumentColor = WindowColorHelper.GetControlColor(parentset);
        // The hash is added only after a query window is found and before the pane is updated.
        _gridHash.Add(gridHashCode);
        var gridName = string.Format(Resources.GridName, indexOfCurrentGrid, currentQueryDTE.ActiveWindow.Caption);
        _windowRecord.Caption = Resources.Menu;
        (_recordPane as GridStyler).SetActiveGridChanged(activeDocument, gridName, activeDocumentColor);
    }
    private void MainLink_DockingViewUpdated(object Sender, EventArgs e)
    {
        var activeDocumentFocus = Sender as Microsoft.SqlServer.Management.UI.Grid.GridControl;
        (_recordPane as GridStyler).RemoveActiveGridFocus(activeDocumentFocus);
        _gridHash.Remove(activeDocumentFocus.GetHashCode());
    }
    /// <summary>
    /// Method that toggles the visibility of the window
    /// </summary>
    private bool ChangeOnOf()
    {
        // When the feature is off, the window is forced hidden instead of toggled, after the
        // warning has been shown.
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
        // When the feature is off, a warning box is shown here, so each caller warns only through
        // this check.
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
        // The element list is refreshed first so that focus and position are read from the current
        // grids.
        Host.ResultsPane.Refresh();
        var gridIndex = 1;
        foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl activeDocument in Host.ResultsPane.Current.Grids.GridControls)
        {
            // gridIndex counts every grid up to the focused one, so it matches the 1-based
            // position in GridElements; when no grid has focus, nothing changes but true is still
            // returned.
            if (!activeDocument.Focused)
            {
                gridIndex++;
                continue;
            }
            var backColorReset = WindowColorHelper.GetControlColor(Host.Helper.ActiveControl);
            var resetGridName = Host.DTE.ActiveWindow.Caption;
            var gridName = Resources.MultyResetGridName + resetGridName;
            _windowForm.Caption = gridName;
            var highlighter = _customPane as GridHighlighter;
            // Earlier grids are cleared before the focused grid is added, so the pane shows one
            // grid at a time.
            highlighter.ResetGrids();
            highlighter.DockingViewFocusResetChangeColor(gridIndex, _windowForm.Caption, activeDocument, backColorReset);
            _windowForm.Visible = true;
            break;
        }
        return true;
    }
    private bool UpdatePaneWithContinue()
    {
        if (!CheckAppSetting())
            return false;
        Host.ResultsPane.Refresh();
        var gridIndex = 1;
        foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl activeDocument in Host.ResultsPane.Current.Grids.GridControls)
        {
            if (!activeDocument.Focused)
            {
                gridIndex++;
                continue;
            }
            var activeDocumentColor = WindowColorHelper.GetControlColor(Host.Helper.ActiveControl);
            var resetGridName = Host.DTE.ActiveWindow.Caption;
            var gridName = Resources.GridContinue + resetGridName;
            _windowForm.Caption = gridName;
            var highlighter = _customPane as GridHighlighter;
            highlighter.ResetGrids();
            highlighter.AddActiveGridContinue(gridIndex, _windowForm.Caption, activeDocument, activeDocumentColor);
            _windowForm.Visible = true;
            break;
        }
        return true;
    }
}
