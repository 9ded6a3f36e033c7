/*
 * Holds one saved favorite connection: its connection info, plus an identifier, a sort position, a
 * display color and a timestamp.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using System.Xml.Serialization;
using SSMSToolsPackFeatures.FavoriteConnections;

/// <summary>
/// Represents a stored favorite connection.
/// </summary>
internal sealed class ConnectionHolder
{
    public Guid Id;
    public int Order;
    public UIConnectionInfo Connection;
    public Color Color;
    public DateTime Timestamp;
}
