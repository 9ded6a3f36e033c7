using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.WindowColoring;
using Xunit;

public class GridOperationsTests
{
    private static StringCollection List(string value)
    {
        var list = new StringCollection();
        list.Add(value);
        return list;
    }

    [Fact]
    public void TheFocusedGridShowsInThePanesWithItsWindowsColourAndItsColumnsStatistics()
    {
        WindowColoringSettings coloring = WindowColoringSettings.Default;
        coloring.ServerName = List(StandIn.Connection.ServerName);
        coloring.StripIsRegex = List("False");
        coloring.ColoringEnabled = List("True");
        coloring.StripDock = List(((int)DockStyle.Top).ToString());
        coloring.StripColor = List(Color.Red.ToArgb().ToString());
        coloring.CustomText = List("");
        coloring.CustomTextColor = List(Color.White.ToArgb().ToString());
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.Query.Editor.Text = "select 1 as a; select n, t from (values (1, 'one two'), (2, 'x'), (2, 'three'), (5, 'y'), (null, 'z')) v(n, t)";
                ssms.App.RunCommand("Query.Execute");
                ssms.App.RunCommand("ChangeOnOf");
                DataGridView second = ssms.Query.Grids[1];
                ssms.App.MainWindow.Activate();
                second.Focus();
                StandIn.WaitFor(() => second.Focused);
                Control record = (Control)ssms.App.Dte.Windows.Item("Focused Grids").Object;
                Assert.Equal("Grid 2 of " + ssms.Query.Caption, StandIn.All(record).OfType<Label>().Single().Text);

                second.CurrentCell = second[1, 0];
                // The window's strip comes in the background; the pane reads its colour.
                StandIn.WaitFor(() => ssms.Query.Controls.OfType<LabelBarControl>().Any(bar => bar.Visible));
                ssms.App.RunCommand("UpdatePaneWithContinue");
                Control pane = (Control)ssms.App.Dte.Windows.Item("Following the grid of " + ssms.Query.Caption).Object;
                Label header = StandIn.All(pane).OfType<Label>().First();
                Assert.Equal("Grid 2 of " + ssms.Query.Caption, header.Text);
                Assert.Equal(Color.Red.ToArgb(), header.BackColor.ToArgb());
                TextBox statistics = StandIn.All(pane).OfType<TextBox>().Single();
                Assert.Contains("min one two", statistics.Text);
                Assert.Contains("max z", statistics.Text);

                // The numbers' view stops at its hidden layout (DockStyle IntConstants 25), after the text.
                Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => second.CurrentCell = second[0, 0]);
                Assert.Equal(new[] { "ticks 1", "max_ticks 4", "bytes 3", "delta_ticks 3", "min 1", "max 5", "2: 2", "1: 1", "5: 1", "sum 10.00", "mean 2.50", "median 2.00", "standard deviation 1.73" },
                    statistics.Lines.Where(line => line != ""));
            }
        }
        finally
        {
            coloring.Reset();
        }
    }

    [Fact]
    public void NumbersGiveTheirRangeCountsMedianAndSampleDeviation()
    {
        var numbers = (GaugeReading)new StatisticsCalculator().ComputeStatistics(new List<double> { 5, 2, 1, 2 }, 1);
        Assert.Equal(new object[] { 1L, 4L, 3L, 1.0, 5.0, 10.0, 2.0, 2L }, new object[] { numbers.NullCount, numbers.ValueCount, numbers.DistinctCount, numbers.Min, numbers.Max, numbers.TotalSum, numbers.Median, numbers.Counts[2] });
        Assert.Equal(Math.Sqrt(3), numbers.SampleStandardDeviation, 10);
        Assert.Equal(3.0, ((GaugeReading)new StatisticsCalculator().ComputeStatistics(new List<double> { 3, 1, 9 }, 0)).Median);
        Assert.Equal(4L, new StatisticsCalculator().ComputeStatistics(new List<double>(), 4).NullCount);
    }

    [Fact]
    public void TextsGiveTheirLengthsAndWords()
    {
        var texts = (MetricsReport)new TextStatistics().Analyze(new List<string> { "one two", "X", "three" }, 2);
        Assert.Equal(new object[] { 2L, 3L, 3L, "one two", "X" }, new object[] { texts.NullCount, texts.ValueCount, texts.DistinctCount, texts.Min, texts.Max });
        Assert.Equal(new[] { new KeyValuePair<long, long>(2, 1), new KeyValuePair<long, long>(1, 7), new KeyValuePair<long, long>(2, 1), new KeyValuePair<long, long>(1, 2) },
            new[] { texts.Shortest, texts.Longest, texts.FewestWords, texts.MostWords });
        Assert.Equal(13 / 3.0, texts.AverageLength, 10);
        Assert.Equal(1.0, texts.LowerQuartileLength);
        Assert.Equal(texts.DistinctCount, texts.ToDictionary()["compileTime"]);

        var objects = (ObjectSummary)new StringSummarizer().Summarize(new List<object> { 10, 9, true, 10 }, 0);
        Assert.Equal(new object[] { "10", "True", 3L, 2L }, new object[] { objects.Min, objects.Max, objects.DistinctCount, objects.Counts["10"] });
        Assert.Equal(objects.DistinctCount, objects.ToDictionary()["GroupSize"]);
    }

    [Fact]
    public void BytesAndComparableValuesGiveTheirRangeAndCounts()
    {
        var chunks = (Reading)new ChunkAnalyzer().Analyze(new List<byte[]> { new byte[] { 1, 2 }, new byte[] { 1 }, new byte[] { 1, 2 } }, 0);
        Assert.Equal(new object[] { 3L, 2L, new KeyValuePair<long, long>(1, 2) }, new object[] { chunks.ValueCount, ((Interval)chunks).DistinctCount, chunks.Longest });

        var dates = (SummaryStatistics<DateTime>)new SummaryStatisticsBuilder<DateTime>().Build(new List<DateTime> { new DateTime(2024, 3, 1), new DateTime(2023, 1, 1), new DateTime(2024, 3, 1) }, 1);
        Assert.Equal(new object[] { new DateTime(2023, 1, 1), new DateTime(2024, 3, 1), 2L, 3L }, new object[] { dates.Min, dates.Max, dates.DistinctCount, ((Interval)dates).ValueCount });
    }

    [Fact]
    public void TheBytesViewPutsItsMarkersAtTheirFractionOfTheSpan()
    {
        var reading = new Reading { AverageLength = 50, MedianLength = 25, Longest = new KeyValuePair<long, long>(2, 100), Shortest = new KeyValuePair<long, long>(1, 0) };
        ((FrequencyTracker<string>)reading).Min = "";
        ((FrequencyTracker<string>)reading).Max = "";
        var view = new ProgressBarView();
        view.UpdateDisplay(reading);
        Control bar = StandIn.All(view).Single(control => control.Name == "pnlBar");
        Assert.Equal(bar.Left + bar.Width / 2, StandIn.All(view).Single(control => control.Name == "pnlMaxDivider").Left);
        Assert.Equal(bar.Left + (int)Math.Round(bar.Width / 4.0), StandIn.All(view).Single(control => control.Name == "pnlDivider").Left);
    }
}
