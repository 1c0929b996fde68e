namespace PriviZo.Plugin
{
    partial class PwdInputForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PwdInputForm));
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnOK = new PriviZo.UILibPlus.ndButton();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(24, 30);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(295, 21);
            this.txtPwd.TabIndex = 0;
            this.txtPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPwd_KeyPress);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(22, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(107, 12);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "#请输入解压密码：";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.pnlMain.Controls.Add(this.lblInfo);
            this.pnlMain.Controls.Add(this.txtPwd);
            this.pnlMain.Location = new System.Drawing.Point(12, 54);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(340, 75);
            this.pnlMain.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(279, 145);
            this.btnOK.Name = "btnOK";
            this.btnOK.ndAutoSize = false;
            this.btnOK.ndIconHoldPlace = true;
            this.btnOK.ndIconImage = null;
            this.btnOK.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.ndIconMore = false;
            this.btnOK.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnOK.ndImageMouseDown")));
            this.btnOK.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnOK.ndImageMouseHover")));
            this.btnOK.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnOK.ndImageMouseLeave")));
            this.btnOK.ndShowToolTipOnButton = false;
            this.btnOK.ndSplit = "3,3,3,3";
            this.btnOK.ndText = "#确定";
            this.btnOK.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.ndTextColor = System.Drawing.Color.Black;
            this.btnOK.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ndToolTip = "";
            this.btnOK.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnOK.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnOK.Size = new System.Drawing.Size(73, 26);
            this.btnOK.TabIndex = 3;
            this.btnOK.TabStop = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // PwdInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.ClientSize = new System.Drawing.Size(366, 183);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "PwdInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PwdInputForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PwdInputForm_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel pnlMain;
        private PriviZo.UILibPlus.ndButton btnOK;
    }
}
