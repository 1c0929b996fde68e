using System.Windows.Forms;
using PriviZo.UILibPlus;
using PriviZo.Framework;
using System.Drawing;

namespace PriviZo.Plugin
{
    internal partial class BackupRemindForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupRemindForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.chkNoRemind = new System.Windows.Forms.CheckBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnBackup = new PriviZo.UILibPlus.ndButton();
            this.btnCancel = new PriviZo.UILibPlus.ndButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.chkNoRemind);
            this.pnlMain.Controls.Add(this.lblInfo);
            this.pnlMain.Location = new System.Drawing.Point(12, 54);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(285, 85);
            this.pnlMain.TabIndex = 0;
            // 
            // chkNoRemind
            // 
            this.chkNoRemind.AutoSize = true;
            this.chkNoRemind.Location = new System.Drawing.Point(3, 66);
            this.chkNoRemind.Name = "chkNoRemind";
            this.chkNoRemind.Size = new System.Drawing.Size(78, 16);
            this.chkNoRemind.TabIndex = 2;
            this.chkNoRemind.Text = "#不再提醒";
            this.chkNoRemind.UseVisualStyleBackColor = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(18, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(247, 36);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "#您已经有一星期没有备份数据了";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnBackup.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackup.Location = new System.Drawing.Point(177, 151);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.ndAutoSize = false;
            this.btnBackup.ndIconHoldPlace = true;
            this.btnBackup.ndIconImage = null;
            this.btnBackup.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBackup.ndIconMore = false;
            this.btnBackup.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnBackup.ndImageMouseDown")));
            this.btnBackup.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnBackup.ndImageMouseHover")));
            this.btnBackup.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnBackup.ndImageMouseLeave")));
            this.btnBackup.ndShowToolTipOnButton = false;
            this.btnBackup.ndSplit = "3,3,3,3";
            this.btnBackup.ndText = "#备份";
            this.btnBackup.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBackup.ndTextColor = System.Drawing.Color.Black;
            this.btnBackup.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackup.ndToolTip = "";
            this.btnBackup.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnBackup.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnBackup.Size = new System.Drawing.Size(57, 23);
            this.btnBackup.TabIndex = 1;
            this.btnBackup.TabStop = false;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(240, 151);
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
            this.btnCancel.ndText = "#忽略";
            this.btnCancel.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ndTextColor = System.Drawing.Color.Black;
            this.btnCancel.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ndToolTip = "";
            this.btnCancel.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnCancel.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnCancel.Size = new System.Drawing.Size(57, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 15;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // BackupRemindForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.ClientSize = new System.Drawing.Size(309, 186);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "BackupRemindForm";
            this.ShowInTaskbar = false;
            this.Text = "RestoreRemindForm";
            this.Load += new System.EventHandler(this.BackupRemindForm_Load);
            this.Shown += new System.EventHandler(this.BackupRemindForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackupRemindForm_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlMain;
        private Timer timer1;
        private CheckBox chkNoRemind;
        private ndButton btnBackup;
        private ndButton btnCancel;
        private Label lblInfo;
    }
}
