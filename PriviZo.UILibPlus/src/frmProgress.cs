/*
 * Runs an IProgressReporter's task on a BackgroundWorker while this form shows its progress, and
 * closes the form when the task ends. When the form is shown it resets its state and starts the
 * worker, whose DoWork calls the reporter's Run. Each ReportProgress event carries a percent and a
 * description. These are stored and pushed to the bar and label through BeginInvoke, and the
 * worker's pending-cancel flag is written back into the event's Cancel. The cancel button only
 * raises that flag. The worker's completion closes the form, whether Run returned or threw.
 * Write-only properties restyle the background and the cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PriviZo.UILibPlus
{
    public partial class frmProgress : ndGuiForm
    {
        /// <summary>
        /// Run executes on the worker thread, so its ReportProgress events arrive on that thread
        /// too.
        /// </summary>
        private IProgressReporter _reporter;
        private bool finish = false;
        private int lastPercents = 0;
        private string lastMessage = "";
        private void frmProgress_Shown(object sender, EventArgs e)
        {
            finish = false;
            pgBar.ndPosition = 0;
            btnCancel.Text = "取消";
            lastPercents = 0;
            // Started only after the form is visible, so the window handle exists when the first
            // report posts its BeginInvoke.
            worker.RunWorkerAsync();
        }

        public frmProgress(IProgressReporter reporter)
        {
            this.Shown += frmProgress_Shown;
            InitializeComponent();
            worker.WorkerSupportsCancellation = true;
            lastPercents = 0;
            ndSplit = "178,61,24,56";
            _reporter = reporter;
            _reporter.ReportProgress += _reporter_ReportProgress;
        }

        /// <summary>
        /// These setters only pass values through to the base form and the cancel button; none has
        /// a getter.
        /// </summary>
        public System.Drawing.Image GuiBackground
        {
            set
            {
                this.ndGuiBackground = value;
            }
        }

        public System.Drawing.Image ImageMouseHover
        {
            set
            {
                this.btnCancel.ndImageMouseHover = value;
            }
        }

        public System.Drawing.Image ImageMouseLeave
        {
            set
            {
                this.btnCancel.ndImageMouseLeave = value;
            }
        }

        public System.Drawing.Image ImageMouseDown
        {
            set
            {
                this.btnCancel.ndImageMouseDown = value;
            }
        }

        public string CancelText
        {
            set
            {
                this.btnCancel.Text = value;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending; the request reaches the reporter through
            // e.Cancel on its next progress report.
            worker.CancelAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // When Run returns or throws, worker_RunWorkerCompleted runs on the thread that
            // started the worker.
            _reporter.Run();
        }

        /// <summary>
        /// Raised on the worker thread: it hands a cancel request back to the reporter and moves
        /// the bar and the status text on the form's thread.
        /// </summary>
        private void _reporter_ReportProgress(object sender, ProgressReportEventArgs e)
        {
            // Written into the args so the reporter can read it after the event returns; it stays
            // false until Cancel is clicked.
            e.Cancel = worker.CancellationPending;
            // The queued update reads these fields when it runs, not when it was queued. If
            // reports of 40 then 45 arrive before the UI thread runs, both queued updates show 45.
            lastPercents = e.Percents;
            lastMessage = e.Description;
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Percents is applied as-is against the 0 to 100 range set in the designer.
                pgBar.Value = lastPercents;
                lblStatus.Text = lastMessage;
            }));
        }

        /// <summary>
        /// The task is over, run to its end or stopped: the form closes.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            finish = true;
            this.Close();
        }
    }

    /// <summary>
    /// Percents is fixed at construction, and Description starts empty. Cancel is inherited from
    /// CancelEventArgs, starts false and is set by the form's handler.
    /// </summary>
    public class ProgressReportEventArgs : CancelEventArgs
    {
        private int mPercents = 0;
        public ProgressReportEventArgs(int percents)
        {
            mPercents = percents;
        }

        public int Percents
        {
            get
            {
                return mPercents;
            }
        }

        private string mDescription = "";
        public string Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                mDescription = value;
            }
        }
    }
}
