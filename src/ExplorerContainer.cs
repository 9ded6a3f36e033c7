using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.FavoriteConnections;

/// <summary>
/// The favorites pane: one tile a favorite connection, in the order of ConnList, where the tiles
/// can be dragged into another order.
/// </summary>
internal sealed class ExplorerContainer : UserControl
{
    private readonly FlowLayoutPanel tiles = new FlowLayoutPanel
    {
        Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, AllowDrop = true,
    };

    public ExplorerContainer()
    {
        Controls.Add(tiles);
        tiles.DragOver += (sender, e) => e.Effect = e.Data.GetDataPresent(typeof(ServerInfoPanel)) ? DragDropEffects.Move : DragDropEffects.None;
        tiles.DragDrop += (sender, e) =>
        {
            var tile = (ServerInfoPanel)e.Data.GetData(typeof(ServerInfoPanel));
            Control target = tiles.GetChildAtPoint(tiles.PointToClient(new Point(e.X, e.Y)));
            tiles.Controls.SetChildIndex(tile, target == null ? tiles.Controls.Count - 1 : tiles.Controls.GetChildIndex(target));
            // Mono hands the drop on after DoDragDrop has returned, so the order is kept here.
            this.SaveFavorites();
        };
        LoadFavorites();
    }

    /// <summary>Adds a favorite's tile, and keeps the list.</summary>
    public void AddFavorite(ConnectionHolder connection)
    {
        connection.Id = Guid.NewGuid();
        connection.Timestamp = DateTime.Now;
        tiles.Controls.Add(new ServerInfoPanel(connection));
        SaveFavorites();
    }

    /// <summary>Takes a favorite's tile away, and keeps the list.</summary>
    public void RemoveFavorite(ConnectionHolder connection)
    {
        tiles.Controls.Remove(tiles.Controls.OfType<ServerInfoPanel>().Single(tile => tile.GetConnection().Id == connection.Id));
        SaveFavorites();
    }

    /// <summary>Keeps the favorites in the tiles' order.</summary>
    public void SaveFavorites()
    {
        var list = new XElement("FavoriteConnections", tiles.Controls.OfType<ServerInfoPanel>().Select((tile, order) =>
        {
            ConnectionHolder holder = tile.GetConnection();
            holder.Order = order;
            return new XElement("Connection",
                new XAttribute("Id", holder.Id), new XAttribute("Order", order), new XAttribute("Server", holder.Connection.ServerName),
                new XAttribute("Database", holder.Connection.DatabaseName ?? ""), new XAttribute("User", holder.Connection.UserName ?? ""),
                new XAttribute("Password", holder.Connection.Password ?? ""), new XAttribute("Color", holder.Color.ToArgb()),
                new XAttribute("Timestamp", holder.Timestamp.Ticks));
        }));
        FavoriteConnectionsSettings.Instance().ConnList = list.ToString();
        FavoriteConnectionsSettings.Instance().Save();
    }

    /// <summary>Shows the tiles of the kept favorites.</summary>
    public void LoadFavorites()
    {
        tiles.Controls.Clear();
        foreach (XElement element in XElement.Parse(FavoriteConnectionsSettings.Instance().ConnList).Elements("Connection").OrderBy(element => (int)element.Attribute("Order")))
        {
            tiles.Controls.Add(new ServerInfoPanel(new ConnectionHolder
            {
                Id = (Guid)element.Attribute("Id"),
                Order = (int)element.Attribute("Order"),
                Connection = new UIConnectionInfo
                {
                    ServerName = (string)element.Attribute("Server"),
                    DatabaseName = (string)element.Attribute("Database"),
                    UserName = (string)element.Attribute("User"),
                    Password = (string)element.Attribute("Password"),
                },
                Color = Color.FromArgb((int)element.Attribute("Color")),
                Timestamp = new DateTime((long)element.Attribute("Timestamp")),
            }));
        }
    }
}
