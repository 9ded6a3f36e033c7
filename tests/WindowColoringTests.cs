using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.WindowColoring;
using Xunit;

public class WindowColoringTests
{
    private static StringCollection List(params string[] values)
    {
        var list = new StringCollection();
        list.AddRange(values);
        return list;
    }

    /// <summary>A plain rule for LOCALHOST, red and on top, and a regular expression for a server
    /// written with a port, green and on the right.</summary>
    private static WindowColoringSettings Rules()
    {
        WindowColoringSettings settings = WindowColoringSettings.Default;
        settings.ServerName = List("LOCALHOST", @"^localhost,\d+$");
        settings.StripIsRegex = List("False", "True");
        settings.ColoringEnabled = List("True", "True");
        settings.StripDock = List(((int)DockStyle.Top).ToString(), ((int)DockStyle.Right).ToString());
        settings.StripColor = List(Color.Red.ToArgb().ToString(), Color.Green.ToArgb().ToString());
        settings.CustomText = List("production", "");
        settings.CustomTextColor = List(Color.White.ToArgb().ToString(), Color.Black.ToArgb().ToString());
        settings.Save();
        return settings;
    }

    private static LabelBarControl Strip(StandIn ssms)
    {
        LabelBarControl strip = null;
        StandIn.WaitFor(() => (strip = ssms.Query.Controls.OfType<LabelBarControl>().FirstOrDefault(bar => bar.Visible)) != null);
        return strip;
    }

    /// <summary>Sets the rules' lists in the options, as the user does, and saves them.</summary>
    private static void EditRules(StandIn ssms, string[] servers, string[] isRegex, Color[] colors, DockStyle[] docks) =>
        ssms.RunWithDialog("ShowOptions", dialog =>
        {
            StandIn.EditList(dialog, "ServerName", servers);
            StandIn.EditList(dialog, "StripIsRegex", isRegex);
            StandIn.EditList(dialog, "StripColor", colors.Select(color => color.ToArgb().ToString()).ToArray());
            StandIn.EditList(dialog, "StripDock", docks.Select(dock => ((int)dock).ToString()).ToArray());
            dialog.DialogResult = DialogResult.OK;
        });

    /// <summary>The colour that the Object Explorer's side panel marks the server's node with.</summary>
    private static Color ServerMark(StandIn ssms)
    {
        Control marks = StandIn.All(ssms.App.MainWindow).Single(control => control.GetType().Name == "TreePanel");
        var image = new Bitmap(marks.Width, marks.Height);
        marks.DrawToBitmap(image, new Rectangle(Point.Empty, marks.Size));
        Rectangle node = ssms.App.MainWindow.ObjectExplorer.Nodes[0].Bounds;
        return image.GetPixel(marks.Width / 2, node.Top + node.Height / 2);
    }

    [Fact]
    public void RulesMadeInTheOptionsGiveQueryWindowsTheirStripAndItsMenuMovesIt()
    {
        WindowColoringSettings settings = WindowColoringSettings.Default;
        try
        {
            using (var ssms = new StandIn())
            {
                // Of two rules that match, the later one gives the strip; a name matches in any case.
                EditRules(ssms, new[] { "^local", "LocalHost" }, new[] { "True", "False" }, new[] { Color.Green, Color.Red }, new[] { DockStyle.Right, DockStyle.Top });
                ssms.App.RunCommand("File.NewQuery");
                LabelBarControl strip = Strip(ssms);
                Assert.Equal(Color.Red.ToArgb(), strip.GetEffectiveBackColor().ToArgb());
                Assert.Equal(DockStyle.Top, strip.Dock);

                strip.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "Dock left").PerformClick();
                StandIn.WaitFor(() => strip.Dock == DockStyle.Left);
                Assert.Equal(DockStyle.Left, strip.Dock);

                // A server name that the saved rules don't hold has no entry for the menu to change.
                ((TabColorContextMenu)strip.ContextMenuStrip).RememberServerIndex("elsewhere");
                strip.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "Dock top").PerformClick();
                Assert.Equal(((int)DockStyle.Left).ToString(), settings.StripDock[1]);
            }
            settings.Reload();
            using (var ssms = new StandIn())
            {
                Assert.Equal(DockStyle.Left, Strip(ssms).Dock);

                EditRules(ssms, new[] { "^local" }, new[] { "True" }, new[] { Color.Green }, new[] { DockStyle.Right });
                Assert.Equal(Color.Green.ToArgb(), WindowColorHelper.GetConnectionColor(StandIn.Connection).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), ServerMark(ssms).ToArgb());
                Assert.All(new[] { settings.StripIsRegex, settings.ColoringEnabled, settings.StripDock, settings.StripColor, settings.CustomText, settings.CustomTextColor },
                    list => Assert.Equal(1, list.Count));
            }
            settings.Reload();
            Assert.Equal(new[] { "^local" }, settings.ServerName.Cast<string>());
        }
        finally
        {
            settings.Reset();
            settings.Save();
        }
    }

    [Fact]
    public void RulesMatchByNameByExpressionOrNotAtAll()
    {
        WindowColoringSettings settings = Rules();
        try
        {
            var connection = new UIConnectionInfo { ServerName = "localhost", DatabaseName = "ssms" };
            Assert.Equal(Color.Red.ToArgb(), WindowColorHelper.GetConnectionColor(connection).ToArgb());
            connection.ServerName = "LocalHost,5432";
            Assert.Equal(Color.Green.ToArgb(), WindowColorHelper.GetConnectionColor(connection).ToArgb());
            connection.ServerName = "elsewhere";
            Assert.True(WindowColorHelper.GetConnectionColor(connection).IsEmpty);
            settings.ColoringEnabled = List("False", "True");
            connection.ServerName = "localhost";
            Assert.True(WindowColorHelper.GetConnectionColor(connection).IsEmpty);
        }
        finally
        {
            settings.Reset();
            settings.Save();
        }
    }
}
