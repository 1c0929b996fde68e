/*
 * Shows a main and a sub progress row, each with a bar, a caption and a percent label, plus a stop
 * button and a title row that drags the form. SetProgress and CloseProgress can be called from any
 * thread: off the UI thread they re-post themselves with BeginInvoke and return at once. The
 * constructor fixes both Cancelable and ShowSubProgress to true, and InitControls applies them
 * once to the sub row and the stop button. The stop and close buttons both close the form.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PriviZo.UILibPlus
{
    public partial class ndProgressForm : ndGuiForm
    {
        public bool Cancelable
        {
            get
            {
                return m_Cancelable;
            }
        }

        public bool ShowSubProgress
        {
            get
            {
                return m_ShowSubProgress;
            }
        }

        public ndProgressForm()
        {
            // Both flags must be set before InitControls reads them; the properties have only
            // getters, so they never change afterwards.
            m_ShowSubProgress = true;
            m_Cancelable = true;
            InitializeComponent();
            InitControls();
        }

        private bool m_ShowSubProgress;
        private bool m_Cancelable;

        private System.Drawing.Point m_DragPoint;
        private bool m_Dragging;

        private void InitControls()
        {
            pnlSub.Visible = m_ShowSubProgress;
            btn_exit.Visible = m_Cancelable;
        }

        /// <summary>
        /// forSub picks the row; total becomes the bar's Maximum and completed its Value.
        /// </summary>
        public void SetProgress(long total, long completed, string text, bool forSub)
        {
            if (this.InvokeRequired)
            {
                // Re-posts with the same arguments and returns, so the calling thread does not
                // wait for the update.
                this.BeginInvoke(new MethodInvoker(() => SetProgress(total, completed, text, forSub)));
                return;
            }
            ndProgressBar bar = forSub ? progressSub : progressMain;
            bar.Maximum = total;
            // The percent uses long integer division: total 3 and completed 2 give 200 / 3 = 66%.
            // A total of 0 or less shows 0% instead of dividing by zero.
            bar.Value = completed;
            (forSub ? lblSub : lblMain).Text = text;
            (forSub ? lblSubPersent : lblMainPersent).Text = (total > 0 ? completed * 100 / total : 0) + "%";
        }

        public void ShowProgress()
        {
            // Show is not modal and returns at once; progress then arrives through SetProgress.
            this.Show();
        }

        public void CloseProgress()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(CloseProgress));
                return;
            }
            this.Close();
        }

        /// <summary>
        /// The row buttons carry no action of their own; a host hands them one through Click.
        /// </summary>
        private void btnMain_Click(object sender, System.EventArgs e)
        {
        }

        private void btnSub_Click(object sender, System.EventArgs e)
        {
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            CloseProgress();
        }

        private void btn_close_Click(object sender, System.EventArgs e)
        {
            CloseProgress();
        }

        private void btn_minimize_Click(object sender, System.EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The title row drags the form.
        /// </summary>
        private void tlpnlMain_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where the press landed inside the title row; only a left press starts a
            // drag.
            m_DragPoint = e.Location;
            m_Dragging = e.Button == MouseButtons.Left;
        }

        private void tlpnlMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_Dragging)
            {
                // Shifts the form by the pointer's move from that spot: pressed at (10,5) and
                // moved to (15,8) shifts it by (5,3). The row moves with the form, so each event
                // gives only the new movement.
                this.Location = new System.Drawing.Point(this.Left + e.X - m_DragPoint.X, this.Top + e.Y - m_DragPoint.Y);
            }
        }

        private void tlpnlMain_MouseUp(object sender, MouseEventArgs e)
        {
            m_Dragging = false;
        }
    }
}
