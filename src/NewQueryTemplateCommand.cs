/*
 * Hooks the IDE's File.NewQuery command so that, after it runs, an empty SQL editor is filled with
 * a user-set template and the caret is placed inside it. The constructor subscribes to
 * AfterExecute, and every later call of the handler reads the shared NewQueryTemplateSettings
 * singleton. The handler stops unless a document is active, the feature is enabled, the template
 * is non-empty, the language matches one of two names and the document is empty. It then expands
 * the template against the current connection through ServiceHost, inserts it and moves the caret.
 */
using System;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using PostSharp.Patterns.Diagnostics;
using SSMSToolsPackFeatures.NewQueryTemplate;

[ComVisible(false)]
public class NewQueryTemplateCommand : Quadruple
{
    private ServiceHost _serviceHost = new ServiceHost();
    /// <summary>
    /// Kept in a field so the event source stays referenced while this command lives.
    /// </summary>
    private CommandEvents _newQueryEvents;

    [Log]
    static NewQueryTemplateCommand()
    {
        // Runs once, before the type is first used, and writes into the shared settings context.
        NewQueryTemplateSettings.Instance().Context["MENULINKS.DISABLED"] = "1";
    }

    public NewQueryTemplateCommand()
    {
        Command newQuery = Host.DTE.Commands.Item("File.NewQuery");
        _newQueryEvents = Host.DTE.Events.get_CommandEvents(newQuery.Guid, newQuery.ID);
        // The lambda passes its own parameter copies by ref, so any changes the handler makes are
        // not sent back to the caller.
        _newQueryEvents.AfterExecute += (guid, id, customIn, customOut) => CommandEvents_AfterExecute(guid, id, ref customIn, ref customOut);
    }

    [Log]
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return NewQueryTemplateSettings.Instance();
        }
    }

    [Log]
    private bool ShowTemplateDialog()
    {
        using (SettingsDialog dialog = new SettingsDialog(Settings))
        {
            dialog.ShowDialog();
        }
        // Returns true whatever way the dialog was closed.
        return true;
    }

    [Log]
    private void CommandEvents_AfterExecute(string guid, int id, ref object customIn, ref object customOut)
    {
        NewQueryTemplateSettings settings = NewQueryTemplateSettings.Instance();

        if (base.Host.DTE.ActiveDocument == null
            || base.Host.DTE.ActiveDocument.Windows == null
            || !settings.Enabled
            || settings.NewQueryTemplate == "")
        {
            return;
        }

        base.Host.DTE.ActiveDocument.ActiveWindow.Activate();
        TextDocument textDocument = base.Host.GetTextDocument(base.Host.DTE.ActiveWindow);
        if (textDocument == null)
            return;

        if (!textDocument.Language.Equals(StringLookup.fi(12341), StringComparison.InvariantCultureIgnoreCase)
            && !textDocument.Language.Equals(StringLookup.fi(12297), StringComparison.InvariantCultureIgnoreCase))
            return;

        // Start equal to end means the document is empty, so text already in the buffer is left
        // alone.
        if (!textDocument.StartPoint.EqualTo(textDocument.EndPoint))
            return;

        EditPoint startPoint = textDocument.StartPoint.CreateEditPoint();
        string template = settings.NewQueryTemplate;
        UIConnectionInfo connectionInfo = base.Host.Ide.CurrentConnection;
        template = _serviceHost.FillTemplate(template, connectionInfo);
        startPoint.Insert(template);

        EditPoint caretPoint = textDocument.EndPoint.CreateEditPoint();
        try
        {
            if (caretPoint.Line >= settings.CaretLine && caretPoint.LineCharOffset >= settings.CaretColumn)
            {
                caretPoint.MoveToLineAndOffset(settings.CaretLine, settings.CaretColumn);
            }
        }
        catch (Exception ex)
        {
            // The stored caret position is reset and saved before the exception is rethrown, so
            // the Data entries added next record 0 and 0 rather than the values that failed.
            settings.CaretLine = 0;
            settings.CaretColumn = 0;
            settings.Save();
            ex.Data.Add(StringLookup.fi(12291), settings.NewQueryTemplate);
            ex.Data.Add(StringLookup.fi(12318), settings.CaretLine);
            ex.Data.Add(StringLookup.fi(12308), settings.CaretColumn);
            throw;
        }

        textDocument.Selection.MoveToPoint(caretPoint, false);
    }
}
