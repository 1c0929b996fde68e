namespace PriviZo.Plugin {
    partial class AlarmForm {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmForm));
            this.ndButtonBar = new PriviZo.UILibPlus.ndPanel();
            this.lblRestartInfo = new System.Windows.Forms.Label();
            this.btnDelete = new PriviZo.UILibPlus.ndButton();
            this.btnAdd = new PriviZo.UILibPlus.ndButton();
            this.pnlLeft = new PriviZo.UILibPlus.ndPanel();
            this.flPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ndPanel1 = new PriviZo.UILibPlus.ndPanel();
            this.ndPnlRight = new PriviZo.UILibPlus.ndPanel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cbShake = new PriviZo.UILibPlus.ndCheckBox();
            this.lblShake = new PriviZo.UILibPlus.ndLabel();
            this.lblMinute = new PriviZo.UILibPlus.ndLabel();
            this.lblHour = new PriviZo.UILibPlus.ndLabel();
            this.numudMinitue = new System.Windows.Forms.NumericUpDown();
            this.numudHour = new System.Windows.Forms.NumericUpDown();
            this.cbSnooze = new PriviZo.UILibPlus.ndCheckBox();
            this.dropRing = new System.Windows.Forms.ComboBox();
            this.cbTuesday = new PriviZo.UILibPlus.ndCheckButton();
            this.cbWednesday = new PriviZo.UILibPlus.ndCheckButton();
            this.cbThursday = new PriviZo.UILibPlus.ndCheckButton();
            this.cbFriday = new PriviZo.UILibPlus.ndCheckButton();
            this.cbSatursday = new PriviZo.UILibPlus.ndCheckButton();
            this.cbSunday = new PriviZo.UILibPlus.ndCheckButton();
            this.cbMonday = new PriviZo.UILibPlus.ndCheckButton();
            this.lblTime = new PriviZo.UILibPlus.ndLabel();
            this.lblName = new PriviZo.UILibPlus.ndLabel();
            this.lblRingtone = new PriviZo.UILibPlus.ndLabel();
            this.lblSnooze = new PriviZo.UILibPlus.ndLabel();
            this.ndLabel1 = new PriviZo.UILibPlus.ndLabel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btn_exit = new PriviZo.UILibPlus.ndButton();
            this.btn_minimize = new PriviZo.UILibPlus.ndButton();
            this.btn_close = new PriviZo.UILibPlus.ndButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.ndButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.ndPanel1.SuspendLayout();
            this.ndPnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudMinitue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudHour)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            this.SuspendLayout();
            // 
            // ndButtonBar
            // 
            this.ndButtonBar.BackColor = System.Drawing.Color.Transparent;
            this.ndButtonBar.Controls.Add(this.lblRestartInfo);
            this.ndButtonBar.Controls.Add(this.btnDelete);
            this.ndButtonBar.Controls.Add(this.btnAdd);
            this.ndButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ndButtonBar.Location = new System.Drawing.Point(1, 447);
            this.ndButtonBar.Name = "ndButtonBar";
            this.ndButtonBar.ndBackgroundImage = global::PriviZo.Plugin.Properties.Resources.BottomPanel_Background;
            this.ndButtonBar.ndSplit = "1,5,1,1";
            this.ndButtonBar.Size = new System.Drawing.Size(462, 44);
            this.ndButtonBar.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.AutoSize;
            this.ndButtonBar.TabIndex = 86;
            // 
            // lblRestartInfo
            // 
            this.lblRestartInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblRestartInfo.ForeColor = System.Drawing.Color.Red;
            this.lblRestartInfo.Location = new System.Drawing.Point(165, 14);
            this.lblRestartInfo.Name = "lblRestartInfo";
            this.lblRestartInfo.Size = new System.Drawing.Size(294, 17);
            this.lblRestartInfo.TabIndex = 14;
            this.lblRestartInfo.Text = "*设置闹钟需重启手机才能生效";
            this.lblRestartInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.Location = new System.Drawing.Point(83, 10);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ndAutoSize = false;
            this.btnDelete.ndIconHoldPlace = true;
            this.btnDelete.ndIconImage = null;
            this.btnDelete.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.ndIconMore = false;
            this.btnDelete.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnDelete.ndImageMouseDown")));
            this.btnDelete.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnDelete.ndImageMouseHover")));
            this.btnDelete.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnDelete.ndImageMouseLeave")));
            this.btnDelete.ndShowToolTipOnButton = false;
            this.btnDelete.ndSplit = "3,3,3,3";
            this.btnDelete.ndText = "#册除";
            this.btnDelete.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.ndTextColor = System.Drawing.Color.Black;
            this.btnDelete.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.ndToolTip = "";
            this.btnDelete.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnDelete.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnDelete.Size = new System.Drawing.Size(73, 23);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.TabStop = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(9, 10);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ndAutoSize = false;
            this.btnAdd.ndIconHoldPlace = true;
            this.btnAdd.ndIconImage = null;
            this.btnAdd.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.ndIconMore = false;
            this.btnAdd.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnAdd.ndImageMouseDown")));
            this.btnAdd.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnAdd.ndImageMouseHover")));
            this.btnAdd.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnAdd.ndImageMouseLeave")));
            this.btnAdd.ndShowToolTipOnButton = false;
            this.btnAdd.ndSplit = "3,3,3,3";
            this.btnAdd.ndText = "#新增";
            this.btnAdd.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.ndTextColor = System.Drawing.Color.Black;
            this.btnAdd.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ndToolTip = "";
            this.btnAdd.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnAdd.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnAdd.Size = new System.Drawing.Size(68, 23);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.TabStop = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(165)))), ((int)(((byte)(165)))));
            this.pnlLeft.Controls.Add(this.flPanel);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.ndBackgroundImage = null;
            this.pnlLeft.ndSplit = "0,0,0,0";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLeft.Size = new System.Drawing.Size(312, 492);
            this.pnlLeft.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.AutoSize;
            this.pnlLeft.TabIndex = 87;
            // 
            // flPanel
            // 
            this.flPanel.AutoScroll = true;
            this.flPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.flPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPanel.Location = new System.Drawing.Point(1, 1);
            this.flPanel.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.flPanel.Name = "flPanel";
            this.flPanel.Size = new System.Drawing.Size(310, 490);
            this.flPanel.TabIndex = 82;
            // 
            // ndPanel1
            // 
            this.ndPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(165)))), ((int)(((byte)(165)))));
            this.ndPanel1.Controls.Add(this.ndPnlRight);
            this.ndPanel1.Controls.Add(this.ndButtonBar);
            this.ndPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndPanel1.Location = new System.Drawing.Point(312, 0);
            this.ndPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ndPanel1.Name = "ndPanel1";
            this.ndPanel1.ndBackgroundImage = null;
            this.ndPanel1.ndSplit = "0,0,0,0";
            this.ndPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.ndPanel1.Size = new System.Drawing.Size(464, 492);
            this.ndPanel1.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.AutoSize;
            this.ndPanel1.TabIndex = 88;
            // 
            // ndPnlRight
            // 
            this.ndPnlRight.BackColor = System.Drawing.Color.White;
            this.ndPnlRight.Controls.Add(this.txtName);
            this.ndPnlRight.Controls.Add(this.cbShake);
            this.ndPnlRight.Controls.Add(this.lblShake);
            this.ndPnlRight.Controls.Add(this.lblMinute);
            this.ndPnlRight.Controls.Add(this.lblHour);
            this.ndPnlRight.Controls.Add(this.numudMinitue);
            this.ndPnlRight.Controls.Add(this.numudHour);
            this.ndPnlRight.Controls.Add(this.cbSnooze);
            this.ndPnlRight.Controls.Add(this.dropRing);
            this.ndPnlRight.Controls.Add(this.cbTuesday);
            this.ndPnlRight.Controls.Add(this.cbWednesday);
            this.ndPnlRight.Controls.Add(this.cbThursday);
            this.ndPnlRight.Controls.Add(this.cbFriday);
            this.ndPnlRight.Controls.Add(this.cbSatursday);
            this.ndPnlRight.Controls.Add(this.cbSunday);
            this.ndPnlRight.Controls.Add(this.cbMonday);
            this.ndPnlRight.Controls.Add(this.lblTime);
            this.ndPnlRight.Controls.Add(this.lblName);
            this.ndPnlRight.Controls.Add(this.lblRingtone);
            this.ndPnlRight.Controls.Add(this.lblSnooze);
            this.ndPnlRight.Controls.Add(this.ndLabel1);
            this.ndPnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndPnlRight.Location = new System.Drawing.Point(1, 1);
            this.ndPnlRight.Name = "ndPnlRight";
            this.ndPnlRight.ndBackgroundImage = null;
            this.ndPnlRight.ndSplit = "0,0,0,0";
            this.ndPnlRight.Size = new System.Drawing.Size(462, 446);
            this.ndPnlRight.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.AutoSize;
            this.ndPnlRight.TabIndex = 83;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 139);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(297, 21);
            this.txtName.TabIndex = 97;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // cbShake
            // 
            this.cbShake.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbShake.AutoSize = true;
            this.cbShake.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbShake.Location = new System.Drawing.Point(96, 362);
            this.cbShake.Name = "cbShake";
            this.cbShake.ndCheckedImage = ((System.Drawing.Image)(resources.GetObject("cbShake.ndCheckedImage")));
            this.cbShake.ndSplit = "0,0,0,0";
            this.cbShake.ndUnCheckImage = ((System.Drawing.Image)(resources.GetObject("cbShake.ndUnCheckImage")));
            this.cbShake.Size = new System.Drawing.Size(94, 27);
            this.cbShake.TabIndex = 96;
            this.cbShake.Text = "ndCheckBox1";
            this.cbShake.UseVisualStyleBackColor = true;
            this.cbShake.CheckedChanged += new System.EventHandler(this.cbShake_CheckedChanged);
            // 
            // lblShake
            // 
            this.lblShake.BackColor = System.Drawing.Color.Transparent;
            this.lblShake.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShake.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.lblShake.Location = new System.Drawing.Point(6, 364);
            this.lblShake.Name = "lblShake";
            this.lblShake.ndAutoSize = false;
            this.lblShake.ndHideImage = false;
            this.lblShake.ndIconImage = null;
            this.lblShake.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblShake.ndShadow = false;
            this.lblShake.Size = new System.Drawing.Size(75, 21);
            this.lblShake.TabIndex = 95;
            this.lblShake.Text = "#震动";
            this.lblShake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMinute
            // 
            this.lblMinute.BackColor = System.Drawing.Color.Transparent;
            this.lblMinute.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMinute.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.lblMinute.Location = new System.Drawing.Point(283, 243);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.ndAutoSize = false;
            this.lblMinute.ndHideImage = false;
            this.lblMinute.ndIconImage = null;
            this.lblMinute.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMinute.ndShadow = false;
            this.lblMinute.Size = new System.Drawing.Size(50, 20);
            this.lblMinute.TabIndex = 94;
            this.lblMinute.Text = "#分";
            this.lblMinute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHour
            // 
            this.lblHour.BackColor = System.Drawing.Color.Transparent;
            this.lblHour.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHour.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.lblHour.Location = new System.Drawing.Point(162, 243);
            this.lblHour.Name = "lblHour";
            this.lblHour.ndAutoSize = false;
            this.lblHour.ndHideImage = false;
            this.lblHour.ndIconImage = null;
            this.lblHour.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHour.ndShadow = false;
            this.lblHour.Size = new System.Drawing.Size(43, 20);
            this.lblHour.TabIndex = 93;
            this.lblHour.Text = "#时";
            this.lblHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numudMinitue
            // 
            this.numudMinitue.BackColor = System.Drawing.Color.White;
            this.numudMinitue.Font = new System.Drawing.Font("宋体", 9.5F);
            this.numudMinitue.Location = new System.Drawing.Point(217, 241);
            this.numudMinitue.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numudMinitue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numudMinitue.Name = "numudMinitue";
            this.numudMinitue.Size = new System.Drawing.Size(60, 22);
            this.numudMinitue.TabIndex = 92;
            this.numudMinitue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numudMinitue.ValueChanged += new System.EventHandler(this.numudMinitue_ValueChanged_1);
            this.numudMinitue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numudMinitue_KeyUp);
            this.numudMinitue.Enter += new System.EventHandler(this.numudMinitue_Enter);
            // 
            // numudHour
            // 
            this.numudHour.BackColor = System.Drawing.Color.White;
            this.numudHour.Font = new System.Drawing.Font("宋体", 9.5F);
            this.numudHour.Location = new System.Drawing.Point(96, 241);
            this.numudHour.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numudHour.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numudHour.Name = "numudHour";
            this.numudHour.Size = new System.Drawing.Size(60, 22);
            this.numudHour.TabIndex = 91;
            this.numudHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numudHour.ValueChanged += new System.EventHandler(this.numudHour_ValueChanged_1);
            this.numudHour.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numudHour_KeyUp);
            this.numudHour.Enter += new System.EventHandler(this.numudHour_Enter);
            // 
            // cbSnooze
            // 
            this.cbSnooze.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbSnooze.AutoSize = true;
            this.cbSnooze.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSnooze.Location = new System.Drawing.Point(96, 303);
            this.cbSnooze.Name = "cbSnooze";
            this.cbSnooze.ndCheckedImage = ((System.Drawing.Image)(resources.GetObject("cbSnooze.ndCheckedImage")));
            this.cbSnooze.ndSplit = "0,0,0,0";
            this.cbSnooze.ndUnCheckImage = ((System.Drawing.Image)(resources.GetObject("cbSnooze.ndUnCheckImage")));
            this.cbSnooze.Size = new System.Drawing.Size(94, 27);
            this.cbSnooze.TabIndex = 87;
            this.cbSnooze.Text = "ndCheckBox1";
            this.cbSnooze.UseVisualStyleBackColor = true;
            this.cbSnooze.CheckedChanged += new System.EventHandler(this.cbSnooze_CheckedChanged_1);
            // 
            // dropRing
            // 
            this.dropRing.BackColor = System.Drawing.Color.White;
            this.dropRing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropRing.FormattingEnabled = true;
            this.dropRing.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.dropRing.Location = new System.Drawing.Point(96, 189);
            this.dropRing.Name = "dropRing";
            this.dropRing.Size = new System.Drawing.Size(297, 20);
            this.dropRing.TabIndex = 86;
            this.dropRing.SelectedIndexChanged += new System.EventHandler(this.dropRing_SelectedIndexChanged_1);
            // 
            // cbTuesday
            // 
            this.cbTuesday.BackColor = System.Drawing.Color.Transparent;
            this.cbTuesday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.cbTuesday.Location = new System.Drawing.Point(183, 52);
            this.cbTuesday.Name = "cbTuesday";
            this.cbTuesday.ndAutoSize = false;
            this.cbTuesday.ndIconImage = null;
            this.cbTuesday.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbTuesday.ndImageChecked = null;
            this.cbTuesday.ndImageCheckedMouseDown = null;
            this.cbTuesday.ndImageCheckedMouseHover = null;
            this.cbTuesday.ndImageUnChecked = null;
            this.cbTuesday.ndImageUnCheckedMouseDown = null;
            this.cbTuesday.ndImageUnCheckedMouseHover = null;
            this.cbTuesday.ndSplit = "0,0,0,0";
            this.cbTuesday.Size = new System.Drawing.Size(80, 21);
            this.cbTuesday.TabIndex = 6;
            this.cbTuesday.Text = "#星期二";
            this.cbTuesday.UseVisualStyleBackColor = true;
            this.cbTuesday.Click += new System.EventHandler(this.cbTuesday_Click);
            // 
            // cbWednesday
            // 
            this.cbWednesday.BackColor = System.Drawing.Color.Transparent;
            this.cbWednesday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.cbWednesday.Location = new System.Drawing.Point(270, 52);
            this.cbWednesday.Name = "cbWednesday";
            this.cbWednesday.ndAutoSize = false;
            this.cbWednesday.ndIconImage = null;
            this.cbWednesday.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbWednesday.ndImageChecked = null;
            this.cbWednesday.ndImageCheckedMouseDown = null;
            this.cbWednesday.ndImageCheckedMouseHover = null;
            this.cbWednesday.ndImageUnChecked = null;
            this.cbWednesday.ndImageUnCheckedMouseDown = null;
            this.cbWednesday.ndImageUnCheckedMouseHover = null;
            this.cbWednesday.ndSplit = "0,0,0,0";
            this.cbWednesday.Size = new System.Drawing.Size(80, 21);
            this.cbWednesday.TabIndex = 7;
            this.cbWednesday.Text = "#星期三";
            this.cbWednesday.UseVisualStyleBackColor = true;
            this.cbWednesday.Click += new System.EventHandler(this.cbWednesday_Click);
            // 
            // cbThursday
            // 
            this.cbThursday.BackColor = System.Drawing.Color.Transparent;
            this.cbThursday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.cbThursday.Location = new System.Drawing.Point(357, 52);
            this.cbThursday.Name = "cbThursday";
            this.cbThursday.ndAutoSize = false;
            this.cbThursday.ndIconImage = null;
            this.cbThursday.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbThursday.ndImageChecked = null;
            this.cbThursday.ndImageCheckedMouseDown = null;
            this.cbThursday.ndImageCheckedMouseHover = null;
            this.cbThursday.ndImageUnChecked = null;
            this.cbThursday.ndImageUnCheckedMouseDown = null;
            this.cbThursday.ndImageUnCheckedMouseHover = null;
            this.cbThursday.ndSplit = "0,0,0,0";
            this.cbThursday.Size = new System.Drawing.Size(80, 21);
            this.cbThursday.TabIndex = 8;
            this.cbThursday.Text = "#星期四";
            this.cbThursday.UseVisualStyleBackColor = true;
            this.cbThursday.Click += new System.EventHandler(this.cbThursday_Click);
            // 
            // cbFriday
            // 
            this.cbFriday.BackColor = System.Drawing.Color.Transparent;
            this.cbFriday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.cbFriday.Location = new System.Drawing.Point(96, 92);
            this.cbFriday.Name = "cbFriday";
            this.cbFriday.ndAutoSize = false;
            this.cbFriday.ndIconImage = null;
            this.cbFriday.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbFriday.ndImageChecked = null;
            this.cbFriday.ndImageCheckedMouseDown = null;
            this.cbFriday.ndImageCheckedMouseHover = null;
            this.cbFriday.ndImageUnChecked = null;
            this.cbFriday.ndImageUnCheckedMouseDown = null;
            this.cbFriday.ndImageUnCheckedMouseHover = null;
            this.cbFriday.ndSplit = "0,0,0,0";
            this.cbFriday.Size = new System.Drawing.Size(80, 21);
            this.cbFriday.TabIndex = 9;
            this.cbFriday.Text = "#星期五";
            this.cbFriday.UseVisualStyleBackColor = true;
            this.cbFriday.Click += new System.EventHandler(this.cbFriday_Click);
            // 
            // cbSatursday
            // 
            this.cbSatursday.BackColor = System.Drawing.Color.Transparent;
            this.cbSatursday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.cbSatursday.Location = new System.Drawing.Point(183, 92);
            this.cbSatursday.Name = "cbSatursday";
            this.cbSatursday.ndAutoSize = false;
            this.cbSatursday.ndIconImage = null;
            this.cbSatursday.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbSatursday.ndImageChecked = null;
            this.cbSatursday.ndImageCheckedMouseDown = null;
            this.cbSatursday.ndImageCheckedMouseHover = null;
            this.cbSatursday.ndImageUnChecked = null;
            this.cbSatursday.ndImageUnCheckedMouseDown = null;
            this.cbSatursday.ndImageUnCheckedMouseHover = null;
            this.cbSatursday.ndSplit = "0,0,0,0";
            this.cbSatursday.Size = new System.Drawing.Size(80, 21);
            this.cbSatursday.TabIndex = 10;
            this.cbSatursday.Text = "#星期六";
            this.cbSatursday.UseVisualStyleBackColor = true;
            this.cbSatursday.Click += new System.EventHandler(this.cbSatursday_Click);
            // 
            // cbSunday
            // 
            this.cbSunday.BackColor = System.Drawing.Color.Transparent;
            this.cbSunday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.cbSunday.Location = new System.Drawing.Point(270, 92);
            this.cbSunday.Name = "cbSunday";
            this.cbSunday.ndAutoSize = false;
            this.cbSunday.ndIconImage = null;
            this.cbSunday.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbSunday.ndImageChecked = null;
            this.cbSunday.ndImageCheckedMouseDown = null;
            this.cbSunday.ndImageCheckedMouseHover = null;
            this.cbSunday.ndImageUnChecked = null;
            this.cbSunday.ndImageUnCheckedMouseDown = null;
            this.cbSunday.ndImageUnCheckedMouseHover = null;
            this.cbSunday.ndSplit = "0,0,0,0";
            this.cbSunday.Size = new System.Drawing.Size(80, 21);
            this.cbSunday.TabIndex = 11;
            this.cbSunday.Text = "#星期日";
            this.cbSunday.UseVisualStyleBackColor = true;
            this.cbSunday.Click += new System.EventHandler(this.cbSunday_Click);
            // 
            // cbMonday
            // 
            this.cbMonday.BackColor = System.Drawing.Color.Transparent;
            this.cbMonday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.cbMonday.Location = new System.Drawing.Point(96, 52);
            this.cbMonday.Name = "cbMonday";
            this.cbMonday.ndAutoSize = false;
            this.cbMonday.ndIconImage = null;
            this.cbMonday.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbMonday.ndImageChecked = null;
            this.cbMonday.ndImageCheckedMouseDown = null;
            this.cbMonday.ndImageCheckedMouseHover = null;
            this.cbMonday.ndImageUnChecked = null;
            this.cbMonday.ndImageUnCheckedMouseDown = null;
            this.cbMonday.ndImageUnCheckedMouseHover = null;
            this.cbMonday.ndSplit = "0,0,0,0";
            this.cbMonday.Size = new System.Drawing.Size(80, 21);
            this.cbMonday.TabIndex = 5;
            this.cbMonday.Text = "#星期一";
            this.cbMonday.UseVisualStyleBackColor = true;
            this.cbMonday.Click += new System.EventHandler(this.cbMonday_Click);
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.lblTime.Location = new System.Drawing.Point(6, 242);
            this.lblTime.Name = "lblTime";
            this.lblTime.ndAutoSize = false;
            this.lblTime.ndHideImage = false;
            this.lblTime.ndIconImage = null;
            this.lblTime.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTime.ndShadow = false;
            this.lblTime.Size = new System.Drawing.Size(75, 21);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "#时间";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.lblName.Location = new System.Drawing.Point(6, 139);
            this.lblName.Name = "lblName";
            this.lblName.ndAutoSize = false;
            this.lblName.ndHideImage = false;
            this.lblName.ndIconImage = null;
            this.lblName.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.ndShadow = false;
            this.lblName.Size = new System.Drawing.Size(75, 21);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "#名称";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRingtone
            // 
            this.lblRingtone.BackColor = System.Drawing.Color.Transparent;
            this.lblRingtone.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRingtone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.lblRingtone.Location = new System.Drawing.Point(6, 188);
            this.lblRingtone.Name = "lblRingtone";
            this.lblRingtone.ndAutoSize = false;
            this.lblRingtone.ndHideImage = false;
            this.lblRingtone.ndIconImage = null;
            this.lblRingtone.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRingtone.ndShadow = false;
            this.lblRingtone.Size = new System.Drawing.Size(75, 21);
            this.lblRingtone.TabIndex = 3;
            this.lblRingtone.Text = "#铃声";
            this.lblRingtone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSnooze
            // 
            this.lblSnooze.BackColor = System.Drawing.Color.Transparent;
            this.lblSnooze.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSnooze.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.lblSnooze.Location = new System.Drawing.Point(6, 305);
            this.lblSnooze.Name = "lblSnooze";
            this.lblSnooze.ndAutoSize = false;
            this.lblSnooze.ndHideImage = false;
            this.lblSnooze.ndIconImage = null;
            this.lblSnooze.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSnooze.ndShadow = false;
            this.lblSnooze.Size = new System.Drawing.Size(75, 21);
            this.lblSnooze.TabIndex = 2;
            this.lblSnooze.Text = "#启用";
            this.lblSnooze.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ndLabel1
            // 
            this.ndLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ndLabel1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ndLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(71)))), ((int)(((byte)(124)))));
            this.ndLabel1.Location = new System.Drawing.Point(6, 52);
            this.ndLabel1.Name = "ndLabel1";
            this.ndLabel1.ndAutoSize = false;
            this.ndLabel1.ndHideImage = false;
            this.ndLabel1.ndIconImage = null;
            this.ndLabel1.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ndLabel1.ndShadow = false;
            this.ndLabel1.Size = new System.Drawing.Size(75, 21);
            this.ndLabel1.TabIndex = 0;
            this.ndLabel1.Text = "#方式";
            this.ndLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.ndPanel1);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Location = new System.Drawing.Point(12, 55);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(776, 492);
            this.pnlMain.TabIndex = 88;
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_exit.BackColor = System.Drawing.Color.Transparent;
            this.btn_exit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.Location = new System.Drawing.Point(715, 564);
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
            this.btn_exit.ndTextColor = System.Drawing.Color.Black;
            this.btn_exit.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.ndToolTip = "";
            this.btn_exit.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_exit.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_exit.Size = new System.Drawing.Size(73, 26);
            this.btn_exit.TabIndex = 0;
            this.btn_exit.TabStop = false;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_minimize
            // 
            this.btn_minimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
            this.btn_minimize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.Location = new System.Drawing.Point(717, 3);
            this.btn_minimize.Name = "btn_minimize";
            this.btn_minimize.ndAutoSize = false;
            this.btn_minimize.ndIconHoldPlace = true;
            this.btn_minimize.ndIconImage = null;
            this.btn_minimize.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_minimize.ndIconMore = false;
            this.btn_minimize.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseDown")));
            this.btn_minimize.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseHover")));
            this.btn_minimize.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseLeave")));
            this.btn_minimize.ndShowToolTipOnButton = false;
            this.btn_minimize.ndSplit = "3,3,3,3";
            this.btn_minimize.ndText = "";
            this.btn_minimize.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_minimize.ndTextColor = System.Drawing.Color.White;
            this.btn_minimize.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.ndToolTip = "";
            this.btn_minimize.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_minimize.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_minimize.Size = new System.Drawing.Size(26, 18);
            this.btn_minimize.TabIndex = 161;
            this.btn_minimize.TabStop = false;
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Location = new System.Drawing.Point(743, 3);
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
            this.btn_close.TabIndex = 160;
            this.btn_close.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 10;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // AlarmForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.btn_minimize);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_exit);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(160, 115);
            this.Name = "AlarmForm";
            this.ndSplit = "140,60,20,55";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "闹钟管理";
            this.ndButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.ndPanel1.ResumeLayout(false);
            this.ndPnlRight.ResumeLayout(false);
            this.ndPnlRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudMinitue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudHour)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PriviZo.UILibPlus.ndButton btn_exit;
        private PriviZo.UILibPlus.ndPanel ndButtonBar;
        private PriviZo.UILibPlus.ndPanel pnlLeft;
        private PriviZo.UILibPlus.ndPanel ndPnlRight;
        private System.Windows.Forms.FlowLayoutPanel flPanel;
        private PriviZo.UILibPlus.ndLabel lblTime;
        private PriviZo.UILibPlus.ndLabel lblRingtone;
        private PriviZo.UILibPlus.ndLabel lblSnooze;
        private PriviZo.UILibPlus.ndLabel ndLabel1;
        private PriviZo.UILibPlus.ndCheckButton cbTuesday;
        private PriviZo.UILibPlus.ndCheckButton cbWednesday;
        private PriviZo.UILibPlus.ndCheckButton cbThursday;
        private PriviZo.UILibPlus.ndCheckButton cbFriday;
        private PriviZo.UILibPlus.ndCheckButton cbSatursday;
        private PriviZo.UILibPlus.ndCheckButton cbSunday;
        private PriviZo.UILibPlus.ndCheckButton cbMonday;
        private System.Windows.Forms.NumericUpDown numudMinitue;
        private System.Windows.Forms.NumericUpDown numudHour;
        private PriviZo.UILibPlus.ndCheckBox cbSnooze;
        private System.Windows.Forms.ComboBox dropRing;
        private PriviZo.UILibPlus.ndPanel ndPanel1;
        private PriviZo.UILibPlus.ndLabel lblMinute;
        private PriviZo.UILibPlus.ndLabel lblHour;
        private PriviZo.UILibPlus.ndCheckBox cbShake;
        private PriviZo.UILibPlus.ndLabel lblShake;
        private System.Windows.Forms.Panel pnlMain;
        private PriviZo.UILibPlus.ndButton btnDelete;
        private PriviZo.UILibPlus.ndButton btnAdd;
        private PriviZo.UILibPlus.ndButton btn_minimize;
        private PriviZo.UILibPlus.ndButton btn_close;
        private System.Windows.Forms.TextBox txtName;
        private PriviZo.UILibPlus.ndLabel lblName;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label lblRestartInfo;
    }
}
