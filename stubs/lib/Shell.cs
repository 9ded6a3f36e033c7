// Stand-in for SSMS's shell services (not served): what the add-in's host reads of SSMS beyond
// EnvDTE. The SSMS stand-in implements it and hands it out through its service provider.
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public abstract class ShellServices
    {
        /// <summary>The main window, the owner of the add-in's dialogs.</summary>
        public abstract IWin32Window MainWindow { get; }

        /// <summary>The connection of a query window, or null.</summary>
        public abstract UIConnectionInfo GetConnection(EnvDTE.Window window);
    }
}
