using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The focused grid's pane: the grid's name in its query window's colour, and the statistics of
/// the values of its current column, as text and in the view of their kind.
/// </summary>
public class GridHighlighter : UserControl
{
    private readonly Label header = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
    private readonly TextBox statistics = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
    private readonly Panel view = new Panel { Dock = DockStyle.Right, Width = 240 };
    private GridControl followed;

    public GridHighlighter()
    {
        Controls.Add(statistics);
        Controls.Add(view);
        Controls.Add(header);
    }

    public void ResetGrids()
    {
        if (followed != null)
            followed.CurrentCellChanged -= OnCurrentCellChanged;
        followed = null;
        header.Text = "";
        header.BackColor = SystemColors.Control;
        statistics.Text = "";
        view.Controls.Clear();
    }

    /// <summary>Shows the grid and the statistics of its current column as they are now.</summary>
    public void ShowGrid(int index, string caption, GridControl grid, Color color)
    {
        // The pane's caption already names the grid; the header names the query window, as the
        // focus record does.
        header.Text = string.Format(SSMSToolsPackFeatures.GridDataOperations.Resources.GridName, index, Host.Current.DTE.ActiveWindow.Caption);
        header.BackColor = color;
        ShowStatistics(grid);
    }

    /// <summary>Shows the grid, and the statistics of each column that becomes its current one.</summary>
    public void FollowGrid(int index, string caption, GridControl grid, Color color)
    {
        followed = grid;
        grid.CurrentCellChanged += OnCurrentCellChanged;
        ShowGrid(index, caption, grid, color);
    }

    private void OnCurrentCellChanged(object sender, EventArgs e)
    {
        ShowStatistics(followed);
    }

    private void ShowStatistics(GridControl grid)
    {
        statistics.Text = "";
        view.Controls.Clear();
        if (grid.CurrentCell == null)
            return;
        Interval summary = Summarize((StorageViewBase)grid.GridStorage, grid.CurrentCell.ColumnIndex);
        statistics.Text = summary.Describe().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        view.Controls.Add(CreateView(summary) ?? new Panel());
    }

    /// <summary>
    /// The statistics of a column's values by their kind: numbers, texts, bytes, other comparable
    /// values, or any other values by their text; NULLs are counted apart.
    /// </summary>
    internal static Interval Summarize(StorageViewBase storage, int column)
    {
        List<object> values = Enumerable.Range(0, (int)storage.NumRows()).Select(row => storage.GetCellData(row, column)).ToList();
        long nulls = values.Count(value => value is DBNull);
        List<object> present = values.Where(value => !(value is DBNull)).ToList();
        object sample = present.FirstOrDefault();
        if (sample is byte or short or int or long or float or double or decimal)
            return new StatisticsCalculator().ComputeStatistics(present.Select(Convert.ToDouble).ToList(), nulls);
        if (sample is string)
            return new TextStatistics().Analyze(present.Cast<string>().ToList(), nulls);
        if (sample is byte[])
            return new ChunkAnalyzer().Analyze(present.Cast<byte[]>().ToList(), nulls);
        if (sample is IComparable)
            return new SummaryStatisticsBuilder<IComparable>().Build(present.Cast<IComparable>().ToList(), nulls);
        return new StringSummarizer().Summarize(present, nulls);
    }

    /// <summary>The view of the statistics' kind; texts have none.</summary>
    private static Control CreateView(Interval summary)
    {
        switch (summary)
        {
            case GaugeReading numbers:
                var gauge = new PanelGaugeView();
                gauge.UpdateRange(numbers);
                return gauge;
            case Reading bytes:
                var bar = new ProgressBarView();
                bar.UpdateDisplay(bytes);
                return bar;
            case SummaryStatistics<IComparable> comparables:
                var info = new InfoPanel();
                info.SetDetails(comparables);
                return info;
            case ObjectSummary objects:
                var readout = new ValueReadoutView();
                readout.UpdateReadout(objects);
                return readout;
            default:
                return null;
        }
    }
}
