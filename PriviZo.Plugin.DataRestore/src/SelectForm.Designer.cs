namespace PriviZo.Plugin
{
    partial class SelectForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectForm));
            this.ndPanel1 = new PriviZo.UILibPlus.ndPanel();
            this.btnBackUp = new PriviZo.UILibPlus.ndButton();
            this.btnRestore = new PriviZo.UILibPlus.ndButton();
            this.btn_exit = new PriviZo.UILibPlus.ndButton();
            this.btn_close = new PriviZo.UILibPlus.ndButton();
            this.btn_minimize = new PriviZo.UILibPlus.ndButton();
            this.ndPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).BeginInit();
            this.SuspendLayout();
            // 
            // ndPanel1
            // 
            this.ndPanel1.BackColor = System.Drawing.Color.Transparent;
            this.ndPanel1.Controls.Add(this.btnBackUp);
            this.ndPanel1.Controls.Add(this.btnRestore);
            this.ndPanel1.Location = new System.Drawing.Point(12, 54);
            this.ndPanel1.Name = "ndPanel1";
            this.ndPanel1.ndBackgroundImage = null;
            this.ndPanel1.ndSplit = "0,0,0,0";
            this.ndPanel1.Size = new System.Drawing.Size(387, 175);
            this.ndPanel1.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.normal;
            this.ndPanel1.TabIndex = 39;
            // 
            // btnBackUp
            // 
            this.btnBackUp.BackColor = System.Drawing.Color.Transparent;
            this.btnBackUp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackUp.Location = new System.Drawing.Point(18, 19);
            this.btnBackUp.Name = "btnBackUp";
            this.btnBackUp.ndAutoSize = false;
            this.btnBackUp.ndIconHoldPlace = true;
            this.btnBackUp.ndIconImage = global::PriviZo.Plugin.Properties.Resources.device_to_ie;
            this.btnBackUp.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackUp.ndIconMore = false;
            this.btnBackUp.ndImageMouseDown = null;
            this.btnBackUp.ndImageMouseHover = null;
            this.btnBackUp.ndImageMouseLeave = null;
            this.btnBackUp.ndShowToolTipOnButton = true;
            this.btnBackUp.ndSplit = "20,20,20,20";
            this.btnBackUp.ndText = "#数据从手机备份到网络";
            this.btnBackUp.ndTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackUp.ndTextColor = System.Drawing.Color.Green;
            this.btnBackUp.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackUp.ndToolTip = "#把手机上的联系人、短信等资料备份到网络";
            this.btnBackUp.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnBackUp.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnBackUp.Size = new System.Drawing.Size(351, 58);
            this.btnBackUp.TabIndex = 0;
            this.btnBackUp.TabStop = false;
            this.btnBackUp.Click += new System.EventHandler(this.btnBackUp_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnRestore.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRestore.Location = new System.Drawing.Point(18, 96);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.ndAutoSize = false;
            this.btnRestore.ndIconHoldPlace = true;
            this.btnRestore.ndIconImage = global::PriviZo.Plugin.Properties.Resources.ie_to_device;
            this.btnRestore.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestore.ndIconMore = false;
            this.btnRestore.ndImageMouseDown = null;
            this.btnRestore.ndImageMouseHover = null;
            this.btnRestore.ndImageMouseLeave = null;
            this.btnRestore.ndShowToolTipOnButton = true;
            this.btnRestore.ndSplit = "20,20,20,20";
            this.btnRestore.ndText = "#数据从网络还原到手机";
            this.btnRestore.ndTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestore.ndTextColor = System.Drawing.Color.Green;
            this.btnRestore.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRestore.ndToolTip = "#把网络上的联系人、短信等资料还原到手机";
            this.btnRestore.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnRestore.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnRestore.Size = new System.Drawing.Size(351, 58);
            this.btnRestore.TabIndex = 0;
            this.btnRestore.TabStop = false;
            this.btnRestore.Tag = "";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_exit.BackColor = System.Drawing.Color.Transparent;
            this.btn_exit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.Location = new System.Drawing.Point(322, 242);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.ndAutoSize = false;
            this.btn_exit.ndIconHoldPlace = true;
            this.btn_exit.ndIconImage = null;
            this.btn_exit.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_exit.ndIconMore = false;
            this.btn_exit.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_exit.ndImageMouseDown")));
            this.btn_exit.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_exit.ndImageMouseHover")));
            this.btn_exit.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_exit.ndImageMouseLeave")));
            this.btn_exit.ndShowToolTipOnButton = false;
            this.btn_exit.ndSplit = "3,3,3,3";
            this.btn_exit.ndText = "#关闭";
            this.btn_exit.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_exit.ndTextColor = System.Drawing.SystemColors.WindowText;
            this.btn_exit.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.ndToolTip = "";
            this.btn_exit.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_exit.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_exit.Size = new System.Drawing.Size(73, 26);
            this.btn_exit.TabIndex = 40;
            this.btn_exit.TabStop = false;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Location = new System.Drawing.Point(350, 3);
            this.btn_close.Name = "btn_close";
            this.btn_close.ndAutoSize = false;
            this.btn_close.ndIconHoldPlace = true;
            this.btn_close.ndIconImage = null;
            this.btn_close.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_close.ndIconMore = false;
            this.btn_close.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_close.ndImageMouseDown")));
            this.btn_close.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_close.ndImageMouseHover")));
            this.btn_close.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_close.ndImageMouseLeave")));
            this.btn_close.ndShowToolTipOnButton = false;
            this.btn_close.ndSplit = "3,3,3,3";
            this.btn_close.ndText = "";
            this.btn_close.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_close.ndTextColor = System.Drawing.Color.White;
            this.btn_close.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.ndToolTip = "";
            this.btn_close.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_close.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_close.Size = new System.Drawing.Size(45, 18);
            this.btn_close.TabIndex = 38;
            this.btn_close.TabStop = false;
            // 
            // btn_minimize
            // 
            this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
            this.btn_minimize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.Location = new System.Drawing.Point(324, 3);
            this.btn_minimize.Name = "btn_minimize";
            this.btn_minimize.ndAutoSize = false;
            this.btn_minimize.ndIconHoldPlace = true;
            this.btn_minimize.ndIconImage = null;
            this.btn_minimize.ndIconImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_minimize.ndIconMore = false;
            this.btn_minimize.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseDown")));
            this.btn_minimize.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseHover")));
            this.btn_minimize.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseLeave")));
            this.btn_minimize.ndShowToolTipOnButton = false;
            this.btn_minimize.ndSplit = "3,3,3,3";
            this.btn_minimize.ndText = "";
            this.btn_minimize.ndTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_minimize.ndTextColor = System.Drawing.Color.White;
            this.btn_minimize.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.ndToolTip = "";
            this.btn_minimize.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_minimize.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_minimize.Size = new System.Drawing.Size(26, 18);
            this.btn_minimize.TabIndex = 37;
            this.btn_minimize.TabStop = false;
            // 
            // SelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 280);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.ndPanel1);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_minimize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RestoreBackupForm";
            this.ndPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBackUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UILibPlus.ndButton btnBackUp;
        private UILibPlus.ndButton btnRestore;
        private UILibPlus.ndButton btn_close;
        private UILibPlus.ndButton btn_minimize;
        private UILibPlus.ndPanel ndPanel1;
        private UILibPlus.ndButton btn_exit;
    }
}
