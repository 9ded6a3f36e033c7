// The SSMS stand-in's EnvDTE object model: the DTE, its query windows and documents, its commands
// and the events that the add-in subscribes to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;

namespace Ssms
{
    public sealed class StandInDte : DTEBase
    {
        private readonly SsmsApp app;
        private readonly StandInEvents events;
        private readonly StandInCommands commands;
        private readonly Window objectExplorer;
        private readonly List<Window> toolWindows = new List<Window>();

        public StandInDte(SsmsApp app)
        {
            this.app = app;
            objectExplorer = new StandInToolWindow(app, "Object Explorer", app.MainWindow.ObjectExplorer);
            events = new StandInEvents(this);
            commands = new StandInCommands(this);
        }

        public StandInEvents StandInEvents => events;

        public override string Name => "SSMS stand-in";
        public override DTE DTE => this;
        public override Events Events => events;
        public override Commands Commands => commands;
        public override Window ActiveWindow => app.MainWindow.ActiveQuery?.DteWindow;
        public override Document ActiveDocument => app.MainWindow.ActiveQuery?.DteDocument;
        public override EnvDTE.Windows Windows =>
            new StandInWindows(app, new[] { objectExplorer }.Concat(toolWindows).Concat(app.MainWindow.Queries.Select(query => (Window)query.DteWindow)).ToList());

        /// <summary>Adds a tool window that shows a control of an add-in.</summary>
        public Window AddToolWindow(string caption, System.Windows.Forms.Control control)
        {
            var window = new StandInToolWindow(app, caption, app.MainWindow.AddTool(caption, control));
            toolWindows.Add(window);
            return window;
        }
        public override UndoContext UndoContext => new StandInUndoContext(app);

        public override void ExecuteCommand(string CommandName, string CommandArgs) => app.RunCommand(CommandName);

        /// <summary>Runs a command of the host between its BeforeExecute and AfterExecute events.</summary>
        public void Execute(StandInCommand command, Action action)
        {
            object customIn = null, customOut = null;
            bool cancel = false;
            foreach (StandInCommandEvents sink in events.CommandSinks(command))
                sink.RaiseBefore(command, customIn, customOut, ref cancel);
            if (cancel)
                return;
            action();
            foreach (StandInCommandEvents sink in events.CommandSinks(command))
                sink.RaiseAfter(command, customIn, customOut);
        }
    }

    public sealed class StandInCommand : CommandBase
    {
        /// <summary>The command group of the stand-in's own commands.</summary>
        public const string Group = "{52692960-56BC-4989-B5D3-94C47A513E8D}";

        private readonly DTE dte;
        private readonly string name;
        private readonly int id;

        public StandInCommand(DTE dte, string name, int id)
        {
            this.dte = dte;
            this.name = name;
            this.id = id;
        }

        public override DTE DTE => dte;
        public override string Name => name;
        public override string Guid => Group;
        public override int ID => id;
        public override bool IsAvailable => true;
    }

    public sealed class StandInCommands : CommandsBase
    {
        public const string NewQuery = "File.NewQuery", Execute = "Query.Execute", Undo = "Edit.Undo";

        private readonly DTE dte;
        private readonly List<StandInCommand> commands;

        public StandInCommands(DTE dte)
        {
            this.dte = dte;
            commands = new[] { NewQuery, Execute, Undo }.Select((name, i) => new StandInCommand(dte, name, i + 1)).ToList();
        }

        public StandInCommand Named(string name) => commands.First(command => command.Name == name);

        public override DTE DTE => dte;
        public override DTE Parent => dte;
        public override int Count => commands.Count;
        public override Command Item(object index, int ID) =>
            index is string name ? Named(name) : commands[Convert.ToInt32(index) - 1];
        public override IEnumerator GetEnumerator() => commands.GetEnumerator();
    }

    public sealed class StandInEvents : EventsBase
    {
        private readonly DTE dte;
        private readonly List<StandInCommandEvents> commandSinks = new List<StandInCommandEvents>();
        private readonly StandInDteEvents dteEvents = new StandInDteEvents();

        public StandInEvents(DTE dte) => this.dte = dte;

        public override DTEEvents DTEEvents => dteEvents;

        public StandInDteEvents StandInDteEvents => dteEvents;

        /// <summary>The events of one command, or of every command for an empty group.</summary>
        public override CommandEvents get_CommandEvents(string Guid, int ID)
        {
            var sink = new StandInCommandEvents(Guid, ID);
            commandSinks.Add(sink);
            return sink;
        }

        public IEnumerable<StandInCommandEvents> CommandSinks(StandInCommand command) =>
            commandSinks.Where(sink => sink.Matches(command)).ToList();
    }

    public sealed class StandInCommandEvents : CommandEventsBase
    {
        private readonly string guid;
        private readonly int id;

        public StandInCommandEvents(string guid, int id)
        {
            this.guid = guid;
            this.id = id;
        }

        public override event _dispCommandEvents_BeforeExecuteEventHandler BeforeExecute;
        public override event _dispCommandEvents_AfterExecuteEventHandler AfterExecute;

        public bool Matches(StandInCommand command) =>
            string.IsNullOrEmpty(guid) || new Guid(guid) == Guid.Empty
            || (new Guid(guid) == new Guid(command.Guid) && (id == 0 || id == command.ID));

