// Stand-in base for the IVsWindowFrame interface that the window manager stand-in implements: every
// member throws NotSupportedException until it is overridden. Made from the interface of the
// Microsoft.VisualStudio.Shell.Interop package.
using System;

namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public abstract class WindowFrameBase : global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame
    {
        public virtual int Show() => throw new NotSupportedException();
        public virtual int Hide() => throw new NotSupportedException();
        public virtual int IsVisible() => throw new NotSupportedException();
        public virtual int ShowNoActivate() => throw new NotSupportedException();
        public virtual int CloseFrame(uint grfSaveOptions) => throw new NotSupportedException();
        public virtual int SetFramePos(global::Microsoft.VisualStudio.Shell.Interop.VSSETFRAMEPOS dwSFP, ref global::System.Guid rguidRelativeTo, int x, int y, int cx, int cy) => throw new NotSupportedException();
        public virtual int GetFramePos(global::Microsoft.VisualStudio.Shell.Interop.VSSETFRAMEPOS[] pdwSFP, out global::System.Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy) { pguidRelativeTo = default; px = default; py = default; pcx = default; pcy = default; throw new NotSupportedException(); }
        public virtual int GetProperty(int propid, out object pvar) { pvar = default; throw new NotSupportedException(); }
        public virtual int SetProperty(int propid, object var) => throw new NotSupportedException();
        public virtual int GetGuidProperty(int propid, out global::System.Guid pguid) { pguid = default; throw new NotSupportedException(); }
        public virtual int SetGuidProperty(int propid, ref global::System.Guid rguid) => throw new NotSupportedException();
        public virtual int QueryViewInterface(ref global::System.Guid riid, out IntPtr ppv) { ppv = default; throw new NotSupportedException(); }
        public virtual int IsOnScreen(out int pfOnScreen) { pfOnScreen = default; throw new NotSupportedException(); }
    }

}
