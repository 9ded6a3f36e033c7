// Stand-in for Visual Studio's shell internals (not served): the window manager's types that the
// add-in names, with the members it calls. In Visual Studio these are WPF elements.
using System.Windows;

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    /// <summary>A document tab of the window manager.</summary>
    public class GroupControlTabItem : DependencyObject
    {
        public object DataContext { get; set; }
    }
}
