/*
 * Shows a two-bar progress dialog for a run driven by a RestoreManager. DoInitControls subscribes
 * to the manager's sub, main and completed events, then applies the skin and language, and
 * OnClosed unsubscribes. Main events set the overall bar and store their args, and sub events fill
 * the lower bar and add the current item's fraction to the overall bar. The Cancel and Skip
 * buttons set flags both here and on the manager, and the handlers return those flags by setting
 * Cancel on the next event's args. Every handler pumps messages so button clicks get processed
 * while a run is in progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PriviZo.UILibPlus;
using PriviZo.Framework;
using PriviZo.ndUtilityPlus;

namespace PriviZo.Plugin
{
    public class ProgressForm : ndGuiForm
    {
        public delegate void ThreadInvoke();

        private RestoreManager manager;
        private AndroidDataRestore dataRestore;
        /// <summary>
        /// Once set, this is never cleared, so every later sub and main event is marked cancelled.
        /// </summary>
        private bool isCancel = false;
        /// <summary>
        /// This stays set only until the next sub event consumes it.
        /// </summary>
        private bool isJump = false;
        /// <summary>
        /// Stays null until the first main event, and until then sub events leave the overall bar
        /// alone.
        /// </summary>
        private ProgressEventArgs mainProArgs = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblTotalProgress;
        private ProgressBar pgbSub;
        private ProgressBar pgbMain;
        private System.Windows.Forms.Label label1;
        private PriviZo.UILibPlus.ndButton btnJump;
        private PriviZo.UILibPlus.ndButton btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnJump = new PriviZo.UILibPlus.ndButton();
            this.btnCancel = new PriviZo.UILibPlus.ndButton();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            this.pgbMain = new PriviZo.Plugin.ProgressBar();
            this.pgbSub = new PriviZo.Plugin.ProgressBar();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJump)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.btnJump);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.lblTotalProgress);
            this.pnlMain.Controls.Add(this.pgbMain);
            this.pnlMain.Controls.Add(this.pgbSub);
            this.pnlMain.Location = new System.Drawing.Point(12, 55);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(335, 190);
            this.pnlMain.TabIndex = 151;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 7;
            // 
            // btnJump
            // 
            this.btnJump.BackColor = System.Drawing.Color.Transparent;
            this.btnJump.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJump.Location = new System.Drawing.Point(287, 118);
            this.btnJump.Name = "btnJump";
            this.btnJump.ndAutoSize = false;
            this.btnJump.ndIconHoldPlace = true;
            this.btnJump.ndIconImage = null;
            this.btnJump.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJump.ndIconMore = false;
            this.btnJump.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnJump.ndImageMouseDown")));
            this.btnJump.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnJump.ndImageMouseHover")));
            this.btnJump.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnJump.ndImageMouseLeave")));
            this.btnJump.ndShowToolTipOnButton = false;
            this.btnJump.ndSplit = "3,3,3,3";
            this.btnJump.ndText = "#跳过";
            this.btnJump.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJump.ndTextColor = System.Drawing.Color.Black;
            this.btnJump.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJump.ndToolTip = "";
            this.btnJump.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnJump.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnJump.Size = new System.Drawing.Size(45, 20);
            this.btnJump.TabIndex = 6;
            this.btnJump.TabStop = false;
            this.btnJump.Click += new System.EventHandler(this.btnJump_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(287, 47);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ndAutoSize = false;
            this.btnCancel.ndIconHoldPlace = true;
            this.btnCancel.ndIconImage = null;
            this.btnCancel.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ndIconMore = false;
            this.btnCancel.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnCancel.ndImageMouseDown")));
            this.btnCancel.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnCancel.ndImageMouseHover")));
            this.btnCancel.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnCancel.ndImageMouseLeave")));
            this.btnCancel.ndShowToolTipOnButton = false;
            this.btnCancel.ndSplit = "3,3,3,3";
            this.btnCancel.ndText = "#放弃";
            this.btnCancel.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ndTextColor = System.Drawing.Color.Black;
            this.btnCancel.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ndToolTip = "";
            this.btnCancel.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnCancel.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnCancel.Size = new System.Drawing.Size(45, 20);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTotalProgress
            // 
            this.lblTotalProgress.AutoSize = true;
            this.lblTotalProgress.Location = new System.Drawing.Point(8, 32);
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.Size = new System.Drawing.Size(47, 12);
            this.lblTotalProgress.TabIndex = 0;
            this.lblTotalProgress.Text = "#总进度";
            // 
            // pgbMain
            // 
            this.pgbMain.BackColor = System.Drawing.Color.Transparent;
            this.pgbMain.Location = new System.Drawing.Point(10, 47);
            this.pgbMain.Name = "pgbMain";
            this.pgbMain.Size = new System.Drawing.Size(268, 19);
            this.pgbMain.TabIndex = 1;
            this.pgbMain.Value = 0F;
            // 
            // pgbSub
            // 
            this.pgbSub.BackColor = System.Drawing.Color.Transparent;
            this.pgbSub.Location = new System.Drawing.Point(10, 118);
            this.pgbSub.Name = "pgbSub";
            this.pgbSub.Size = new System.Drawing.Size(268, 21);
            this.pgbSub.TabIndex = 1;
            this.pgbSub.Value = 0F;
            // 
            // ProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.ClientSize = new System.Drawing.Size(360, 286);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(160, 115);
            this.Name = "ProgressForm";
            this.ndSplit = "140,60,20,55";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJump)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Both bars start at 0 and the status label starts empty. Manager handlers are attached
        /// later, in DoInitControls, and not here.
        /// </summary>
        public ProgressForm(AndroidDataRestore dataRestore, RestoreManager manager)
        {
            InitializeComponent();
            this.manager = manager;
            this.dataRestore = dataRestore;
            pgbSub.Value = 0;
            pgbMain.Value = 0;
            label1.Text = string.Empty;
        }

        protected override void DoChangeLanguage()
        {
            base.DoChangeLanguage();
            btnCancel.Text = dataRestore.LanguageService.GetString("Common.Button.Cancel");
            btnJump.Text = dataRestore.LanguageService.GetString("Common.Button.Skip");
        }

        private void SetSkin()
        {
            IResource resource = dataRestore.ResourceImpl;
            if (resource != null)
            {
                // The form size and work area come from the "EditGroupSize" and
                // "EditGroupWorkArea" skin entries, while both buttons share the common button
                // images.
                Size sizeFrm = resource.GetFormSize("EditGroupSize");

                // An empty size from the skin keeps the designer size.
                if(sizeFrm != Size.Empty)
                    this.Size = sizeFrm;
                pnlMain.Bounds = resource.GetWorkArea("EditGroupWorkArea");
                this.ndGuiBackground = resource.GetResource<Image>("background");
                this.ndSplit = resource.GetDefaultSplit();

                btnCancel.ndImageMouseDown = resource.GetResource<Image>("btn_common_down");
                btnCancel.ndImageMouseHover = resource.GetResource<Image>("btn_common_hover");
                btnCancel.ndImageMouseLeave = resource.GetResource<Image>("btn_common_leave");

                btnJump.ndImageMouseDown = resource.GetResource<Image>("btn_common_down");
                btnJump.ndImageMouseHover = resource.GetResource<Image>("btn_common_hover");
                btnJump.ndImageMouseLeave = resource.GetResource<Image>("btn_common_leave");
            }
        }

        protected override void DoInitControls()
        {
            base.DoInitControls();

            // Without a manager the form gets no events, so it never updates or closes on its own.
            if (manager != null)
            {
                // Handlers are attached only when a manager was given.
                manager.RestoreSubProgress += new EventHandler<ProgressEventArgs>(ExportSubProgress);
                manager.RestoreMainProgress += new EventHandler<ProgressEventArgs>(ExportMainProgress);
                manager.RestoreMainCompleted += new EventHandler<CompletedEventArgs>(ExportCompleted);
            }
            SetSkin();
            DoChangeLanguage();
        }

        /// <summary>
        /// Detach from the manager so it no longer calls into a closed form.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (manager != null)
            {
                manager.RestoreSubProgress -= ExportSubProgress;
                manager.RestoreMainProgress -= ExportMainProgress;
                manager.RestoreMainCompleted -= ExportCompleted;
            }
            base.OnClosed(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The local flag drives this form's handlers, and the manager gets its own flag.
            isCancel = true;
            // The manager receives the request right away, while this form passes it on through
            // args.Cancel on the next event it handles.
            manager.Canel = true;
        }

        private void ExportSubProgress(object sender, ProgressEventArgs args)
        {
            // Progress may arrive from another thread; the whole handler then runs on the UI
            // thread.
            if (this.InvokeRequired)
            {
                // Invoke waits for the UI thread, so the raiser sees args.Cancel set before it
                // continues.
                this.Invoke(new ThreadInvoke(delegate { ExportSubProgress(sender, args); }));
                return;
            }
            if (isCancel)
            {
                // Setting Cancel on the args tells the raiser to stop. The form then closes
                // itself.
                args.Cancel = isCancel;
                label1.Text = dataRestore.LanguageService.GetString("AndroidSyncGuide.Message.CancelExport");
                // Closing runs OnClosed, which detaches from the manager, so no further events
                // reach this form.
                Close();
            }
            else if (isJump)
            {
                // Skip is reported on one event only. Clearing isJump lets the next item's
                // progress show normally.
                args.Cancel = isJump;
                pgbSub.Value = 0;
                isJump = false;
                label1.Text = args.Text;
            }
            else
            {
                // Each pass sets MaxValue to 100, because the main handler also resets it and
                // every computed value here is a percentage.
                pgbSub.MaxValue = 100;
                // A Total of 0 is treated as 1 to avoid dividing by zero. For example, Step 3 of
                // Total 12 gives 25.
                pgbSub.Value = 100f * args.Step / (args.Total == 0 ? 1 : args.Total);

                label1.Text = args.Text;

                if (mainProArgs != null)
                {
                    // The main bar counts finished items plus the fraction of the current one. For
                    // example, main Step 2 of Total 5 with sub Step 30 of 60 gives 2.5 / 5, which
                    // is 50%.
                    float step = (float)args.Step / (args.Total == 0 ? 1 : args.Total);
                    step = mainProArgs.Step + step;
                    pgbMain.Value = 100f * step / (mainProArgs.Total == 0 ? 1 : mainProArgs.Total);
                }
            }
            // Pumps messages so Cancel and Skip clicks are handled between progress events.
            Application.DoEvents();
        }

        private void ExportMainProgress(object sender, ProgressEventArgs args)
        {
            // The latest main args are kept so sub events can scale the main bar.
            mainProArgs = args;
            // A new main step shows the previous item as finished.
            pgbSub.MaxValue = 100;
            pgbSub.Value = 100;
            pgbMain.MaxValue = 100;
            // A Total of 0 is treated as 1. For example, Step 3 of Total 4 gives 75.
            pgbMain.Value = 100f * args.Step / (args.Total == 0 ? 1 : args.Total);
            lblTotalProgress.Text = args.Text;
            if (isCancel)
            {
                // Cancel is reported on main events as well, so a run that has no sub events still
                // stops.
                args.Cancel = true;
            }
            // A lost connection cancels the run and tells the user.
            if (!dataRestore.Android.IsConnected)
            {
                // IsConnected is checked on every main event, and a lost device shows the message
                // box once per main event received.
                args.Cancel = true;
                MessageBox.Show(dataRestore.LanguageService.GetString("AndroidSyncGuide.Message.ExportDataBreak"),
                    dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Application.DoEvents();
        }

        private void ExportCompleted(object sender, CompletedEventArgs e)
        {
            Application.DoEvents();
            // Closing on completion also detaches the handlers through OnClosed.
            Close();
        }

        private void btnJump_Click(object sender, EventArgs e)
        {
            isJump = true;
            // The manager gets the skip request immediately. The form's own copy is handed back
            // through args.Cancel on the next sub event and then cleared.
            manager.IsJump = isJump;
        }
    }
}
