/*
 * Runs a search window over the grids of the current query results. Opening the dialog connects
 * its search, next and previous buttons to this host. A search collects the matching cells from
 * the current results grids, and next and previous step through them with a wrapping index. The
 * found list and the index are shared state that each new search clears, and closing the dialog
 * resets the grids.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.Search;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class SearchPageHost : Quadruple
{
    private CommandBarButton _commandButton_Search;
    /// <summary>
    /// Each match pairs its grid's window handle with the cell block; the list is null until a
    /// search runs.
    /// </summary>
    private IList<KeyValuePair<IntPtr, BlockOfCells>> _foundCells;
    private int _lastFoundCellsCount;

    static SearchPageHost()
    {
        SearchTabPageSettings.GetSettings().Context[StringLookup.Get(3474)] = StringLookup.Get(3176);
    }

    public override ApplicationSettingsBase Settings => SearchTabPageSettings.GetSettings();

    /// <summary>
    /// Returns false and opens nothing when no document is active; Show with an owner keeps the
    /// dialog modeless over the main window.
    /// </summary>
    private bool ShowDialog()
    {
        if (Host.DTE.ActiveDocument == null)
            return false;
        var dlg = new SearchForm();
        dlg.AddSearchRequested(dlg_SearchClicked);
        dlg.AddPreviousRequested(dlg_PreviousClicked);
        dlg.AddNextRequested(dlg_NextClicked);
        dlg.Show(Host.MainWindow);
        return true;
    }

    private void dlg_SearchClicked(object sender, EventArgs e)
    {
        var filter = new GridFilter();
        _foundCells = null;
        _lastFoundCellsCount = 0;
        Host.ResultsPane.Refresh();
        if (Host.ResultsPane.Current == null || Host.ResultsPane.Current.Grids == null)
            return;
        IList<GridControl> gridControls = Host.ResultsPane.Current.Grids.GridControls;
        filter.callCount = 0;
        // Any stops at the first large grid, so callCount ends as that grid's one-based position:
        // with three grids where the second is large, it is 2.
        if (gridControls.Any(filter.IsLargeGrid))
        {
            var res = MessageBox.Show(
                $@"EditedValues{Environment.NewLine}'{filter.callCount}'{Environment.NewLine}{Environment.NewLine}Are you sure to use 'ResultsGridControl' ?",
                @"ssms add in", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (res == DialogResult.No)
                return;
        }
        Cursor.Current = Cursors.WaitCursor;
        // Lets the wait cursor appear before the search blocks the UI thread.
        System.Windows.Forms.Application.DoEvents();
        var form = sender as SearchForm;
        // The button stays disabled while FindCells runs and is enabled again after it.
        form.SetSearchButtonEnabled(false);
        form.FormClosed += dlg_FormClosed;
        _foundCells = Host.ResultsPane.Current.Grids.FindCells(
            form.GetSearchText(), form.GetSearchType(), form.IsMatchCaseChecked(), form.IsSynchronizeChecked());
        form.SetMatchCount(_foundCells.Count);
        _currentCell = 0;
        // Match 0 marks "no matches"; otherwise the count starts at the first match.
        if (_foundCells.Count == 0)
            form.SetCurrentMatch(0);
        else
            form.SetCurrentMatch(1);
        form.FocusSearchBox();
        form.SetSearchButtonEnabled(true);
        Cursor.Current = Cursors.Default;
        System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Zero-based index into _foundCells; the dialog shows it plus one.
    /// </summary>
    private int _currentCell;

    /// <summary>Goes to the next found cell, after the last to the first.</summary>
    private void dlg_NextClicked(object sender, EventArgs e) => GoToCell((SearchForm)sender, _currentCell + 1);

    /// <summary>Goes to the previous found cell, before the first to the last.</summary>
    private void dlg_PreviousClicked(object sender, EventArgs e) => GoToCell((SearchForm)sender, _currentCell - 1);

    /// <summary>Selects a found cell in its grid and shows its number.</summary>
    private void GoToCell(SearchForm form, int index)
    {
        if (_foundCells == null || _foundCells.Count == 0)
            return;
        // Adding the count keeps a step back from 0 non-negative: with 5 matches, index -1 gives 4
        // and index 5 gives 0.
        _currentCell = (index + _foundCells.Count) % _foundCells.Count;
        KeyValuePair<IntPtr, BlockOfCells> found = _foundCells[_currentCell];
        // The stored handle is turned back into its grid control, and the cell at row Top and
        // column Left becomes current.
        var grid = (GridControl)Control.FromHandle(found.Key);
        grid.CurrentCell = grid.Rows[(int)found.Value.Top].Cells[found.Value.Left];
        form.SetCurrentMatch(_currentCell + 1);
    }

    private void dlg_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Any error from resetting the grids is caught and dropped, so it does not escape the
        // close handler.
        try
        {
            if (Host.ResultsPane.Current != null && Host.ResultsPane.Current.Grids != null)
                Host.ResultsPane.Current.Grids.Reset();
        }
        catch
        {
            // ReSharper disable once EmptyGeneralCatchClause
        }
    }

    private sealed class GridFilter
    {
        public int callCount;

        internal bool IsLargeGrid(GridControl grid)
        {
            // A grid counts as large when its row count times one fewer than its column count
            // exceeds the limit from IntConstants.
            bool isLarge = grid.GridStorage.NumRows() * (grid.ColumnsNumber - 1) > IntConstants.Get(388);
            callCount++;
            return isLarge;
        }
    }
}
