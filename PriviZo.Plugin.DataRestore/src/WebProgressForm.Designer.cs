namespace PriviZo.Plugin
{
	partial class WebProgressForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebProgressForm));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lblSub = new System.Windows.Forms.Label();
			this.btnJump = new PriviZo.UILibPlus.ndButton();
			this.btnCancel = new PriviZo.UILibPlus.ndButton();
			this.lblTotalProgress = new System.Windows.Forms.Label();
			this.pgbMain = new ProgressBar();
			this.pgbSub = new ProgressBar();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnJump)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.White;
			this.pnlMain.Controls.Add(this.lblSub);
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
			// lblSub
			// 
			this.lblSub.AutoSize = true;
			this.lblSub.Location = new System.Drawing.Point(8, 103);
			this.lblSub.Name = "lblSub";
			this.lblSub.Size = new System.Drawing.Size(0, 12);
			this.lblSub.TabIndex = 7;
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
			// WebProgressForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
			this.ClientSize = new System.Drawing.Size(360, 286);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(160, 115);
			this.Name = "WebProgressForm";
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

		internal System.Windows.Forms.Panel pnlMain;
		internal System.Windows.Forms.Label lblTotalProgress;
		internal ProgressBar pgbSub;
		internal ProgressBar pgbMain;
		internal System.Windows.Forms.Label lblSub;
		internal PriviZo.UILibPlus.ndButton btnJump;
		internal PriviZo.UILibPlus.ndButton btnCancel;
	}
}
