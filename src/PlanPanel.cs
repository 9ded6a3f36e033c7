using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.Properties;

/// <summary>
/// The execution plan analysis: each plan window that the host opens gets the findings of the
/// rules on its plan beside it, one tile per operator, with a search over the operators'
/// properties.
/// </summary>
internal abstract class PlanPanel : Quadruple
{
    protected PlanPanel()
    {
        Host.Shell.ShowPlanOpened += ShowFindings;
    }

    /// <summary>
    /// The findings by operator (its NodeId), and those on the whole plan under -1.
    /// </summary>
    public abstract IDictionary<long, IList<InvoiceLine>> ProcessAll(IList<PageCache> operators);

    /// <summary>
    /// One entry per operator (RelOp) of a showplan: its NodeId, its PhysicalOp, and the attributes
    /// of the operator and of its own elements, not those of the operators under it; the first of
    /// a name wins.
    /// </summary>
    internal static IList<PageCache> ReadOperators(string showPlanXml)
    {
        var operators = new List<PageCache>();
        foreach (XElement op in XDocument.Parse(showPlanXml).Descendants().Where(e => e.Name.LocalName == "RelOp"))
        {
            var attributes = new Dictionary<string, string>();
            IEnumerable<XElement> own = op.DescendantsAndSelf().Where(e => e.AncestorsAndSelf().First(a => a.Name.LocalName == "RelOp") == op);
            foreach (XAttribute attribute in own.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (!attributes.ContainsKey(attribute.Name.LocalName))
                    attributes[attribute.Name.LocalName] = attribute.Value;
            }
            var planOperator = new PageCache();
            planOperator.SetAttributes(attributes);
            planOperator.SetNodeId((long)op.Attribute("NodeId"));
            planOperator.SetName((string)op.Attribute("PhysicalOp"));
            operators.Add(planOperator);
        }
        return operators;
    }

    private void ShowFindings(Control planWindow, string showPlanXml)
    {
        IList<PageCache> operators = ReadOperators(showPlanXml);
        List<PictureTooltipControl> tiles = operators
            .Select(op => new PictureTooltipControl(Resources.GetBitmap16(), op.GetNodeId(), 0, op.GetName())).ToList();
        var chart = new GroupedBarChart(tiles);
        tiles.ForEach(tile => tile.AddClickHandler((sender, e) => ShowItems(chart, tile)));
        planWindow.Controls.Add(chart);
        chart.SetGroups(ProcessAll(operators));
        var search = new SearchBox { Dock = DockStyle.Top };
        string property = null;
        search.AddChanged((sender, e) =>
        {
            // 1: an operator property was chosen; 2: the text to look for in it; 3: cleared.
            if (e.GetIndex() == 1)
                property = e.GetTitle();
            chart.ResetEntries();
            if (e.GetIndex() != 2)
                return;
            List<PictureTooltipControl> found = tiles.Where(tile => tile.Visible && operators.Any(op => op.GetNodeId() == tile.GetIndex()
                && property != null && op.GetAttributes().ContainsKey(property) && op.GetAttributes()[property].Contains(e.GetTitle()))).ToList();
            found.ForEach(chart.ShowEntry);
            search.SetStatusText(found.Count.ToString());
        });
        planWindow.Controls.Add(search);
    }

    /// <summary>
    /// Opens the list of a tile's findings over the plan, in place of one already open.
    /// </summary>
    private static void ShowItems(GroupedBarChart chart, PictureTooltipControl tile)
    {
        chart.Parent.Controls.OfType<ItemsPanel>().ToList().ForEach(panel => panel.Close());
        var items = new ItemsPanel();
        items.SetTitle(tile.Name);
        items.LoadItems(tile.Entries);
        items.Location = new System.Drawing.Point(chart.Right, tile.Parent.Top + tile.Top);
        chart.Parent.Controls.Add(items);
        items.BringToFront();
    }
}
