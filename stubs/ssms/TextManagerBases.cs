// Stand-in bases for the text manager interfaces that the SSMS stand-in implements: every member
// throws NotSupportedException until the stand-in overrides it. Made from the interfaces of the
// Microsoft.VisualStudio.TextManager.Interop package.
using System;

public abstract class IVsTextViewBase : global::Microsoft.VisualStudio.TextManager.Interop.IVsTextView
{
    public virtual int Initialize(global::Microsoft.VisualStudio.TextManager.Interop.IVsTextLines pBuffer, IntPtr hwndParent, uint InitFlags, global::Microsoft.VisualStudio.TextManager.Interop.INITVIEW[] pInitView) => throw new NotSupportedException();
    public virtual int CloseView() => throw new NotSupportedException();
    public virtual int GetCaretPos(out int piLine, out int piColumn) { piLine = default; piColumn = default; throw new NotSupportedException(); }
    public virtual int SetCaretPos(int iLine, int iColumn) => throw new NotSupportedException();
    public virtual int GetSelectionSpan(global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] pSpan) => throw new NotSupportedException();
    public virtual int GetSelection(out int piAnchorLine, out int piAnchorCol, out int piEndLine, out int piEndCol) { piAnchorLine = default; piAnchorCol = default; piEndLine = default; piEndCol = default; throw new NotSupportedException(); }
    public virtual int SetSelection(int iAnchorLine, int iAnchorCol, int iEndLine, int iEndCol) => throw new NotSupportedException();
    public virtual global::Microsoft.VisualStudio.TextManager.Interop.TextSelMode GetSelectionMode() => throw new NotSupportedException();
    public virtual int SetSelectionMode(global::Microsoft.VisualStudio.TextManager.Interop.TextSelMode iSelMode) => throw new NotSupportedException();
    public virtual int ClearSelection(int fMoveToAnchor) => throw new NotSupportedException();
    public virtual int CenterLines(int iTopLine, int iCount) => throw new NotSupportedException();
    public virtual int GetSelectedText(out string pbstrText) { pbstrText = default; throw new NotSupportedException(); }
    public virtual int GetSelectionDataObject(out global::Microsoft.VisualStudio.OLE.Interop.IDataObject ppIDataObject) { ppIDataObject = default; throw new NotSupportedException(); }
    public virtual int GetTextStream(int iTopLine, int iTopCol, int iBottomLine, int iBottomCol, out string pbstrText) { pbstrText = default; throw new NotSupportedException(); }
    public virtual int GetBuffer(out global::Microsoft.VisualStudio.TextManager.Interop.IVsTextLines ppBuffer) { ppBuffer = default; throw new NotSupportedException(); }
    public virtual int SetBuffer(global::Microsoft.VisualStudio.TextManager.Interop.IVsTextLines pBuffer) => throw new NotSupportedException();
    public virtual IntPtr GetWindowHandle() => throw new NotSupportedException();
    public virtual int GetScrollInfo(int iBar, out int piMinUnit, out int piMaxUnit, out int piVisibleUnits, out int piFirstVisibleUnit) { piMinUnit = default; piMaxUnit = default; piVisibleUnits = default; piFirstVisibleUnit = default; throw new NotSupportedException(); }
    public virtual int SetScrollPosition(int iBar, int iFirstVisibleUnit) => throw new NotSupportedException();
    public virtual int AddCommandFilter(global::Microsoft.VisualStudio.OLE.Interop.IOleCommandTarget pNewCmdTarg, out global::Microsoft.VisualStudio.OLE.Interop.IOleCommandTarget ppNextCmdTarg) { ppNextCmdTarg = default; throw new NotSupportedException(); }
    public virtual int RemoveCommandFilter(global::Microsoft.VisualStudio.OLE.Interop.IOleCommandTarget pCmdTarg) => throw new NotSupportedException();
    public virtual int UpdateCompletionStatus(global::Microsoft.VisualStudio.TextManager.Interop.IVsCompletionSet pCompSet, uint dwFlags) => throw new NotSupportedException();
    public virtual int UpdateTipWindow(global::Microsoft.VisualStudio.TextManager.Interop.IVsTipWindow pTipWindow, uint dwFlags) => throw new NotSupportedException();
    public virtual int GetWordExtent(int iLine, int iCol, uint dwFlags, global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] pSpan) => throw new NotSupportedException();
    public virtual int RestrictViewRange(int iMinLine, int iMaxLine, global::Microsoft.VisualStudio.TextManager.Interop.IVsViewRangeClient pClient) => throw new NotSupportedException();
    public virtual int ReplaceTextOnLine(int iLine, int iStartCol, int iCharsToReplace, string pszNewText, int iNewLen) => throw new NotSupportedException();
    public virtual int GetLineAndColumn(int iPos, out int piLine, out int piIndex) { piLine = default; piIndex = default; throw new NotSupportedException(); }
    public virtual int GetNearestPosition(int iLine, int iCol, out int piPos, out int piVirtualSpaces) { piPos = default; piVirtualSpaces = default; throw new NotSupportedException(); }
    public virtual int UpdateViewFrameCaption() => throw new NotSupportedException();
    public virtual int CenterColumns(int iLine, int iLeftCol, int iColCount) => throw new NotSupportedException();
    public virtual int EnsureSpanVisible(global::Microsoft.VisualStudio.TextManager.Interop.TextSpan span) => throw new NotSupportedException();
    public virtual int PositionCaretForEditing(int iLine, int cIndentLevels) => throw new NotSupportedException();
    public virtual int GetPointOfLineColumn(int iLine, int iCol, global::Microsoft.VisualStudio.OLE.Interop.POINT[] ppt) => throw new NotSupportedException();
    public virtual int GetLineHeight(out int piLineHeight) { piLineHeight = default; throw new NotSupportedException(); }
    public virtual int HighlightMatchingBrace(uint dwFlags, uint cSpans, global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] rgBaseSpans) => throw new NotSupportedException();
    public virtual int SendExplicitFocus() => throw new NotSupportedException();
    public virtual int SetTopLine(int iBaseLine) => throw new NotSupportedException();
}

