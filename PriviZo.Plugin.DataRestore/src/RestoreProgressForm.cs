/*
 * Shows backup and restore progress and passes the user's cancel and skip clicks back to the
 * running operation through the event args given to ReportProgress. The buttons only set flags.
 * ReportProgress copies those flags into e.Cancel and e.Skip, clearing the skip flag so one click
 * skips once, then updates the bars and labels on the UI thread. Closing the form sets the cancel
 * flag, and once the form is disposed every report is answered with Cancel and no UI update.
 */
using System;
using PriviZo.Framework;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 备份过程提示窗口
    /// </summary>
    public partial class RestoreProgressForm:PluginForm
    {
        /// <summary>
        /// Nothing in this class resets it to false once it is set; a cancel click or closing the
        /// form sets it.
        /// </summary>
        private bool isCancel = false;
        /// <summary>
        /// Cleared on each report, so a skip click affects only the next report.
        /// </summary>
        private bool isJump = false;
        private PluginBase plugin;
        public RestoreProgressForm(PluginBase plugin)
        {
            InitializeComponent();
            this.plugin = plugin;
            // Must run after InitializeComponent, since it sets properties on the controls that
            // call creates.
            InitControls();
        }
        protected override void DoChangeLanguage()
        {
            base.DoChangeLanguage();
            btnCancel.Text = plugin.LanguageService.GetString("Common.Button.Cancel");
            btnJump.Text = plugin.LanguageService.GetString("Common.Button.Skip");
        }
        public void ReportProgress(BackupRestoreProgressEventArgs e)
        {
            if (Disposing == true || IsDisposed == true)
            {
                // A disposed form can no longer be updated, so the operation is told to cancel.
                e.Cancel = true;
                return;
            }
            e.Cancel = isCancel;
            e.Skip = isJump;
            isJump = false;
            // Reports may come from a worker thread; Invoke marshals the update to the UI thread
            // and waits for it to finish.
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = delegate
                {
                    pgbSub.Value = e.CurrentProgress;
                    pgbMain.Value = e.TotalProgress;
                    lblSubProgress.Text = e.Message;
                    // The format gets the item's display name, the total progress and the maximum,
                    // e.g. "Contacts", 40, 100.
                    lblTotalProgress.Text = String.Format(plugin.LanguageService.GetString("Backup.Message.BackupTotalProgress"), e.Item.Display, e.TotalProgress, pgbMain.Maximum);
                };
                this.Invoke(invoker);
            }
            else
            {
                pgbSub.Value = e.CurrentProgress;
                pgbMain.Value = e.TotalProgress;
                lblSubProgress.Text = e.Message;
                lblTotalProgress.Text = String.Format(plugin.LanguageService.GetString("Backup.Message.BackupTotalProgress"), e.Item.Display, e.TotalProgress, pgbMain.Maximum);
            }
            // Pumps pending messages so button clicks are handled even when reports arrive on the
            // UI thread.
            System.Windows.Forms.Application.DoEvents();
        }
        private void SetSkin()
        {
            IResource resource = plugin.ResourceImpl;
            // With no resource, the buttons keep the look the form already gave them.
            if (resource != null)
            {
                base.SetSkin(resource);
                btnCancel.ImageMouseDown = resource.GetResource<System.Drawing.Image>("btn_common_down");
                btnCancel.ImageMouseHover = resource.GetResource<System.Drawing.Image>("btn_common_hover");
                btnCancel.ImageMouseLeave = resource.GetResource<System.Drawing.Image>("btn_common_leave");
                btnJump.ImageMouseDown = resource.GetResource<System.Drawing.Image>("btn_common_down");
                btnJump.ImageMouseHover = resource.GetResource<System.Drawing.Image>("btn_common_hover");
                btnJump.ImageMouseLeave = resource.GetResource<System.Drawing.Image>("btn_common_leave");
            }
        }
        protected void InitControls()
        {
            pgbSub.Maximum = 100.0f;
            pgbMain.Maximum = 100.0f;
            SetSkin();
            // Replaces the placeholder button texts with localized strings.
            DoChangeLanguage();
        }
        protected override void OnClosed(EventArgs e)
        {
            // Closing counts as cancel, so the next report tells the operation to stop.
            if (!isCancel)
            {
                isCancel = true;
            }
            base.OnClosed(e);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            isCancel = true;
        }

        private void btnJump_Click(object sender, EventArgs e)
        {
            isJump = true;
        }          
    }
}
