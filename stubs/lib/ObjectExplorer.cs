// Stand-in for SSMS's Object Explorer types (not served), with the members the add-in calls.

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    /// <summary>An Object Explorer node that draws its own icon.</summary>
    public interface INodeWithIcon
    {
        System.Drawing.Icon Icon { get; }
        System.Drawing.Icon SelectedIcon { get; }
        int State { get; }
    }
}
