using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class ExecutionPlanAnalysisTests
{
    private const string Plan = @"<?xml version=""1.0"" encoding=""utf-8""?>
<ShowPlanXML xmlns=""http://schemas.microsoft.com/sqlserver/2004/07/showplan"" Version=""1.2"">
  <BatchSequence><Batch><Statements>
    <StmtSimple StatementText=""select * from a_one order by id"" StatementId=""1"" StatementType=""SELECT"">
      <QueryPlan CachedPlanSize=""16"">
        <RelOp NodeId=""0"" PhysicalOp=""Sort"" LogicalOp=""Sort"" EstimateRows=""10"" NonParallelPlanReason=""true"">
          <Sort>
            <RelOp NodeId=""1"" PhysicalOp=""Table Scan"" LogicalOp=""Table Scan"" EstimateRows=""10"">
              <StatisticsInfo OutdatedStats=""true"" StatsRowModCtr="""" />
            </RelOp>
          </Sort>
        </RelOp>
      </QueryPlan>
    </StmtSimple>
  </Statements></Batch></BatchSequence>
</ShowPlanXML>";

    private static void Raise(Control control, string method, EventArgs e) =>
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

    private static PageCache Page(long nodeId, params string[] attributes)
    {
        var page = new PageCache();
        page.SetNodeId(nodeId);
        page.SetName("Op" + nodeId);
        page.SetAttributes(Enumerable.Range(0, attributes.Length / 2).ToDictionary(i => attributes[2 * i], i => attributes[2 * i + 1]));
        return page;
    }

    private static InvoiceLine Line(double amount)
    {
        var line = new InvoiceLine();
        line.SetWeight(amount);
        return line;
    }

    [Fact]
    public void AnOpenedPlanShowsEachOperatorsFindingsOnItsTileAndItsImageGoesToTheClipboard()
    {
        string file = Path.Combine(Path.GetTempPath(), "findings.sqlplan");
        File.WriteAllText(file, Plan);
        using (var ssms = new StandIn(file))
        {
            Control plan = ssms.App.MainWindow.ActivePlan;
            List<PictureTooltipControl> tiles = StandIn.All(plan).OfType<PictureTooltipControl>().Where(tile => tile.Visible).ToList();
            Assert.Equal(new[] { "Sort", "Table Scan" }, tiles.Select(tile => tile.Name));
            Assert.Equal(new[] { "Parallelism can be inhibitor for optimal performance." }, tiles[0].Entries.Select(line => line.GetCategory()));
            Assert.Equal(new[] { "Update statistics on query tables." }, tiles[1].Entries.Select(line => line.GetCategory()));

            Raise(StandIn.All(tiles[1]).OfType<PictureBox>().Single(), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            ItemsPanel items = plan.Controls.OfType<ItemsPanel>().Single();
            Assert.Contains("Update statistics on query tables.", StandIn.All(items).OfType<FindingLabel>().Single().Text);
            Control close = StandIn.All(items).OfType<Button>().Single();
            Assert.InRange(close.Right, close.Width, close.Parent.ClientSize.Width);

            Clipboard.Clear();
            ssms.App.RunCommand("CopyImageToClipboard");
            Assert.True(Clipboard.ContainsImage());
        }
    }

    [Fact]
    public void TheSliderHidesTheTilesWhoseFindingsWeighLessAndTilesShowTheirShare()
    {
        var tiles = new[] { new PictureTooltipControl(null, 1, 0, "light"), new PictureTooltipControl(null, 2, 0, "heavy") };
        var chart = new GroupedBarChart(tiles);
        chart.SetGroups(new Dictionary<long, IList<InvoiceLine>> { { 1, new[] { Line(0.2) } }, { 2, new[] { Line(0.1), Line(0.7) } } });
        Assert.All(tiles, tile => Assert.True(tile.Visible));
        Assert.EndsWith("70%", tiles[1].GetTooltipText());

        Control slider = StandIn.All(chart).OfType<ImageSlider>().Single().Controls[0];
        Raise(slider, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, slider.Width / 2, 1, 0));
        Assert.False(tiles[0].Visible);
        Assert.True(tiles[1].Visible);

        double released = -1;
        ((ImageSlider)slider.Parent).AddValueChangedHandler((sender, e) => released = e.GetPercent());
        Raise(slider, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, slider.Width * 2, 1, 0));
        Assert.InRange(released, 0, 1);
    }

    [Fact]
    public void OperatorRulesFindTheirIssuesOnlyWhereTheAttributesSaySo()
    {
        Assert.Single(new ToggleSettingRule().Process(Page(1, "NonParallelPlanReason", "True")));
        Assert.Empty(new ToggleSettingRule().Process(Page(1, "NonParallelPlanReason", "false")));
        Assert.Empty(new ToggleSettingRule().Process(Page(1)));
        Assert.Single(new ToggleSettingRule().Process(Page(1, "NonParallelPlanReason", "MaxDOPSetToOne")));

        Assert.Single(new BooleanSettingRule().Process(Page(1, "OutdatedStats", "true", "StatsRowModCtr", "")));
        Assert.Empty(new BooleanSettingRule().Process(Page(1, "OutdatedStats", "true", "StatsRowModCtr", "12")));
        Assert.Empty(new BooleanSettingRule().Process(Page(1, "OutdatedStats", "true")));

        Assert.Equal(" A C", new ParameterListParser().Process(Page(1, "XmlData", "A,False;B,True;C,False")).Single().GetLabel());
        Assert.Empty(new ParameterListParser().Process(Page(1, "XmlData", "XmlStatement,True;B,True")));

        Assert.Single(new EstimateDeviationRule().Process(Page(1, "ActualRows", "100", "EstimateRows", "10")));
        Assert.Empty(new EstimateDeviationRule().Process(Page(1, "ActualRows", "12", "EstimateRows", "10")));
        Assert.Single(new EstimateDeviationRule().Process(Page(1, "ActualRows", "10", "EstimateRows", "1e+006")));

        // The plan's numbers are read alike under a culture whose decimal separator is a comma.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Empty(new EstimateDeviationRule().Process(Page(1, "ActualRows", "12", "EstimateRows", "10.5")));
            int sortRows = SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Default().MaxRowsForSort;
            Assert.Empty(new SortRowsRule().Process(Page(1, StringLookup.fi(61464), "", StringLookup.fi(61672), (sortRows / 10) + ".5")));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void PlanRulesLookAtAllTheOperatorsTogether()
    {
        int limit = SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Default().MaxNumberOfPlanOperators;
        Assert.Equal((limit + 1) + " operators", new OperatorCountAnalyzer().Analyze(Enumerable.Range(0, limit + 1).Select(i => Page(i)).ToList()).Single().GetLabel());
        Assert.Empty(new OperatorCountAnalyzer().Analyze(Enumerable.Range(0, limit).Select(i => Page(i)).ToList()));

        // Operators flagged false at 1 and 5 enclose 3, which is reported; 7 lies outside.
        var pages = new[] { Page(1, "Parallel", "false"), Page(3, "Parallel", "true"), Page(5, "Parallel", "false"), Page(7) };
        Assert.Equal(Environment.NewLine + "3Op3", new RowCountAnalyzer().Analyze(pages).Single().GetLabel());
        Assert.Empty(new RowCountAnalyzer().Analyze(new[] { Page(1), Page(3) }));
    }

    [Fact]
    public void TheRegistryKeysFindingsByOperatorAndKeepsThePlansUnderMinusOne()
    {
        using (var ssms = new StandIn())
        {
            ProcessorRegistry registry = ssms.App.Addin.Modules.OfType<ProcessorRegistry>().Single();
            IDictionary<long, IList<InvoiceLine>> findings = registry.ProcessAll(new[] { Page(4, "NonParallelPlanReason", "true"), Page(9) });
            Assert.Equal(new[] { -1L, 4L }, findings.Keys.OrderBy(key => key));
            Assert.Empty(findings[-1]);
            Assert.Single(findings[4]);
        }
    }
}