        public void RaiseBefore(StandInCommand command, object customIn, object customOut, ref bool cancel) =>
            BeforeExecute?.Invoke(command.Guid, command.ID, customIn, customOut, ref cancel);

        public void RaiseAfter(StandInCommand command, object customIn, object customOut) =>
            AfterExecute?.Invoke(command.Guid, command.ID, customIn, customOut);
    }

    public sealed class StandInDteEvents : DTEEventsBase
    {
        public override event _dispDTEEvents_OnBeginShutdownEventHandler OnBeginShutdown;

        public void RaiseBeginShutdown() => OnBeginShutdown?.Invoke();
    }

    public sealed class StandInUndoContext : UndoContextBase
    {
        private readonly SsmsApp app;

        public StandInUndoContext(SsmsApp app) => this.app = app;

        private TextBuffer Buffer => app.MainWindow.ActiveQuery?.Buffer;

        public override bool IsOpen => Buffer != null && Buffer.InUndoContext;

        /// <summary>Gathers the edits until Close into one step that Edit.Undo takes back.</summary>
        public override void Open(string Name, bool Strict)
        {
            Buffer.RememberForUndo();
            Buffer.InUndoContext = true;
        }

        public override void Close() => Buffer.InUndoContext = false;
    }

    public sealed class StandInWindow : WindowBase
    {
        private readonly QueryWindow query;

        public StandInWindow(QueryWindow query) => this.query = query;

        public QueryWindow Query => query;

        public override DTE DTE => query.App.Dte;
        public override string Caption { get => query.Caption; set => query.Caption = value; }
        public override Document Document => query.DteDocument;
        public override vsWindowType Type => vsWindowType.vsWindowTypeDocument;
        public override string Kind => "Document";
        public override bool Visible { get => true; set { } }
        public override IntPtr HWnd => query.Editor.Handle;
        public override object Object => query;
        public override void Activate() => query.App.MainWindow.Activate(query);
        public override void Close(vsSaveChanges SaveChanges) => query.App.MainWindow.CloseQuery(query);
    }

    /// <summary>A tool window: a pane of the main window.</summary>
    public sealed class StandInToolWindow : WindowBase
    {
        private readonly SsmsApp app;
        private string caption;
        private readonly System.Windows.Forms.Control pane;

        public StandInToolWindow(SsmsApp app, string caption, System.Windows.Forms.Control pane)
        {
            this.app = app;
            this.caption = caption;
            this.pane = pane;
        }

        public override DTE DTE => app.Dte;
        public override string Caption { get => caption; set => pane.Text = caption = value; }
        public override vsWindowType Type => vsWindowType.vsWindowTypeToolWindow;
        public override string Kind => "Tool";
        public override Document Document => null;
        public override object Object => pane;
        public override bool Visible { get => app.MainWindow.IsToolVisible(pane); set => app.MainWindow.ShowTool(pane, value); }
        public override void Activate() => app.MainWindow.ActivateTool(pane);
    }

    public sealed class StandInWindows : WindowsBase
    {
        private readonly SsmsApp app;
        private readonly List<Window> windows;

        public StandInWindows(SsmsApp app, List<Window> windows)
        {
            this.app = app;
            this.windows = windows;
        }

        public override DTE DTE => app.Dte;
        public override DTE Parent => app.Dte;

        /// <summary>Makes a tool window that hosts an instance of a control class of an assembly;
        /// ControlObject gets the instance.</summary>
        public override Window CreateToolWindow2(AddIn Addin, string Assembly, string Class, string Caption, string GuidPosition, ref object ControlObject)
        {
            System.Reflection.Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(loaded => !loaded.IsDynamic && loaded.Location == Assembly)
                ?? System.Reflection.Assembly.LoadFrom(Assembly);
            var control = (System.Windows.Forms.Control)assembly.CreateInstance(Class);
            ControlObject = control;
            return app.Dte.AddToolWindow(Caption, control);
        }
        public override int Count => windows.Count;
        public override Window Item(object index) =>
            index is string caption ? windows.First(window => window.Caption == caption) : windows[Convert.ToInt32(index) - 1];
        public override IEnumerator GetEnumerator() => windows.GetEnumerator();
    }

    public sealed class StandInDocument : DocumentBase
    {
        /// <summary>The language of SSMS's query editor.</summary>
        public const string SqlLanguage = "SqlServerTools_SQLPropertyProvider";

        private readonly QueryWindow query;

        public StandInDocument(QueryWindow query) => this.query = query;

        public override DTE DTE => query.App.Dte;
        public override string Name => query.FileName;
        public override string FullName => query.FileName;
        public override string Kind => "{8E7B96A8-E33D-11D0-A6D5-00C04FB67F6A}";
        public override string Language { get => SqlLanguage; set => throw new NotSupportedException(); }
        public override Window ActiveWindow => query.DteWindow;
        public override EnvDTE.Windows Windows => new StandInWindows(query.App, new List<Window> { query.DteWindow });
        public override object Object(string ModelKind) => ModelKind == "TextDocument" ? query.DteTextDocument : null;
        public override void Activate() => query.App.MainWindow.Activate(query);
    }
}
