using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;

/// <summary>
/// The add-in's one host object: what SSMS offers the feature modules. A module reaches it as
/// Host; other classes as Host.Current, the host of the running add-in.
/// </summary>
public sealed class Host
{
    private readonly ShellServices shell;

    public Host(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
        DTE = (DTE)serviceProvider.GetService(typeof(DTE));
        MenuCommands = (IMenuCommandService)serviceProvider.GetService(typeof(IMenuCommandService));
        shell = (ShellServices)serviceProvider.GetService(typeof(ShellServices));
        Ide = new IdeServices(this);
        Current = this;
    }

    public static Host Current { get; private set; }

    public IServiceProvider ServiceProvider { get; }

    public DTE DTE { get; }

    /// <summary>Where the modules' commands are listed, as verbs.</summary>
    public IMenuCommandService MenuCommands { get; }

    public IdeServices Ide { get; }

    /// <summary>The owner of the add-in's windows.</summary>
    public IWin32Window MainWindow => shell.MainWindow;

    /// <summary>The text of a window's document, or null for a window without text.</summary>
    public TextDocument GetTextDocument(Window window) => window?.Document?.Object("TextDocument") as TextDocument;

    public sealed class IdeServices
    {
        private readonly Host host;

        internal IdeServices(Host host) => this.host = host;

        /// <summary>The connection of the active query window.</summary>
        public UIConnectionInfo CurrentConnection => host.shell.GetConnection(host.DTE.ActiveWindow);

        public Window GetActiveWindow() => host.DTE.ActiveWindow;
    }
}