public abstract class IVsTextLinesBase : global::Microsoft.VisualStudio.TextManager.Interop.IVsTextLines
{
    public virtual int LockBuffer() => throw new NotSupportedException();
    public virtual int UnlockBuffer() => throw new NotSupportedException();
    public virtual int InitializeContent(string pszText, int iLength) => throw new NotSupportedException();
    public virtual int GetStateFlags(out uint pdwReadOnlyFlags) { pdwReadOnlyFlags = default; throw new NotSupportedException(); }
    public virtual int SetStateFlags(uint dwReadOnlyFlags) => throw new NotSupportedException();
    public virtual int GetPositionOfLine(int iLine, out int piPosition) { piPosition = default; throw new NotSupportedException(); }
    public virtual int GetPositionOfLineIndex(int iLine, int iIndex, out int piPosition) { piPosition = default; throw new NotSupportedException(); }
    public virtual int GetLineIndexOfPosition(int iPosition, out int piLine, out int piColumn) { piLine = default; piColumn = default; throw new NotSupportedException(); }
    public virtual int GetLengthOfLine(int iLine, out int piLength) { piLength = default; throw new NotSupportedException(); }
    public virtual int GetLineCount(out int piLineCount) { piLineCount = default; throw new NotSupportedException(); }
    public virtual int GetSize(out int piLength) { piLength = default; throw new NotSupportedException(); }
    public virtual int GetLanguageServiceID(out global::System.Guid pguidLangService) { pguidLangService = default; throw new NotSupportedException(); }
    public virtual int SetLanguageServiceID(ref global::System.Guid guidLangService) => throw new NotSupportedException();
    public virtual int GetUndoManager(out global::Microsoft.VisualStudio.OLE.Interop.IOleUndoManager ppUndoManager) { ppUndoManager = default; throw new NotSupportedException(); }
    public virtual int Reserved1() => throw new NotSupportedException();
    public virtual int Reserved2() => throw new NotSupportedException();
    public virtual int Reserved3() => throw new NotSupportedException();
    public virtual int Reserved4() => throw new NotSupportedException();
    public virtual int Reload(int fUndoable) => throw new NotSupportedException();
    public virtual int LockBufferEx(uint dwFlags) => throw new NotSupportedException();
    public virtual int UnlockBufferEx(uint dwFlags) => throw new NotSupportedException();
    public virtual int GetLastLineIndex(out int piLine, out int piIndex) { piLine = default; piIndex = default; throw new NotSupportedException(); }
    public virtual int Reserved5() => throw new NotSupportedException();
    public virtual int Reserved6() => throw new NotSupportedException();
    public virtual int Reserved7() => throw new NotSupportedException();
    public virtual int Reserved8() => throw new NotSupportedException();
    public virtual int Reserved9() => throw new NotSupportedException();
    public virtual int Reserved10() => throw new NotSupportedException();
    public virtual int GetMarkerData(int iTopLine, int iBottomLine, global::Microsoft.VisualStudio.TextManager.Interop.MARKERDATA[] pMarkerData) => throw new NotSupportedException();
    public virtual int ReleaseMarkerData(global::Microsoft.VisualStudio.TextManager.Interop.MARKERDATA[] pMarkerData) => throw new NotSupportedException();
    public virtual int GetLineData(int iLine, global::Microsoft.VisualStudio.TextManager.Interop.LINEDATA[] pLineData, global::Microsoft.VisualStudio.TextManager.Interop.MARKERDATA[] pMarkerData) => throw new NotSupportedException();
    public virtual int ReleaseLineData(global::Microsoft.VisualStudio.TextManager.Interop.LINEDATA[] pLineData) => throw new NotSupportedException();
    public virtual int GetLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, out string pbstrBuf) { pbstrBuf = default; throw new NotSupportedException(); }
    public virtual int CopyLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszBuf, ref int pcchBuf) => throw new NotSupportedException();
    public virtual int ReplaceLines(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszText, int iNewLen, global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] pChangedSpan) => throw new NotSupportedException();
    public virtual int CanReplaceLines(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, int iNewLen) => throw new NotSupportedException();
    public virtual int CreateLineMarker(int iMarkerType, int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, global::Microsoft.VisualStudio.TextManager.Interop.IVsTextMarkerClient pClient, global::Microsoft.VisualStudio.TextManager.Interop.IVsTextLineMarker[] ppMarker) => throw new NotSupportedException();
    public virtual int EnumMarkers(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, int iMarkerType, uint dwFlags, out global::Microsoft.VisualStudio.TextManager.Interop.IVsEnumLineMarkers ppEnum) { ppEnum = default; throw new NotSupportedException(); }
    public virtual int FindMarkerByLineIndex(int iMarkerType, int iStartingLine, int iStartingIndex, uint dwFlags, out global::Microsoft.VisualStudio.TextManager.Interop.IVsTextLineMarker ppMarker) { ppMarker = default; throw new NotSupportedException(); }
    public virtual int AdviseTextLinesEvents(global::Microsoft.VisualStudio.TextManager.Interop.IVsTextLinesEvents pSink, out uint pdwCookie) { pdwCookie = default; throw new NotSupportedException(); }
    public virtual int UnadviseTextLinesEvents(uint dwCookie) => throw new NotSupportedException();
    public virtual int GetPairExtents(global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] pSpanIn, global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] pSpanOut) => throw new NotSupportedException();
    public virtual int ReloadLines(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszText, int iNewLen, global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] pChangedSpan) => throw new NotSupportedException();
    public virtual int IVsTextLinesReserved1(int iLine, global::Microsoft.VisualStudio.TextManager.Interop.LINEDATA[] pLineData, int fAttributes) => throw new NotSupportedException();
    public virtual int GetLineDataEx(uint dwFlags, int iLine, int iStartIndex, int iEndIndex, global::Microsoft.VisualStudio.TextManager.Interop.LINEDATAEX[] pLineData, global::Microsoft.VisualStudio.TextManager.Interop.MARKERDATA[] pMarkerData) => throw new NotSupportedException();
    public virtual int ReleaseLineDataEx(global::Microsoft.VisualStudio.TextManager.Interop.LINEDATAEX[] pLineData) => throw new NotSupportedException();
    public virtual int CreateEditPoint(int iLine, int iIndex, out object ppEditPoint) { ppEditPoint = default; throw new NotSupportedException(); }
    public virtual int ReplaceLinesEx(uint dwFlags, int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszText, int iNewLen, global::Microsoft.VisualStudio.TextManager.Interop.TextSpan[] pChangedSpan) => throw new NotSupportedException();
    public virtual int CreateTextPoint(int iLine, int iIndex, out object ppTextPoint) { ppTextPoint = default; throw new NotSupportedException(); }
}

