using Microsoft.SqlServer.Management.UI.Grid;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class InsertGenerationWorker : BatchScriptBase
{
    public InsertGenerationWorker(Host host) : base(host)
    {
    }

    /// <summary>Scripts all grids of the active query window's results in the background, and
    /// hands the script on where the mode says.</summary>
    public override void Execute(int value)
    {
        base.Execute(value);
        Host.ResultsPane.Refresh();
        if (Host.ResultsPane.Current == null)
            return;
        grids = Host.ResultsPane.Current.Grids.GridControls.ToList();
        new Triple(this.BuildScript, this.CompleteScript) { State = grids.Sum(grid => grid.GridStorage.NumRows()) }.RunWorkerAsync();
    }

    /// <summary>
    /// Runs on the background worker: walks every grid in grids into one script, passing the rows
    /// already emitted before each grid so numbering continues across grids. Returns false if no
    /// row total is set or on cancel.
    /// </summary>
    private bool BuildScript(Triple worker)
    {
        if (worker.State == null)
            return false;
        var totalRows = (long) worker.State;
        var stringBuilder = new System.Text.StringBuilder();
        long rowsDone = 0;
        for (var index = 0; index < grids.Count; ++index)
        {
            // Checked per grid, so a cancel stops before the next grid, not mid-grid.
            if (worker.CancellationPending)
                return false;
            var grid = grids[index];
            ScriptGridRows(grid, index + 1, stringBuilder, worker, rowsDone, totalRows);
            rowsDone += grid.GridStorage.NumRows();
        }

        worker.ReportProgress(IntConstants.fm(66));
        // The row total in State is replaced by the finished script, which CompleteScript then
        // reads.
        worker.State = stringBuilder;
        return true;
    }

    private bool CompleteScript(Triple worker)
    {
        if (worker.State == null)
            return false;
        if (Mode == IntConstants.fm(8))
        {
            try
            {
                Host.Editors.EnableFormatCommand(false, false);
                base.InsertText(worker.State.ToString());
            }
            finally
            {
                Host.Editors.EnableFormatCommand(true, false);
            }
        }
        else if (Mode == IntConstants.fm(7))
        {
            Clipboard.SetText(worker.State.ToString());
            MessageBox.Show(StringLookup.fi(25865), StringLookup.fi(26049), MessageBoxButtons.OK, (MessageBoxIcon) IntConstants.fm(46));
        }

        // Resets the mode and grid list so a later run starts fresh.
        Mode = 0;
        grids.Clear();
        return true;
    }
}
