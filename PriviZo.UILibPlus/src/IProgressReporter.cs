using System;

namespace PriviZo.UILibPlus
{
    /// <summary>
    /// A task that frmProgress runs on a worker thread, reporting as it goes; a handler that sets
    /// Cancel asks the task to stop.
    /// </summary>
    public interface IProgressReporter
    {
        event EventHandler<ProgressReportEventArgs> ReportProgress;

        void Run();
    }
}
