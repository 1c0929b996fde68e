namespace PriviZo.UILibPlus
{
    public partial class frmProgress
    {

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.pgBar = new ndProgressBar();
            this.btnCancel = new ndButton();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.worker.DoWork += worker_DoWork;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pgBar
            // 
            this.pgBar.BackColor = System.Drawing.Color.Transparent;
            this.pgBar.ForeColor = System.Drawing.Color.Transparent;
            this.pgBar.Location = new System.Drawing.Point(13, 58);
            this.pgBar.Maximum = 100;
            this.pgBar.Minimum = 0;
            this.pgBar.Name = "pgBar";
            this.pgBar.ndBackImage = null;
            this.pgBar.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.pgBar.ndImage = null;
            this.pgBar.ndMargins = new System.Windows.Forms.Padding(0);
            this.pgBar.ndPadding = new System.Windows.Forms.Padding(0);
            this.pgBar.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.pgBar.Position = 0;
            this.pgBar.Size = new System.Drawing.Size(344, 16);
            this.pgBar.Style = ndProgressBar.Styles.Native;
            this.pgBar.TabIndex = 7;
            this.pgBar.Value = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(145, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ndBackImage = null;
            this.btnCancel.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.btnCancel.ndImage = null;
            this.btnCancel.ndImageMouseDown = null;
            this.btnCancel.ndImageMouseHover = null;
            this.btnCancel.ndImageMouseLeave = null;
            this.btnCancel.ndMargins = new System.Windows.Forms.Padding(0);
            this.btnCancel.ndPadding = new System.Windows.Forms.Padding(0);
            this.btnCancel.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.btnCancel.Size = new System.Drawing.Size(102, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "强制取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(13, 24);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(54, 28);
            this.lblStatus.TabIndex = 8;
            this.lblStatus.Text = "Label1";
            // 
            // frmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 187);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pgBar);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal ndProgressBar pgBar;
        internal ndButton btnCancel;
        internal System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.Label lblStatus;
    }
}
