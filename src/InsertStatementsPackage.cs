/*
 * Exposes private command handlers that each build a fresh generator, worker or registrar around
 * the inherited Host and pass it a numeric mode, usually 8 or 7. The handlers that return bool
 * return true once that call returns, so callers get no failure signal from them. Settings come
 * from InsertStatementsSettings.Default(), whose Context gets one entry in the static constructor
 * before any instance member can read it.
 */
using System.Configuration;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.InsertStatements;

[ComVisible(false)]
public class InsertStatementsPackage : Quadruple
{
    private CommandBar _existingContextMenuBar;
    private CommandBar _existingQueryResultsContextMenuBar;

    static InsertStatementsPackage()
    {
        // A static constructor runs before the type is first used, so this Context entry exists
        // before Settings is read. Both the key and the value come from StringLookup.
        InsertStatementsSettings.Default().Context[StringLookup.Get(18258)] = StringLookup.Get(18216);
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            // Nothing is copied here, so edits made through this object go to whatever Default()
            // returns.
            return InsertStatementsSettings.Default();
        }
    }

    private bool ShowSettingsDialog()
    {
        // The using block disposes the dialog after ShowDialog returns, whatever the user chose.
        // The dialog result is ignored.
        using (SettingsDialog dialog = new SettingsDialog(this.Settings))
            dialog.ShowDialog();
        return true;
    }

    private void GenerateInsertScript(string argument)
    {
        // This handler uses mode 0 rather than the 8 or 7 used by the others.
        new InsertScriptGenerator(this.Host).Execute(0);
    }

    private bool RunInsertGenerationPrimary()
    {
        new InsertGenerationWorker(this.Host).Execute(8);
        return true;
    }

    private bool RunInsertGenerationSecondary()
    {
        new InsertGenerationWorker(this.Host).Execute(7);
        return true;
    }

    private bool RunMenuCommandPrimary()
    {
        new InsertScriptGenerator(this.Host).Execute(8);
        return true;
    }

    private bool RunMenuCommandSecondary()
    {
        new InsertScriptGenerator(this.Host).Execute(7);
        return true;
    }

    private bool RunViewCommandPrimary()
    {
        new InsertGenerationWorker(this.Host).Execute(8);
        return true;
    }

    private bool RunViewCommandSecondary()
    {
        new InsertGenerationWorker(this.Host).Execute(7);
        return true;
    }

    private bool RunToolbarCommandPrimary()
    {
        new FocusedGridInsertScriptGenerator(this.Host).Execute(8);
        return true;
    }

    private bool RunToolbarCommandSecondary()
    {
        new FocusedGridInsertScriptGenerator(this.Host).Execute(7);
        return true;
    }

    private bool RunMenuCommandSecondaryWithOption()
    {
        // This calls Run with an extra true flag instead of Execute.
        new InsertScriptGenerator(this.Host).Run(7, true);
        return true;
    }

    private bool RunSecondGeneratorPrimary()
    {
        new FocusedGridInsertScriptGenerator(this.Host).RunInsertMode(8);
        return true;
    }

    private bool RunSecondGeneratorSecondary()
    {
        new FocusedGridInsertScriptGenerator(this.Host).RunInsertMode(7);
        return true;
    }

    private bool RegisterCommands()
    {
        // Each call creates its own registrar, so registering and unregistering share no state
        // through this class.
        new CommandRegistrar(this.Host).RegisterCommands();
        return true;
    }

    private bool UnregisterCommands()
    {
        new CommandRegistrar(this.Host).UnregisterCommands();
        return true;
    }
}
