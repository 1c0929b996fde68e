namespace PriviZo.UILibPlus
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ndProgressForm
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
            this.pnlMain = new System.Windows.Forms.Panel();
            this.progressMain = new ndProgressBar();
            this.pnlMainCmd = new System.Windows.Forms.Panel();
            this.btnMain = new ndButton();
            this.lblMain = new System.Windows.Forms.Label();
            this.pnlSub = new System.Windows.Forms.Panel();
            this.lblSubPersent = new System.Windows.Forms.Label();
            this.pnlSubCmd = new System.Windows.Forms.Panel();
            this.btnSub = new ndButton();
            this.lblSub = new System.Windows.Forms.Label();
            this.progressSub = new ndProgressBar();
            this.lblMainPersent = new System.Windows.Forms.Label();
            this.tlpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.btn_minimize = new ndButton();
            this.btn_close = new ndButton();
            this.btn_exit = new ndButton();
            this.pnlMain.SuspendLayout();
            this.pnlMainCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMain.Controls.Add(this.progressMain);
            this.pnlMain.Controls.Add(this.pnlMainCmd);
            this.pnlMain.Controls.Add(this.lblMain);
            this.pnlMain.Controls.Add(this.pnlSub);
            this.pnlMain.Controls.Add(this.lblMainPersent);
            this.pnlMain.Location = new System.Drawing.Point(12, 38);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(476, 120);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.Text = "Panel1";
            // 
            // progressMain
            // 
            this.progressMain.ndBackImage = null;
            this.progressMain.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.progressMain.ndImage = null;
            this.progressMain.ndMargins = new System.Windows.Forms.Padding(0);
            this.progressMain.ndPadding = new System.Windows.Forms.Padding(0);
            this.progressMain.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.progressMain.Position = 0;
            this.progressMain.Location = new System.Drawing.Point(9, 30);
            this.progressMain.Size = new System.Drawing.Size(340, 20);
            this.progressMain.Style = ndProgressBar.Styles.Native;
            this.progressMain.TabIndex = 11;
            this.progressMain.Text = "ndProgressBar1";
            // 
            // pnlMainCmd
            // 
            this.pnlMainCmd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMainCmd.Controls.Add(this.btnMain);
            this.pnlMainCmd.Location = new System.Drawing.Point(360, 22);
            this.pnlMainCmd.Name = "pnlMainCmd";
            this.pnlMainCmd.Size = new System.Drawing.Size(100, 35);
            this.pnlMainCmd.TabIndex = 12;
            // 
            // btnMain
            // 
            this.btnMain.ndBackImage = null;
            this.btnMain.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.btnMain.ndImage = null;
            this.btnMain.ndImageMouseDown = null;
            this.btnMain.ndImageMouseHover = null;
            this.btnMain.ndImageMouseLeave = null;
            this.btnMain.ndMargins = new System.Windows.Forms.Padding(0);
            this.btnMain.ndPadding = new System.Windows.Forms.Padding(0);
            this.btnMain.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.btnMain.Size = new System.Drawing.Size(100, 35);
            this.btnMain.TabIndex = 12;
            this.btnMain.Click += new System.EventHandler(this.btnMain_Click);
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.BackColor = System.Drawing.Color.Transparent;
            this.lblMain.Font = new System.Drawing.Font("微软雅黑", 10f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMain.Location = new System.Drawing.Point(9, 8);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(83, 20);
            this.lblMain.TabIndex = 13;
            this.lblMain.Text = "lblMain";
            // 
            // pnlSub
            // 
            this.pnlSub.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSub.Controls.Add(this.lblSubPersent);
            this.pnlSub.Controls.Add(this.pnlSubCmd);
            this.pnlSub.Controls.Add(this.lblSub);
            this.pnlSub.Controls.Add(this.progressSub);
            this.pnlSub.Location = new System.Drawing.Point(9, 60);
            this.pnlSub.Name = "pnlSub";
            this.pnlSub.Size = new System.Drawing.Size(461, 60);
            this.pnlSub.TabIndex = 3;
            // 
            // lblSubPersent
            // 
            this.lblSubPersent.BackColor = System.Drawing.Color.Transparent;
            this.lblSubPersent.Font = new System.Drawing.Font("微软雅黑", 10f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSubPersent.Location = new System.Drawing.Point(290, 6);
            this.lblSubPersent.Name = "lblSubPersent";
            this.lblSubPersent.Size = new System.Drawing.Size(50, 20);
            this.lblSubPersent.TabIndex = 9;
            this.lblSubPersent.Text = "0%";
            this.lblSubPersent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlSubCmd
            // 
            this.pnlSubCmd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSubCmd.Controls.Add(this.btnSub);
            this.pnlSubCmd.Location = new System.Drawing.Point(351, 20);
            this.pnlSubCmd.Name = "pnlSubCmd";
            this.pnlSubCmd.Size = new System.Drawing.Size(97, 35);
            this.pnlSubCmd.TabIndex = 3;
            // 
            // btnSub
            // 
            this.btnSub.ndBackImage = null;
            this.btnSub.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.btnSub.ndImage = null;
            this.btnSub.ndImageMouseDown = null;
            this.btnSub.ndImageMouseHover = null;
            this.btnSub.ndImageMouseLeave = null;
            this.btnSub.ndMargins = new System.Windows.Forms.Padding(0);
            this.btnSub.ndPadding = new System.Windows.Forms.Padding(0);
            this.btnSub.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.btnSub.Size = new System.Drawing.Size(97, 35);
            this.btnSub.TabIndex = 4;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // lblSub
            // 
            this.lblSub.AutoSize = true;
            this.lblSub.BackColor = System.Drawing.Color.Transparent;
            this.lblSub.Font = new System.Drawing.Font("微软雅黑", 10f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSub.Location = new System.Drawing.Point(0, 6);
            this.lblSub.Name = "lblSub";
            this.lblSub.Size = new System.Drawing.Size(83, 20);
            this.lblSub.TabIndex = 10;
            this.lblSub.Text = "lblMain";
            // 
            // progressSub
            // 
            this.progressSub.ndBackImage = null;
            this.progressSub.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.progressSub.ndImage = null;
            this.progressSub.ndMargins = new System.Windows.Forms.Padding(0);
            this.progressSub.ndPadding = new System.Windows.Forms.Padding(0);
            this.progressSub.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.progressSub.Position = 0;
            this.progressSub.Location = new System.Drawing.Point(0, 28);
            this.progressSub.Size = new System.Drawing.Size(340, 20);
            this.progressSub.TabIndex = 5;
            this.progressSub.Text = "ndProgressBar1";
            // 
            // lblMainPersent
            // 
            this.lblMainPersent.BackColor = System.Drawing.Color.Transparent;
            this.lblMainPersent.Font = new System.Drawing.Font("微软雅黑", 10f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMainPersent.Location = new System.Drawing.Point(299, 8);
            this.lblMainPersent.Name = "lblMainPersent";
            this.lblMainPersent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblMainPersent.Size = new System.Drawing.Size(50, 20);
            this.lblMainPersent.TabIndex = 8;
            this.lblMainPersent.Text = "0%";
            this.lblMainPersent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpnlMain
            // 
            this.tlpnlMain.ColumnCount = 3;
            this.tlpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.tlpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpnlMain.Location = new System.Drawing.Point(0, 0);
            this.tlpnlMain.Name = "tlpnlMain";
            this.tlpnlMain.Padding = new System.Windows.Forms.Padding(4);
            this.tlpnlMain.RowCount = 2;
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.tlpnlMain.Size = new System.Drawing.Size(500, 38);
            this.tlpnlMain.TabIndex = 1;
            this.tlpnlMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlpnlMain_MouseDown);
            this.tlpnlMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tlpnlMain_MouseMove);
            this.tlpnlMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tlpnlMain_MouseUp);
            // 
            // btn_minimize
            // 
            this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
            this.btn_minimize.ForeColor = System.Drawing.Color.White;
            this.btn_minimize.Location = new System.Drawing.Point(300, -18);
            this.btn_minimize.Name = "btn_minimize";
            this.btn_minimize.ndBackImage = null;
            this.btn_minimize.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.btn_minimize.ndImage = global::PriviZo.UILibPlus.My.Resources.Resources.x16_minimize_btn;
            this.btn_minimize.ndImageMouseDown = null;
            this.btn_minimize.ndImageMouseHover = null;
            this.btn_minimize.ndImageMouseLeave = null;
            this.btn_minimize.ndMargins = new System.Windows.Forms.Padding(0);
            this.btn_minimize.ndPadding = new System.Windows.Forms.Padding(0);
            this.btn_minimize.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.btn_minimize.Size = new System.Drawing.Size(16, 16);
            this.btn_minimize.TabIndex = 2;
            this.btn_minimize.Text = "NdButton1";
            this.btn_minimize.Visible = false;
            this.btn_minimize.Click += new System.EventHandler(this.btn_minimize_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(324, -18);
            this.btn_close.Name = "btn_close";
            this.btn_close.ndBackImage = null;
            this.btn_close.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.btn_close.ndImage = global::PriviZo.UILibPlus.My.Resources.Resources.x16_close_btn;
            this.btn_close.ndImageMouseDown = null;
            this.btn_close.ndImageMouseHover = null;
            this.btn_close.ndImageMouseLeave = null;
            this.btn_close.ndMargins = new System.Windows.Forms.Padding(0);
            this.btn_close.ndPadding = new System.Windows.Forms.Padding(0);
            this.btn_close.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.btn_close.Size = new System.Drawing.Size(16, 16);
            this.btn_close.TabIndex = 3;
            this.btn_close.Text = "NdButton2";
            this.btn_close.Visible = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_exit
            // 
            this.btn_exit.BackColor = System.Drawing.Color.Transparent;
            this.btn_exit.ForeColor = System.Drawing.Color.White;
            this.btn_exit.Location = new System.Drawing.Point(370, 160);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.ndBackImage = null;
            this.btn_exit.ndDockStyle = System.Windows.Forms.DockStyle.None;
            this.btn_exit.ndImage = null;
            this.btn_exit.ndImageMouseDown = null;
            this.btn_exit.ndImageMouseHover = null;
            this.btn_exit.ndImageMouseLeave = null;
            this.btn_exit.ndMargins = new System.Windows.Forms.Padding(0);
            this.btn_exit.ndPadding = new System.Windows.Forms.Padding(0);
            this.btn_exit.ndRight = PriviZo.AutoScale.AlignStyle.NONE;
            this.btn_exit.Size = new System.Drawing.Size(100, 35);
            this.btn_exit.TabIndex = 13;
            this.btn_exit.Text = "停止";
            this.btn_exit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // ndProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.tlpnlMain);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_minimize);
            this.Name = "ndProgressForm";
            this.Text = "正在打包";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlMainCmd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Panel pnlMain;
        internal ndProgressBar progressMain;
        internal System.Windows.Forms.Label lblMain;
        internal System.Windows.Forms.Label lblMainPersent;
        internal System.Windows.Forms.Panel pnlSub;
        internal System.Windows.Forms.Label lblSubPersent;
        internal System.Windows.Forms.Label lblSub;
        internal ndProgressBar progressSub;
        internal System.Windows.Forms.TableLayoutPanel tlpnlMain;
        internal System.Windows.Forms.Panel pnlMainCmd;
        internal System.Windows.Forms.Panel pnlSubCmd;
        internal ndButton btnMain;
        internal ndButton btnSub;
        internal ndButton btn_minimize;
        internal ndButton btn_close;
        internal ndButton btn_exit;
    }
}
