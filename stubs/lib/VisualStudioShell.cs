// Stand-in for Visual Studio's shell internals (not served): the window manager's types that the
// add-in names, with the members it calls. In Visual Studio these are WPF elements; here they are a
// plain model of the document tabs, which the SSMS stand-in shows: a change of a title, of the
// selected tab or of the tabs' order raises Changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewElement
    {
        public ViewGroup Parent { get; set; }
    }

    /// <summary>A document tab.</summary>
    public class View : ViewElement
    {
        /// <summary>The tab's title, a WindowFrameTitle for a document window.</summary>
        public object Title { get; set; }

        /// <summary>What the tab shows.</summary>
        public object Content { get; set; }
    }

    /// <summary>The tabs of one group, in their order.</summary>
    public class ViewGroup : ViewElement
    {
        private ViewElement selectedElement;

        public List<ViewElement> Children { get; } = new List<ViewElement>();

        public IEnumerable<ViewElement> VisibleChildren => Children;

        public ViewElement SelectedElement
        {
            get => selectedElement;
            set
            {
                selectedElement = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler Changed;

        internal void RaiseChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class ViewManager
    {
        public static ViewManager Instance { get; set; }

        public View ActiveView { get; set; }
    }

    public static class DockOperations
    {
        /// <summary>Moves a tab to an index among the tabs of its group.</summary>
        public static void MoveTab(ViewElement element, int index, bool activate)
        {
            ViewGroup group = element.Parent;
            group.Children.Remove(element);
            group.Children.Insert(Math.Min(index, group.Children.Count), element);
            if (activate)
                group.SelectedElement = element;
            else
                group.RaiseChanged();
        }
    }
}

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    /// <summary>A document tab of the window manager.</summary>
    public class GroupControlTabItem : DependencyObject
    {
        public object DataContext { get; set; }
    }

    public class DockTarget : DependencyObject
    {
        public object Child { get; set; }
    }

    public class ReorderTabPanel : DependencyObject
    {
        public List<DependencyObject> Children { get; } = new List<DependencyObject>();
    }
}

namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    using Microsoft.VisualStudio.PlatformUI.Shell;

    /// <summary>A document tab's title.</summary>
    public class WindowFrameTitle
    {
        private string title;

        public string Title
        {
            get => title;
            set
            {
                title = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public string AnnotatedTitle { get; set; }

        public event EventHandler Changed;

        public override string ToString() => Title;
    }

    /// <summary>A document window's frame.</summary>
    public class WindowFrame : WindowFrameBase
    {
        private string overrideCaption;

        public WindowFrame(View frameView) => FrameView = frameView;

        public View FrameView { get; }

        /// <summary>A caption that replaces the window's own.</summary>
        public string OverrideCaption
        {
            get => overrideCaption;
            set
            {
                overrideCaption = value;
                ((WindowFrameTitle)FrameView.Title).Title = value;
            }
        }
    }
}

namespace Microsoft.VisualStudio.Platform.WindowManagement.DTE
{
    /// <summary>A window of Visual Studio's own DTE; the SSMS stand-in's windows are not.</summary>
    public abstract class WindowBase
    {
    }
}
