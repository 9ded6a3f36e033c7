using Microsoft.SqlServer.Management.UI.Grid;
using System.Windows.Forms;

internal sealed partial class InsertGenerationWorker : ScriptingBase
{
    /// <summary>
    /// Runs on the background worker: walks every grid in beu into one script, passing the rows
    /// already emitted before each grid so numbering continues across grids. Returns false if no
    /// row total is set or on cancel.
    /// </summary>
    private bool BuildScript(Triple worker)
    {
        if (worker.f == null)
            return false;
        var num = (long) worker.f;
        var stringBuilder = new System.Text.StringBuilder();
        long num1 = 0;
        for (var index = 0; index < beu.Count; ++index)
        {
            // Checked per grid, so a cancel stops before the next grid, not mid-grid.
            if (worker.CancellationPending)
                return false;
            var row = beu[index];
            c(row, index + 1, stringBuilder, worker, num1, num);
            num1 += row.GridStorage.NumRows();
        }

        worker.ReportProgress(IntConstants.fm(66));
        // The row total in f is replaced by the finished script, which CompleteScript then reads.
        worker.f = stringBuilder;
        return true;
    }

    private bool CompleteScript(Triple worker)
    {
        if (worker.f == null)
            return false;
        if (bej == IntConstants.fm(8))
        {
            try
            {
                EditorServices.ac.e(false, false);
                base.a(worker.f.ToString());
            }
            finally
            {
                EditorServices.ac.e(true, false);
            }
        }
        else if (bej == IntConstants.fm(7))
        {
            Clipboard.SetText(worker.f.ToString());
            MessageBox.Show(StringLookup.fi(25865), StringLookup.fi(26049), MessageBoxButtons.OK, (MessageBoxIcon) IntConstants.fm(46));
        }

        // Resets the mode and grid list so a later run starts fresh.
        bej = 0;
        var flag = true;
        beu.Clear();
        return flag;
    }
}
