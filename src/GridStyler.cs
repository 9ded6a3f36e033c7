using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The pane of the grids that got focus while it shows: each by its name, in its query window's
/// colour, until the grid goes.
/// </summary>
public class GridStyler : UserControl
{
    private readonly FlowLayoutPanel grids = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };

    public GridStyler()
    {
        Controls.Add(grids);
    }

    public void AddGrid(GridControl grid, string name, Color color)
    {
        grids.Controls.Add(new Label { Text = name, BackColor = color, AutoSize = true, Padding = new Padding(4), Tag = grid });
    }

    public void RemoveGrid(GridControl grid)
    {
        grids.Controls.OfType<Label>().Where(label => label.Tag == grid).ToList().ForEach(label => label.Dispose());
    }
}
