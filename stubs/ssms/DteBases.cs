// Stand-in bases for the EnvDTE interfaces that the SSMS stand-in implements: every member throws
// NotSupportedException until the stand-in overrides it, so that what nothing calls is not written.
// Made from the interfaces of the envdte package.
using System;

public abstract class DTEBase : global::EnvDTE.DTE
{
    public virtual string Name { get => throw new NotSupportedException(); }
    public virtual string FileName { get => throw new NotSupportedException(); }
    public virtual string Version { get => throw new NotSupportedException(); }
    public virtual object CommandBars { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Windows Windows { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Events Events { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.AddIns AddIns { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Window MainWindow { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Window ActiveWindow { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.vsDisplay DisplayMode { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Solution Solution { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Commands Commands { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Properties get_Properties(string Category, string Page) => throw new NotSupportedException();
    public virtual global::EnvDTE.SelectedItems SelectedItems { get => throw new NotSupportedException(); }
    public virtual string CommandLineArguments { get => throw new NotSupportedException(); }
    public virtual bool get_IsOpenFile(string ViewKind, string FileName) => throw new NotSupportedException();
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual int LocaleID { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.WindowConfigurations WindowConfigurations { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Documents Documents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Document ActiveDocument { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Globals Globals { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.StatusBar StatusBar { get => throw new NotSupportedException(); }
    public virtual string FullName { get => throw new NotSupportedException(); }
    public virtual bool UserControl { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.ObjectExtenders ObjectExtenders { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Find Find { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.vsIDEMode Mode { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.ItemOperations ItemOperations { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.UndoContext UndoContext { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Macros Macros { get => throw new NotSupportedException(); }
    public virtual object ActiveSolutionProjects { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE MacrosIDE { get => throw new NotSupportedException(); }
    public virtual string RegistryRoot { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE Application { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.ContextAttributes ContextAttributes { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.SourceControl SourceControl { get => throw new NotSupportedException(); }
    public virtual bool SuppressUI { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Debugger Debugger { get => throw new NotSupportedException(); }
    public virtual string Edition { get => throw new NotSupportedException(); }
    public virtual void Quit() => throw new NotSupportedException();
    public virtual object GetObject(string Name) => throw new NotSupportedException();
    public virtual global::EnvDTE.Window OpenFile(string ViewKind, string FileName) => throw new NotSupportedException();
    public virtual void ExecuteCommand(string CommandName, string CommandArgs) => throw new NotSupportedException();
    public virtual global::EnvDTE.wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) => throw new NotSupportedException();
    public virtual string SatelliteDllPath(string Path, string Name) => throw new NotSupportedException();
}

public abstract class WindowBase : global::EnvDTE80.Window2
{
    public virtual global::EnvDTE.Windows Collection { get => throw new NotSupportedException(); }
    public virtual bool Visible { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual int Left { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual int Top { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual int Width { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual int Height { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.vsWindowState WindowState { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.vsWindowType Type { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.LinkedWindows LinkedWindows { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Window LinkedWindowFrame { get => throw new NotSupportedException(); }
    public virtual IntPtr HWnd { get => throw new NotSupportedException(); }
    public virtual string Kind { get => throw new NotSupportedException(); }
    public virtual string ObjectKind { get => throw new NotSupportedException(); }
    public virtual object Object { get => throw new NotSupportedException(); }
    public virtual object get_DocumentData(string bstrWhichData) => throw new NotSupportedException();
    public virtual global::EnvDTE.ProjectItem ProjectItem { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Project Project { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Document Document { get => throw new NotSupportedException(); }
    public virtual object Selection { get => throw new NotSupportedException(); }
    public virtual bool Linkable { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual string Caption { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual bool IsFloating { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual bool AutoHides { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.ContextAttributes ContextAttributes { get => throw new NotSupportedException(); }
    public virtual object CommandBars { get => throw new NotSupportedException(); }
    public virtual void SetFocus() => throw new NotSupportedException();
    public virtual void SetKind(global::EnvDTE.vsWindowType eKind) => throw new NotSupportedException();
    public virtual void Detach() => throw new NotSupportedException();
    public virtual void Attach(IntPtr lWindowHandle) => throw new NotSupportedException();
    public virtual void Activate() => throw new NotSupportedException();
    public virtual void Close(global::EnvDTE.vsSaveChanges SaveChanges) => throw new NotSupportedException();
    public virtual void SetSelectionContainer(ref object[] Objects) => throw new NotSupportedException();
    public virtual void SetTabPicture(object Picture) => throw new NotSupportedException();
}

public abstract class WindowsBase : global::EnvDTE80.Windows2
{
    public virtual int Count { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE Parent { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Window Item(object index) => throw new NotSupportedException();
    public virtual global::System.Collections.IEnumerator GetEnumerator() => throw new NotSupportedException();
    public virtual global::EnvDTE.Window CreateToolWindow(global::EnvDTE.AddIn AddInInst, string ProgID, string Caption, string GuidPosition, ref object DocObj) => throw new NotSupportedException();
    public virtual global::EnvDTE.Window CreateLinkedWindowFrame(global::EnvDTE.Window Window1, global::EnvDTE.Window Window2, global::EnvDTE.vsLinkedWindowType Link) => throw new NotSupportedException();
    public virtual global::EnvDTE.Window CreateToolWindow2(global::EnvDTE.AddIn Addin, string Assembly, string Class, string Caption, string GuidPosition, ref object ControlObject) => throw new NotSupportedException();
}

public abstract class DocumentBase : global::EnvDTE.Document
{
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual string Kind { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Documents Collection { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Window ActiveWindow { get => throw new NotSupportedException(); }
    public virtual string FullName { get => throw new NotSupportedException(); }
    public virtual string Name { get => throw new NotSupportedException(); }
    public virtual string Path { get => throw new NotSupportedException(); }
    public virtual bool ReadOnly { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual bool Saved { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Windows Windows { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.ProjectItem ProjectItem { get => throw new NotSupportedException(); }
    public virtual object Selection { get => throw new NotSupportedException(); }
    public virtual object get_Extender(string ExtenderName) => throw new NotSupportedException();
    public virtual object ExtenderNames { get => throw new NotSupportedException(); }
    public virtual string ExtenderCATID { get => throw new NotSupportedException(); }
    public virtual int IndentSize { get => throw new NotSupportedException(); }
    public virtual string Language { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual int TabSize { get => throw new NotSupportedException(); }
    public virtual string Type { get => throw new NotSupportedException(); }
    public virtual void Activate() => throw new NotSupportedException();
    public virtual void Close(global::EnvDTE.vsSaveChanges Save) => throw new NotSupportedException();
    public virtual global::EnvDTE.Window NewWindow() => throw new NotSupportedException();
    public virtual bool Redo() => throw new NotSupportedException();
    public virtual bool Undo() => throw new NotSupportedException();
    public virtual global::EnvDTE.vsSaveStatus Save(string FileName) => throw new NotSupportedException();
    public virtual object Object(string ModelKind) => throw new NotSupportedException();
    public virtual void PrintOut() => throw new NotSupportedException();
    public virtual void ClearBookmarks() => throw new NotSupportedException();
    public virtual bool MarkText(string Pattern, int Flags) => throw new NotSupportedException();
    public virtual bool ReplaceText(string FindText, string ReplaceText, int Flags) => throw new NotSupportedException();
}

public abstract class DocumentsBase : global::EnvDTE.Documents
{
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE Parent { get => throw new NotSupportedException(); }
    public virtual int Count { get => throw new NotSupportedException(); }
    public virtual global::System.Collections.IEnumerator GetEnumerator() => throw new NotSupportedException();
    public virtual global::EnvDTE.Document Item(object index) => throw new NotSupportedException();
    public virtual global::EnvDTE.Document Add(string Kind) => throw new NotSupportedException();
    public virtual void CloseAll(global::EnvDTE.vsSaveChanges Save) => throw new NotSupportedException();
    public virtual void SaveAll() => throw new NotSupportedException();
    public virtual global::EnvDTE.Document Open(string PathName, string Kind, bool ReadOnly) => throw new NotSupportedException();
}

public abstract class TextDocumentBase : global::EnvDTE.TextDocument
{
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Document Parent { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextSelection Selection { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextPoint StartPoint { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextPoint EndPoint { get => throw new NotSupportedException(); }
    public virtual string Language { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual string Type { get => throw new NotSupportedException(); }
    public virtual int IndentSize { get => throw new NotSupportedException(); }
    public virtual int TabSize { get => throw new NotSupportedException(); }
    public virtual void ClearBookmarks() => throw new NotSupportedException();
    public virtual bool MarkText(string Pattern, int vsFindOptionsValue) => throw new NotSupportedException();
    public virtual bool ReplacePattern(string Pattern, string Replace, int vsFindOptionsValue, ref global::EnvDTE.TextRanges Tags) => throw new NotSupportedException();
    public virtual global::EnvDTE.EditPoint CreateEditPoint(global::EnvDTE.TextPoint TextPoint) => throw new NotSupportedException();
    public virtual bool ReplaceText(string FindText, string ReplaceText, int vsFindOptionsValue) => throw new NotSupportedException();
    public virtual void PrintOut() => throw new NotSupportedException();
}

public abstract class PointBase : global::EnvDTE.EditPoint, global::EnvDTE.VirtualPoint
{
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextDocument Parent { get => throw new NotSupportedException(); }
    public virtual int Line { get => throw new NotSupportedException(); }
    public virtual int LineCharOffset { get => throw new NotSupportedException(); }
    public virtual int AbsoluteCharOffset { get => throw new NotSupportedException(); }
    public virtual int DisplayColumn { get => throw new NotSupportedException(); }
    public virtual bool AtEndOfDocument { get => throw new NotSupportedException(); }
    public virtual bool AtStartOfDocument { get => throw new NotSupportedException(); }
    public virtual bool AtEndOfLine { get => throw new NotSupportedException(); }
    public virtual bool AtStartOfLine { get => throw new NotSupportedException(); }
    public virtual int LineLength { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.CodeElement get_CodeElement(global::EnvDTE.vsCMElement Scope) => throw new NotSupportedException();
    public virtual bool EqualTo(global::EnvDTE.TextPoint Point) => throw new NotSupportedException();
    public virtual bool LessThan(global::EnvDTE.TextPoint Point) => throw new NotSupportedException();
    public virtual bool GreaterThan(global::EnvDTE.TextPoint Point) => throw new NotSupportedException();
    public virtual bool TryToShow(global::EnvDTE.vsPaneShowHow How, object PointOrCount) => throw new NotSupportedException();
    public virtual global::EnvDTE.EditPoint CreateEditPoint() => throw new NotSupportedException();
    public virtual void CharLeft(int Count) => throw new NotSupportedException();
    public virtual void CharRight(int Count) => throw new NotSupportedException();
    public virtual void EndOfLine() => throw new NotSupportedException();
    public virtual void StartOfLine() => throw new NotSupportedException();
    public virtual void EndOfDocument() => throw new NotSupportedException();
    public virtual void StartOfDocument() => throw new NotSupportedException();
    public virtual void WordLeft(int Count) => throw new NotSupportedException();
    public virtual void WordRight(int Count) => throw new NotSupportedException();
    public virtual void LineUp(int Count) => throw new NotSupportedException();
    public virtual void LineDown(int Count) => throw new NotSupportedException();
    public virtual void MoveToPoint(global::EnvDTE.TextPoint Point) => throw new NotSupportedException();
    public virtual void MoveToLineAndOffset(int Line, int Offset) => throw new NotSupportedException();
    public virtual void MoveToAbsoluteOffset(int Offset) => throw new NotSupportedException();
    public virtual void SetBookmark() => throw new NotSupportedException();
    public virtual void ClearBookmark() => throw new NotSupportedException();
    public virtual bool NextBookmark() => throw new NotSupportedException();
    public virtual bool PreviousBookmark() => throw new NotSupportedException();
    public virtual void PadToColumn(int Column) => throw new NotSupportedException();
    public virtual void Insert(string Text) => throw new NotSupportedException();
    public virtual void InsertFromFile(string File) => throw new NotSupportedException();
    public virtual string GetText(object PointOrCount) => throw new NotSupportedException();
    public virtual string GetLines(int Start, int ExclusiveEnd) => throw new NotSupportedException();
    public virtual void Copy(object PointOrCount, bool Append) => throw new NotSupportedException();
    public virtual void Cut(object PointOrCount, bool Append) => throw new NotSupportedException();
    public virtual void Delete(object PointOrCount) => throw new NotSupportedException();
    public virtual void Paste() => throw new NotSupportedException();
    public virtual bool ReadOnly(object PointOrCount) => throw new NotSupportedException();
    public virtual bool FindPattern(string Pattern, int vsFindOptionsValue, ref global::EnvDTE.EditPoint EndPoint, ref global::EnvDTE.TextRanges Tags) => throw new NotSupportedException();
    public virtual bool ReplacePattern(global::EnvDTE.TextPoint Point, string Pattern, string Replace, int vsFindOptionsValue, ref global::EnvDTE.TextRanges Tags) => throw new NotSupportedException();
    public virtual void Indent(global::EnvDTE.TextPoint Point, int Count) => throw new NotSupportedException();
    public virtual void Unindent(global::EnvDTE.TextPoint Point, int Count) => throw new NotSupportedException();
    public virtual void SmartFormat(global::EnvDTE.TextPoint Point) => throw new NotSupportedException();
    public virtual void OutlineSection(object PointOrCount) => throw new NotSupportedException();
    public virtual void ReplaceText(object PointOrCount, string Text, int Flags) => throw new NotSupportedException();
    public virtual void ChangeCase(object PointOrCount, global::EnvDTE.vsCaseOptions How) => throw new NotSupportedException();
    public virtual void DeleteWhitespace(global::EnvDTE.vsWhitespaceOptions Direction) => throw new NotSupportedException();
    public virtual int VirtualCharOffset { get => throw new NotSupportedException(); }
    public virtual int VirtualDisplayColumn { get => throw new NotSupportedException(); }
}

public abstract class TextSelectionBase : global::EnvDTE.TextSelection
{
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextDocument Parent { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.VirtualPoint AnchorPoint { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.VirtualPoint ActivePoint { get => throw new NotSupportedException(); }
    public virtual int AnchorColumn { get => throw new NotSupportedException(); }
    public virtual int BottomLine { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.VirtualPoint BottomPoint { get => throw new NotSupportedException(); }
    public virtual int CurrentColumn { get => throw new NotSupportedException(); }
    public virtual int CurrentLine { get => throw new NotSupportedException(); }
    public virtual bool IsEmpty { get => throw new NotSupportedException(); }
    public virtual bool IsActiveEndGreater { get => throw new NotSupportedException(); }
    public virtual string Text { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual int TopLine { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.VirtualPoint TopPoint { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextPane TextPane { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.vsSelectionMode Mode { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextRanges TextRanges { get => throw new NotSupportedException(); }
    public virtual void ChangeCase(global::EnvDTE.vsCaseOptions How) => throw new NotSupportedException();
    public virtual void CharLeft(bool Extend, int Count) => throw new NotSupportedException();
    public virtual void CharRight(bool Extend, int Count) => throw new NotSupportedException();
    public virtual void ClearBookmark() => throw new NotSupportedException();
    public virtual void Collapse() => throw new NotSupportedException();
    public virtual void OutlineSection() => throw new NotSupportedException();
    public virtual void Copy() => throw new NotSupportedException();
    public virtual void Cut() => throw new NotSupportedException();
    public virtual void Paste() => throw new NotSupportedException();
    public virtual void Delete(int Count) => throw new NotSupportedException();
    public virtual void DeleteLeft(int Count) => throw new NotSupportedException();
    public virtual void DeleteWhitespace(global::EnvDTE.vsWhitespaceOptions Direction) => throw new NotSupportedException();
    public virtual void EndOfLine(bool Extend) => throw new NotSupportedException();
    public virtual void StartOfLine(global::EnvDTE.vsStartOfLineOptions Where, bool Extend) => throw new NotSupportedException();
    public virtual void EndOfDocument(bool Extend) => throw new NotSupportedException();
    public virtual void StartOfDocument(bool Extend) => throw new NotSupportedException();
    public virtual bool FindPattern(string Pattern, int vsFindOptionsValue, ref global::EnvDTE.TextRanges Tags) => throw new NotSupportedException();
    public virtual bool ReplacePattern(string Pattern, string Replace, int vsFindOptionsValue, ref global::EnvDTE.TextRanges Tags) => throw new NotSupportedException();
    public virtual bool FindText(string Pattern, int vsFindOptionsValue) => throw new NotSupportedException();
    public virtual bool ReplaceText(string Pattern, string Replace, int vsFindOptionsValue) => throw new NotSupportedException();
    public virtual void GotoLine(int Line, bool Select) => throw new NotSupportedException();
    public virtual void Indent(int Count) => throw new NotSupportedException();
    public virtual void Unindent(int Count) => throw new NotSupportedException();
    public virtual void Insert(string Text, int vsInsertFlagsCollapseToEndValue) => throw new NotSupportedException();
    public virtual void InsertFromFile(string File) => throw new NotSupportedException();
    public virtual void LineDown(bool Extend, int Count) => throw new NotSupportedException();
    public virtual void LineUp(bool Extend, int Count) => throw new NotSupportedException();
    public virtual void MoveToPoint(global::EnvDTE.TextPoint Point, bool Extend) => throw new NotSupportedException();
    public virtual void MoveToLineAndOffset(int Line, int Offset, bool Extend) => throw new NotSupportedException();
    public virtual void MoveToAbsoluteOffset(int Offset, bool Extend) => throw new NotSupportedException();
    public virtual void NewLine(int Count) => throw new NotSupportedException();
    public virtual void SetBookmark() => throw new NotSupportedException();
    public virtual bool NextBookmark() => throw new NotSupportedException();
    public virtual bool PreviousBookmark() => throw new NotSupportedException();
    public virtual void PadToColumn(int Column) => throw new NotSupportedException();
    public virtual void SmartFormat() => throw new NotSupportedException();
    public virtual void SelectAll() => throw new NotSupportedException();
    public virtual void SelectLine() => throw new NotSupportedException();
    public virtual void SwapAnchor() => throw new NotSupportedException();
    public virtual void Tabify() => throw new NotSupportedException();
    public virtual void Untabify() => throw new NotSupportedException();
    public virtual void WordLeft(bool Extend, int Count) => throw new NotSupportedException();
    public virtual void WordRight(bool Extend, int Count) => throw new NotSupportedException();
    public virtual void Backspace(int Count) => throw new NotSupportedException();
    public virtual void Cancel() => throw new NotSupportedException();
    public virtual void DestructiveInsert(string Text) => throw new NotSupportedException();
    public virtual void MoveTo(int Line, int Column, bool Extend) => throw new NotSupportedException();
    public virtual void MoveToDisplayColumn(int Line, int Column, bool Extend) => throw new NotSupportedException();
    public virtual void PageUp(bool Extend, int Count) => throw new NotSupportedException();
    public virtual void PageDown(bool Extend, int Count) => throw new NotSupportedException();
}

public abstract class EventsBase : global::EnvDTE.Events
{
    public virtual global::EnvDTE.CommandBarEvents get_CommandBarEvents(object CommandBarControl) => throw new NotSupportedException();
    public virtual global::EnvDTE.CommandEvents get_CommandEvents(string Guid, int ID) => throw new NotSupportedException();
    public virtual global::EnvDTE.SelectionEvents SelectionEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.SolutionEvents SolutionEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.BuildEvents BuildEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.WindowEvents get_WindowEvents(global::EnvDTE.Window WindowFilter) => throw new NotSupportedException();
    public virtual global::EnvDTE.OutputWindowEvents get_OutputWindowEvents(string Pane) => throw new NotSupportedException();
    public virtual global::EnvDTE.FindEvents FindEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TaskListEvents get_TaskListEvents(string Filter) => throw new NotSupportedException();
    public virtual global::EnvDTE.DTEEvents DTEEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DocumentEvents get_DocumentEvents(global::EnvDTE.Document Document) => throw new NotSupportedException();
    public virtual global::EnvDTE.ProjectItemsEvents SolutionItemsEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.ProjectItemsEvents MiscFilesEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DebuggerEvents DebuggerEvents { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.TextEditorEvents get_TextEditorEvents(global::EnvDTE.TextDocument TextDocumentFilter) => throw new NotSupportedException();
    public virtual object GetObject(string Name) => throw new NotSupportedException();
}

public abstract class CommandEventsBase : global::EnvDTE.CommandEvents
{
    public virtual event global::EnvDTE._dispCommandEvents_BeforeExecuteEventHandler BeforeExecute { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
    public virtual event global::EnvDTE._dispCommandEvents_AfterExecuteEventHandler AfterExecute { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
}

public abstract class DTEEventsBase : global::EnvDTE.DTEEvents
{
    public virtual event global::EnvDTE._dispDTEEvents_OnStartupCompleteEventHandler OnStartupComplete { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
    public virtual event global::EnvDTE._dispDTEEvents_OnBeginShutdownEventHandler OnBeginShutdown { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
    public virtual event global::EnvDTE._dispDTEEvents_ModeChangedEventHandler ModeChanged { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
    public virtual event global::EnvDTE._dispDTEEvents_OnMacrosRuntimeResetEventHandler OnMacrosRuntimeReset { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
}

public abstract class WindowEventsBase : global::EnvDTE.WindowEvents
{
    public virtual event global::EnvDTE._dispWindowEvents_WindowClosingEventHandler WindowClosing { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
    public virtual event global::EnvDTE._dispWindowEvents_WindowMovedEventHandler WindowMoved { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
    public virtual event global::EnvDTE._dispWindowEvents_WindowActivatedEventHandler WindowActivated { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
    public virtual event global::EnvDTE._dispWindowEvents_WindowCreatedEventHandler WindowCreated { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
}

public abstract class UndoContextBase : global::EnvDTE.UndoContext
{
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE Parent { get => throw new NotSupportedException(); }
    public virtual bool IsStrict { get => throw new NotSupportedException(); }
    public virtual bool IsAborted { get => throw new NotSupportedException(); }
    public virtual bool IsOpen { get => throw new NotSupportedException(); }
    public virtual void Open(string Name, bool Strict) => throw new NotSupportedException();
    public virtual void Close() => throw new NotSupportedException();
    public virtual void SetAborted() => throw new NotSupportedException();
}

public abstract class CommandsBase : global::EnvDTE.Commands
{
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE Parent { get => throw new NotSupportedException(); }
    public virtual int Count { get => throw new NotSupportedException(); }
    public virtual void Add(string Guid, int ID, ref object Control) => throw new NotSupportedException();
    public virtual void Raise(string Guid, int ID, ref object CustomIn, ref object CustomOut) => throw new NotSupportedException();
    public virtual void CommandInfo(object CommandBarControl, out string Guid, out int ID) { Guid = default; ID = default; throw new NotSupportedException(); }
    public virtual global::EnvDTE.Command Item(object index, int ID) => throw new NotSupportedException();
    public virtual global::System.Collections.IEnumerator GetEnumerator() => throw new NotSupportedException();
    public virtual global::EnvDTE.Command AddNamedCommand(global::EnvDTE.AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, int Bitmap, ref object[] ContextUIGUIDs, int vsCommandDisabledFlagsValue) => throw new NotSupportedException();
    public virtual object AddCommandBar(string Name, global::EnvDTE.vsCommandBarType Type, object CommandBarParent, int Position) => throw new NotSupportedException();
    public virtual void RemoveCommandBar(object CommandBar) => throw new NotSupportedException();
}

public abstract class CommandBase : global::EnvDTE.Command
{
    public virtual string Name { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.Commands Collection { get => throw new NotSupportedException(); }
    public virtual global::EnvDTE.DTE DTE { get => throw new NotSupportedException(); }
    public virtual string Guid { get => throw new NotSupportedException(); }
    public virtual int ID { get => throw new NotSupportedException(); }
    public virtual bool IsAvailable { get => throw new NotSupportedException(); }
    public virtual object Bindings { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public virtual string LocalizedName { get => throw new NotSupportedException(); }
    public virtual object AddControl(object Owner, int Position) => throw new NotSupportedException();
    public virtual void Delete() => throw new NotSupportedException();
}

