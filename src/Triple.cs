using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The worker that a module's work and completion pair runs on: the work method runs in the
/// background and, when it returns true, the completion method runs after it. A work that
/// throws shows its error as a command that throws does.
/// </summary>
public class Triple : BackgroundWorker
{
    public Triple()
    {
        WorkerReportsProgress = true;
        WorkerSupportsCancellation = true;
    }

    public Triple(Func<Triple, bool> work, Func<Triple, bool> completion) : this()
    {
        DoWork += (sender, e) => e.Result = work(this);
        RunWorkerCompleted += (sender, e) =>
        {
            if (e.Error != null)
                Application.OnThreadException(e.Error);
            else if ((bool)e.Result)
                completion(this);
        };
    }

    /// <summary>What the pair works on and hands on.</summary>
    public object State { get; set; }

    /// <summary>What the work is on, for its progress.</summary>
    public string Message { get; set; }

    /// <summary>What the work is doing, for its progress.</summary>
    public string Status { get; set; }

    /// <summary>The percent done that was reported last.</summary>
    public int Percent { get; private set; }

    public new void ReportProgress(int percent)
    {
        Percent = percent;
        base.ReportProgress(percent);
    }
}
