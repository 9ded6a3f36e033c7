using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.FavoriteConnections;
using Xunit;

public class FavoriteConnectionsTests
{
    private static List<ServerInfoPanel> Tiles(StandIn ssms) =>
        StandIn.All((Control)ssms.App.Dte.Windows.Item("Favorite Connections").Object).OfType<ServerInfoPanel>().ToList();

    // The tiles' controls are known by their names: e server, d login, and so on.

    [Fact]
    public void AFavoriteKeepsItsTileAcrossAStartAndOpensQueriesOnItsConnection()
    {
        FavoriteConnectionsSettings settings = FavoriteConnectionsSettings.Instance();
        settings.Reset();
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.App.RunCommand("TrySaveConnection");
                ServerInfoPanel tile = Tiles(ssms).Single();
                Assert.Equal(new[] { StandIn.Connection.ServerName, StandIn.Connection.UserName, StandIn.Connection.DatabaseName },
                    new[] { "e", "d", "g" }.Select(name => StandIn.All(tile).Single(control => control.Name == name).Text));
            }
            settings.Reload();
            using (var ssms = new StandIn())
            {
                ServerInfoPanel tile = Tiles(ssms).Single();
                StandIn.All(tile).OfType<Button>().Single(button => button.Name == "a").PerformClick();
                Assert.Equal(2, ssms.App.MainWindow.Queries.Count());
                Assert.Equal(StandIn.Connection.DatabaseName, ssms.Query.Connection.DatabaseName);

                StandIn.WithDialog(() => StandIn.All(tile).OfType<Button>().Single(button => button.Name == "j").PerformClick(),
                    question => question.DialogResult = DialogResult.Yes);
                Assert.Empty(Tiles(ssms));
            }
            settings.Reload();
            Assert.Equal("<FavoriteConnections />", settings.ConnList);
        }
        finally
        {
            settings.Reset();
        }
    }
}
