/*
 * Runs a two-step modal wizard that restores a folder of backed-up phone data onto the currently
 * connected Android device. The constructor subscribes to the device's Connect event, and step 1
 * shows the connection state, disabling Next when no device is connected or, with checkSameDevice,
 * when the current device has the serial captured at construction. Next switches to the progress
 * page and runs the whole import synchronously on the UI thread. That import finds restore plugins
 * for the device platform, strips the "Item" prefix from backup subfolders, maps known folder
 * names to restore items and hands them to WebBackupManager. The isCancel flag is shared by the
 * Cancel button, the disconnect handler and the progress callbacks, and closing the form deletes
 * the data folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PriviZo.Devices;
using PriviZo.Framework;
using PriviZo.UILibPlus;

namespace PriviZo.Plugin
{
	/// <summary> 数据进入手机 </summary>
	public class AndroidImportForm : ndGuiForm
	{
		#region Container

		private System.ComponentModel.IContainer components;

		#endregion Container

		#region Component variable

		private System.Windows.Forms.Panel pnl_Step_1;
		private System.Windows.Forms.Label lblStatus;//硬件连接状态
		private System.Windows.Forms.Label lblMessage;//窗口标题信息
		private System.Windows.Forms.PictureBox pic_iPhone1;

		private System.Windows.Forms.Panel pnl_Step_2;
		private Label lblMain;
		private ProgressBar pgbMain;
		private Label lblSub;
		private ProgressBar pgbSub;

        private System.Windows.Forms.Panel pnlMain;

        private PriviZo.UILibPlus.ndButton nd_btn_Cancel;
        private PriviZo.UILibPlus.ndButton btnNext;
        private CheckBox chkBackupToWeb;

		private DataTable mdtInfo = null;

		/// <summary>
		/// Shared stop flag: set by the Cancel button during step 2 and by DisConnect, read by both
		/// progress handlers to set e.Cancel, and read after DoSync to decide between success and
		/// silence.
		/// </summary>
		private bool isCancel = false; //是否取消操作

		private IApplication iapplication;
		private AndroidInterface android;
        private ILanguageService _languageService = null;
		private IResource resource;
		private IPluginService pluginService;

		#endregion Component variable

		#region 释放资源
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows 窗体设计器生成的代码

		private void InitializeComponent()
		{
            this.pnl_Step_1 = new System.Windows.Forms.Panel();
            this.chkBackupToWeb = new System.Windows.Forms.CheckBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pic_iPhone1 = new System.Windows.Forms.PictureBox();
            this.pnl_Step_2 = new System.Windows.Forms.Panel();
            this.lblMain = new System.Windows.Forms.Label();
            this.pgbMain = new PriviZo.Plugin.ProgressBar();
            this.lblSub = new System.Windows.Forms.Label();
            this.pgbSub = new PriviZo.Plugin.ProgressBar();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.nd_btn_Cancel = new PriviZo.UILibPlus.ndButton();
            this.btnNext = new PriviZo.UILibPlus.ndButton();
            this.pnl_Step_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_iPhone1)).BeginInit();
            this.pnl_Step_2.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nd_btn_Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_Step_1
            // 
            this.pnl_Step_1.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Step_1.Controls.Add(this.chkBackupToWeb);
            this.pnl_Step_1.Controls.Add(this.lblStatus);
            this.pnl_Step_1.Controls.Add(this.lblMessage);
            this.pnl_Step_1.Controls.Add(this.pic_iPhone1);
            this.pnl_Step_1.Location = new System.Drawing.Point(19, 23);
            this.pnl_Step_1.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Step_1.Name = "pnl_Step_1";
            this.pnl_Step_1.Size = new System.Drawing.Size(500, 400);
            this.pnl_Step_1.TabIndex = 1;
            // 
            // chkBackupToWeb
            // 
            this.chkBackupToWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBackupToWeb.AutoSize = true;
            this.chkBackupToWeb.Checked = true;
            this.chkBackupToWeb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBackupToWeb.Location = new System.Drawing.Point(264, 317);
            this.chkBackupToWeb.Name = "chkBackupToWeb";
            this.chkBackupToWeb.Size = new System.Drawing.Size(222, 16);
            this.chkBackupToWeb.TabIndex = 3;
            this.chkBackupToWeb.Text = "#数据导入完成后，同时备份到网络！";
            this.chkBackupToWeb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBackupToWeb.UseVisualStyleBackColor = true;
            this.chkBackupToWeb.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(264, 251);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(47, 12);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "#未连接";
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.Location = new System.Drawing.Point(260, 165);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(180, 58);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "#请连接您的gphone";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pic_iPhone1
            // 
            this.pic_iPhone1.Image = global::PriviZo.Plugin.Properties.Resources.connected;
            this.pic_iPhone1.Location = new System.Drawing.Point(41, 85);
            this.pic_iPhone1.Name = "pic_iPhone1";
            this.pic_iPhone1.Size = new System.Drawing.Size(166, 248);
            this.pic_iPhone1.TabIndex = 0;
            this.pic_iPhone1.TabStop = false;
            // 
            // pnl_Step_2
            // 
            this.pnl_Step_2.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Step_2.Controls.Add(this.lblMain);
            this.pnl_Step_2.Controls.Add(this.pgbMain);
            this.pnl_Step_2.Controls.Add(this.lblSub);
            this.pnl_Step_2.Controls.Add(this.pgbSub);
            this.pnl_Step_2.Location = new System.Drawing.Point(543, 23);
            this.pnl_Step_2.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Step_2.Name = "pnl_Step_2";
            this.pnl_Step_2.Size = new System.Drawing.Size(500, 400);
            this.pnl_Step_2.TabIndex = 3;
            // 
            // lblMain
            // 
            this.lblMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMain.AutoEllipsis = true;
            this.lblMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMain.Location = new System.Drawing.Point(65, 263);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(386, 23);
            this.lblMain.TabIndex = 8;
            this.lblMain.Text = "#总进度...";
            this.lblMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pgbMain
            // 
            this.pgbMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbMain.BackColor = System.Drawing.Color.Transparent;
            this.pgbMain.Location = new System.Drawing.Point(65, 289);
            this.pgbMain.Name = "pgbMain";
            this.pgbMain.Size = new System.Drawing.Size(386, 17);
            this.pgbMain.TabIndex = 7;
            this.pgbMain.Value = 0F;
            // 
            // lblSub
            // 
            this.lblSub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSub.AutoEllipsis = true;
            this.lblSub.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSub.Location = new System.Drawing.Point(67, 188);
            this.lblSub.Name = "lblSub";
            this.lblSub.Size = new System.Drawing.Size(386, 23);
            this.lblSub.TabIndex = 6;
            this.lblSub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pgbSub
            // 
            this.pgbSub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbSub.BackColor = System.Drawing.Color.Transparent;
            this.pgbSub.Location = new System.Drawing.Point(67, 214);
            this.pgbSub.Name = "pgbSub";
            this.pgbSub.Size = new System.Drawing.Size(386, 17);
            this.pgbSub.TabIndex = 5;
            this.pgbSub.Value = 0F;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.pnl_Step_1);
            this.pnlMain.Controls.Add(this.pnl_Step_2);
            this.pnlMain.Location = new System.Drawing.Point(18, 62);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1066, 482);
            this.pnlMain.TabIndex = 4;
            // 
            // nd_btn_Cancel
            // 
            this.nd_btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nd_btn_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.nd_btn_Cancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nd_btn_Cancel.Location = new System.Drawing.Point(1008, 565);
            this.nd_btn_Cancel.Name = "nd_btn_Cancel";
            this.nd_btn_Cancel.ndAutoSize = false;
            this.nd_btn_Cancel.ndIconHoldPlace = true;
            this.nd_btn_Cancel.ndIconImage = null;
            this.nd_btn_Cancel.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nd_btn_Cancel.ndIconMore = false;
            this.nd_btn_Cancel.ndImageMouseDown = null;
            this.nd_btn_Cancel.ndImageMouseHover = null;
            this.nd_btn_Cancel.ndImageMouseLeave = null;
            this.nd_btn_Cancel.ndShowToolTipOnButton = false;
            this.nd_btn_Cancel.ndSplit = "3,3,3,3";
            this.nd_btn_Cancel.ndText = "#取消";
            this.nd_btn_Cancel.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nd_btn_Cancel.ndTextColor = System.Drawing.Color.Black;
            this.nd_btn_Cancel.ndTextFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nd_btn_Cancel.ndToolTip = "";
            this.nd_btn_Cancel.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.nd_btn_Cancel.ndToolTipFont = new System.Drawing.Font("Arial", 9F);
            this.nd_btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.nd_btn_Cancel.TabIndex = 9;
            this.nd_btn_Cancel.TabStop = false;
            this.nd_btn_Cancel.Click += new System.EventHandler(this.nd_btn_Cancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Location = new System.Drawing.Point(927, 565);
            this.btnNext.Name = "btnNext";
            this.btnNext.ndAutoSize = false;
            this.btnNext.ndIconHoldPlace = true;
            this.btnNext.ndIconImage = null;
            this.btnNext.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.ndIconMore = false;
            this.btnNext.ndImageMouseDown = null;
            this.btnNext.ndImageMouseHover = null;
            this.btnNext.ndImageMouseLeave = null;
            this.btnNext.ndShowToolTipOnButton = false;
            this.btnNext.ndSplit = "3,3,3,3";
            this.btnNext.ndText = "#下一步";
            this.btnNext.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.ndTextColor = System.Drawing.Color.Black;
            this.btnNext.ndTextFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ndToolTip = "";
            this.btnNext.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnNext.ndToolTipFont = new System.Drawing.Font("Arial", 9F);
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 8;
            this.btnNext.TabStop = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // AndroidImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1100, 600);
            this.Controls.Add(this.nd_btn_Cancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(160, 115);
            this.Name = "AndroidImportForm";
            this.ndSplit = "140,60,20,55";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPhoneImportForm_FormClosing);
            this.pnl_Step_1.ResumeLayout(false);
            this.pnl_Step_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_iPhone1)).EndInit();
            this.pnl_Step_2.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nd_btn_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion Windows 窗体设计器生成的代码

		#region 构造函数
		/// <summary>
		/// Chains to the main constructor with checkSameDevice false, so IsSameDevice always
		/// returns false and any connected device is accepted.
		/// </summary>
		private AndroidImportForm(IApplication app, string tmpFolder): this(app, tmpFolder, false)
		{
			
		}


	    /// <summary>
	    /// Folder holding the backup subfolders; its subfolders are renamed during import and the
	    /// whole folder is deleted when the form closes.
	    /// </summary>
	    private string tmpFolder = string.Empty;
        /// <summary>
        /// Current wizard page: 1 is the connection page, 2 is the progress page; SwitchViewPanel
        /// and the Cancel button both branch on it.
        /// </summary>
        private int mintStep = 1;
	    /// <summary>
	    /// Serial of the device current when the form was built; IsSameDevice compares later
	    /// devices against it.
	    /// </summary>
	    private string m_exportPhoneSerial = string.Empty;

		private AndroidImportForm(IApplication app, string tmpFolder, bool checkSameDevice)
		{
			InitializeComponent();

		    // Must be set before the IsSameDevice call further down, which reads it.
		    m_checkSameDevice = checkSameDevice;

			iapplication = app;
			if (iapplication != null)
			{
                this.resource = iapplication.MainView as IResource;
				this._languageService = iapplication.GetService<ILanguageService>();
				IDeviceService deviceService = iapplication.GetService<IDeviceService>();
				android = deviceService.CurrentDevice as AndroidInterface;
				pluginService = iapplication.GetService<IPluginService>();

                m_exportPhoneSerial = android.Serial;
			    // Removing before adding keeps ConnectedEvent subscribed exactly once, so a
			    // repeated subscription cannot make every connect event run twice.
			    android.Connect -= ConnectedEvent;
			    android.Connect += ConnectedEvent;
			}

			this.tmpFolder = tmpFolder;
			this.Text = this._languageService.GetString("AndroidSyncGuide.Message.ImportToiPhone"); 
			this.nd_btn_Cancel.ndText = this._languageService.GetString("AndroidSyncGuide.Button.Cancel");
			this.btnNext.ndText = this._languageService.GetString("AndroidSyncGuide.Button.Next");
            chkBackupToWeb.Text = this._languageService.GetString("AndroidSyncGuide.CheckBox.BackupToWeb");
			// Fallback size; SetSkin replaces it when the resource provides a non-empty default
			// size.
			this.Size = new Size(800, 600);
			// Both step panels fill the same area; SwitchViewPanel picks the visible one through
			// Visible.
			this.pnl_Step_1.Dock = DockStyle.Fill;
			this.pnl_Step_2.Dock = DockStyle.Fill;

            // The manager is built over the same data folder the import later reads.
            manager = new WebBackupManager(tmpFolder);

			// The device counts as usable only when it is connected and is not the excluded
			// device; otherwise Next starts disabled until Connect enables it.
			if (android != null && android.IsConnected && !IsSameDevice())
			{
                lblMessage.Text = _languageService.GetString("DataTransport.Message.ConnectToAndroid");
                lblStatus.Text = _languageService.GetString("AndroidSyncGuide.Message.Connected");
                pic_iPhone1.Image = (Image)resource.GetResource("connected");
			}
			else
			{
				lblMessage.Text = _languageService.GetString("AndroidSyncGuide.Message.PleaseConnectAndroid");
				lblStatus.Text = _languageService.GetString("AndroidSyncGuide.Message.Disconnect");
                pic_iPhone1.Image = (Image)resource.GetResource("disconnected");
				btnNext.Enabled = false;
			}
			// mintStep is still 1 here, so this shows the connection page.
			SwitchViewPanel();

			SetSkin();
			// Runs after the texts set above and replaces the Cancel text with the
			// Common.Button.Cancel string.
			DoChangeLanguage();
		}
	    /// <summary>
	    /// Returns true only when exclusion is on, a serial was captured, and the device service
	    /// yields an AndroidInterface whose Serial equals it; as a side effect it refreshes the
	    /// android field with the current device. Example: captured serial "A1", new device "B2"
	    /// gives false, so that device is accepted.
	    /// </summary>
	    private bool IsSameDevice()
	    {
	        if (m_checkSameDevice
	            && iapplication != null
	            && !string.IsNullOrEmpty(m_exportPhoneSerial))
	        {
	            var deviceService = iapplication.GetService<IDeviceService>();
	            if (deviceService != null)
	            {
	                android = deviceService.CurrentDevice as AndroidInterface;
	                if (android != null)
	                {
	                    return m_exportPhoneSerial == android.Serial;
	                }
	            }
	        }
	        return false;
	    }
        /// <summary>
        /// Unsubscribing stops device events from reaching this closed form; the data folder is
        /// then deleted recursively with any error ignored, so a folder can be imported only once
        /// per dialog.
        /// </summary>
        private void iPhoneImportForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (android != null)
			{
				android.Connect -= ConnectedEvent;
			}
			try
			{
				if (Directory.Exists(this.tmpFolder))
				{
					Directory.Delete(this.tmpFolder, true);
				}
			}
			catch
			{
			}
		}

		#region 初始化控件
		private WebBackupManager manager = null;
        private bool m_checkSameDevice = false;
		/// <summary>
		/// Applies skin images and layout from the main view's resource provider; with no provider
		/// the designer values remain.
		/// </summary>
		private void SetSkin()
		{
			if (resource != null)
			{
				Size size = resource.GetDefaultFormSize();
				if (size != Size.Empty)
					this.Size = size;

				// The work area comes from the resource, so the designer location of pnlMain is
				// overridden here.
				pnlMain.Bounds = resource.GetDefaultWorkArea();

				this.Icon = resource.GetIcon("icon_Backup");
				this.ndGuiBackground = resource.GetResource<Image>("background");

				btnNext.ndImageMouseDown = resource.GetResource<Image>("btn_common_down"); ;	//按钮按下时的图像
                btnNext.ndImageMouseHover = resource.GetResource<Image>("btn_common_hover"); ;	//鼠标浮动时的图像
                btnNext.ndImageMouseLeave = resource.GetResource<Image>("btn_common_leave"); ;	//鼠标移开时的图像

                nd_btn_Cancel.ndImageMouseDown = resource.GetResource<Image>("btn_common_down"); ;	//按钮按下时的图像
                nd_btn_Cancel.ndImageMouseHover = resource.GetResource<Image>("btn_common_hover"); ;	//鼠标浮动时的图像
                nd_btn_Cancel.ndImageMouseLeave = resource.GetResource<Image>("btn_common_leave"); ;	//鼠标移开时的图像
			}
		}
		#endregion

		#region 改变语言

	    /// <summary>
	    /// Refreshes the window title and button captions from the language service, after the base
	    /// class has applied its own language change.
	    /// </summary>
	    protected override void DoChangeLanguage()
	    {
            base.DoChangeLanguage();

            this.Text = this._languageService.GetString("AndroidSyncGuide.Message.ImportToiPhone");
            this.btnNext.ndText = this._languageService.GetString("AndroidSyncGuide.Button.Next");
            nd_btn_Cancel.ndText = _languageService.GetString("Common.Button.Cancel");
		}

	    #endregion

        #region ShowDialog
        /// <summary>
        /// 显示为模态窗体
        /// </summary>
        /// <param name="iapplication">框架</param>
        /// <param name="tmpFolder">数据包所在文件夹</param>
        /// <returns></returns>
        public static DialogResult ShowDialog(IApplication iapplication, string tmpFolder)
	    {
            // Same as the three-argument overload with the same-device check turned off.
            return ShowDialog(iapplication, tmpFolder, false);
	    }
        /// <summary>
        /// 显示为模态窗体
        /// </summary>
        /// <param name="iapplication">框架</param>
        /// <param name="tmpFolder">数据包所在文件夹</param>
        /// <param name="checkSameDevice">是否排除导出数据的同一台设备</param>
        /// <returns></returns>
        public static DialogResult ShowDialog(IApplication iapplication, string tmpFolder, bool checkSameDevice)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.PrivateBinPath = "Dlls";

            AndroidImportForm form = new AndroidImportForm(iapplication, tmpFolder, checkSameDevice);
            // Blocks until the form closes; the result is OK only after an import finishes without
            // cancellation, and Cancel when the form closes without that.
            DialogResult result = form.ShowDialog();
            return result;
        }

        #endregion
		#endregion

		#region 事件相关

		/// <summary>
		/// Signature used to marshal Connect and DisConnect onto the UI thread through Invoke.
		/// </summary>
		private delegate void ConnectDelegate(object sender, EventArgs args);
		/// <summary>
		/// 手机连接
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Connect(object sender, EventArgs args)
		{
            // An excluded device is ignored here, so the page keeps its previous state and Next
            // stays as it was.
            if (!IsSameDevice())
            {
                lblMessage.Text = _languageService.GetString("DataTransport.Message.ConnectToAndroid");
                lblStatus.Text = _languageService.GetString("AndroidSyncGuide.Message.Connected");
                pic_iPhone1.Image = (Image)resource.GetResource("connected");

			    btnNext.Enabled = true;
                SwitchViewPanel();
            }
		}
		/// <summary>
		/// 手机断开
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void DisConnect(object sender, EventArgs args)
		{
		    // Setting isCancel makes a running import stop at its next progress callback, whether
		    // or not the device was the excluded one.
		    if (!IsSameDevice())
		    {
                btnNext.Enabled = false;
                lblMessage.Text = _languageService.GetString("AndroidSyncGuide.Message.PleaseConnectAndroid");
                lblStatus.Text = _languageService.GetString("AndroidSyncGuide.Message.Disconnect");
                pic_iPhone1.Image = (Image)resource.GetResource("disconnected");
            }
			if (!isCancel)
			{
				isCancel = true;
			}
		}

		/// <summary>
		/// 设备连接事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void ConnectedEvent(object sender, EventArgs args)
		{
			// One event reports both connecting and disconnecting; the handler tells them apart by
			// IsConnected and uses Invoke, which waits for the UI thread, because the event may
			// arrive on another thread.
			if (android.IsConnected)
			{
				if (InvokeRequired)
					Invoke(new ConnectDelegate(Connect), new object[] { sender, args });
				else
					Connect(sender, args);
			}
			else
			{
				if (InvokeRequired)
					Invoke(new ConnectDelegate(DisConnect), new object[] { sender, args });
				else
					DisConnect(sender, args);
			}
		}
		/// <summary>
		/// 连接断开
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void iPhoneDisConnectedEvent(object sender, EventArgs args)
		{
			if (InvokeRequired)
				Invoke(new ConnectDelegate(DisConnect), new object[] { sender, args });
			else
				DisConnect(sender, args);
		}
		#endregion

		/// <summary>
		/// 同步子进度处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void manager_SyncSubProgress(object sender, ndUtilityPlus.ProgressEventArgs e)
		{
			// Called by the manager during DoSync; when cancelled it sets e.Cancel instead of
			// updating the bar.
			if (isCancel)
			{
				lblSub.Text = _languageService.GetString("AndroidSyncGuide.Message.CancelImport");
				e.Cancel = true;
			}
			else
			{
				pgbSub.MaxValue = 100;
				// Converts step/total to a percentage; example: Step 3 of Total 12 gives 25. A
				// Total of 0 is treated as 1 so the division cannot fail.
				pgbSub.Value = 100f * e.Step / (e.Total == 0f ? 1f : e.Total);
				lblSub.Text = e.Text;
			}
			// DoEvents pumps pending messages while DoSync blocks the UI thread, which is how a
			// Cancel click or a device event can set isCancel mid-import.
			Application.DoEvents();
		}
		/// <summary>
		/// 同步总进度处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void manager_SyncMainProgress(object sender, ndUtilityPlus.ProgressEventArgs e)
		{
			pgbMain.MaxValue = 100;
			// Same percentage as the sub bar; example: Step 2 of Total 5 gives 40.
			pgbMain.Value = 100f * e.Step / (e.Total == 0f ? 1f : e.Total);
			lblMain.Text = e.Text;
			Application.DoEvents();

			if (isCancel)
			{
				e.Cancel = true;
			}

			// A device that dropped during import cancels the sync and tells the user.
			if (!android.IsConnected)
			{
				e.Cancel = true;
				MessageBox.Show(_languageService.GetString("AndroidSyncGuide.Message.ImportDataBreak"), 
                    _languageService.GetString("AndroidSyncGuide.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 切换显示的Panel
		/// </summary>
		private void SwitchViewPanel()
		{
			// Values other than 1 and 2 leave the panels unchanged.
			switch (mintStep)
			{
				case 1:
					pnl_Step_1.Visible = true;
					pnl_Step_2.Visible = false;
					break;
				case 2:
					// Disabling Next on the progress page keeps the import from being started
					// twice.
					btnNext.Enabled = false;
					pnl_Step_1.Visible = false;
					pnl_Step_2.Visible = true;
					break;
			}
		}
		/// <summary>
		/// A web backup's folder name without its "Item" prefix.
		/// </summary>
		private static string WithoutItem(string name)
		{
			// Case-sensitive prefix test; example: "ItemSMS" gives "SMS", "SMS" is unchanged, and
			// "Item" alone gives an empty name.
			return name.StartsWith("Item") ? name.Substring(4) : name;
		}

		/// <summary>
		/// Builds the restore list and runs the import; every outcome ends in Close, which triggers
		/// the folder deletion in FormClosing.
		/// </summary>
		private void InitSyncManager()
		{
			try
			{
                IPlugin[] plugins = pluginService.GetAllPlugin();
			    List<IRestore> list = new List<IRestore>();
                foreach (IPlugin plugin in plugins)
                {
                    // A plugin is used only if it is a PluginBase that supports the device
                    // platform and also implements IRestore.
                    if (plugin is PluginBase && (plugin as PluginBase).SupportPlatform(android.Platform))
                    {
                        IRestore restore = plugin as IRestore;
                        if (restore != null)
                        {
                            list.Add(restore);
                        }
                    }
                }
                // Describes the target device and the source folder; the timestamp is the time the
                // import started.
                var restoreInfo = new RestoreInfo(android.Serial, android.DeviceName, android.Version, DateTime.Now, this.tmpFolder);

			    // Maps restorer name to restorer so DoSync gets each restorer once, however many
			    // folders map to it.
			    var dict = new Dictionary<string, IRestore>();

                try
                {
                    // Only direct subfolders of the data folder are considered.
                    string[] directories = Directory.GetDirectories(this.tmpFolder);
                    foreach (string directory in directories)
                    {
                        // Strips the leading "Item" prefix from each backup subfolder so folder
                        // names match the cases below.
                        string newName = Path.GetDirectoryName(directory) + "\\" + WithoutItem(Path.GetFileName(directory));
                        // Any failure during renaming is swallowed, and the folders are read again
                        // below, so names that were not renamed still lose the prefix there.
                        Directory.Move(directory, newName);
                    }
                }
                catch (Exception)
                {
                }

                string[] directoryArr = Directory.GetDirectories(this.tmpFolder);
                foreach (string directory in directoryArr)
                {
                    // Stripping again covers folders whose move failed; "ItemSMS" and "SMS" both
                    // become "SMS".
                    string tempName = WithoutItem(Path.GetFileName(directory));
                    // Folder names other than these five are skipped; "Contact" is served by the
                    // restorer named "AddressBook2", the others by restorers with the folder's own
                    // name.
                    switch (tempName)
                    {
                        case "Contact":
                            foreach (IRestore restore in list)
                            {
                                if (restore.RestoreName == "AddressBook2")
                                {
                                    // Every matching folder adds a checked item; if two folders
                                    // reduce to the same name, two items are added but the
                                    // dictionary keeps one entry.
                                    RestoreItem item = new RestoreItem(restoreInfo, restore.RestoreName, restore.RestoreText, restore.RestoreType, restore.RestoreKind);
                                    item.IsCheck = true;
                                    item.RestoreIndex = restore.RestoreIndex;
                                    restoreInfo.RestoreItems.Add(item);
                                    if (dict.ContainsKey(restore.RestoreName))
                                    {
                                        // Both breaks leave the restorer loop, so only the first
                                        // restorer with the wanted name is used.
                                        break;
                                    }
                                    dict.Add(restore.RestoreName, restore);
                                    break;
                                }
                            }
                            break;
                        case "SMS":
                            foreach (IRestore restore in list)
                            {
                                if (restore.RestoreName == "SMS")
                                {
                                    RestoreItem item = new RestoreItem(restoreInfo, restore.RestoreName, restore.RestoreText, restore.RestoreType, restore.RestoreKind);
                                    item.IsCheck = true;
                                    item.RestoreIndex = restore.RestoreIndex;
                                    restoreInfo.RestoreItems.Add(item);
                                    if (dict.ContainsKey(restore.RestoreName))
                                    {
                                        break;
                                    }
                                    dict.Add(restore.RestoreName, restore);
                                    break;
                                }
                            }
                            break;
                        case "CallHistory":
                            foreach (IRestore restore in list)
                            {
                                if (restore.RestoreName == "CallHistory")
                                {
                                    RestoreItem item = new RestoreItem(restoreInfo, restore.RestoreName, restore.RestoreText, restore.RestoreType, restore.RestoreKind);
                                    item.IsCheck = true;
                                    item.RestoreIndex = restore.RestoreIndex;
                                    restoreInfo.RestoreItems.Add(item);
                                    if (dict.ContainsKey(restore.RestoreName))
                                    {
                                        break;
                                    }
                                    dict.Add(restore.RestoreName, restore);
                                    break;
                                }
                            }
                            break;
                        case "Calendar":
                            foreach (IRestore restore in list)
                            {
                                if (restore.RestoreName == "Calendar")
                                {
                                    RestoreItem item = new RestoreItem(restoreInfo, restore.RestoreName, restore.RestoreText, restore.RestoreType, restore.RestoreKind);
                                    item.IsCheck = true;
                                    item.RestoreIndex = restore.RestoreIndex;
                                    restoreInfo.RestoreItems.Add(item);
                                    if (dict.ContainsKey(restore.RestoreName))
                                    {
                                        break;
                                    }
                                    dict.Add(restore.RestoreName, restore);
                                    break;
                                }
                            }
                            break;
                        case "Notes":
                            foreach (IRestore restore in list)
                            {
                                if (restore.RestoreName == "Notes")
                                {
                                    RestoreItem item = new RestoreItem(restoreInfo, restore.RestoreName, restore.RestoreText, restore.RestoreType, restore.RestoreKind);
                                    item.IsCheck = true;
                                    item.RestoreIndex = restore.RestoreIndex;
                                    restoreInfo.RestoreItems.Add(item);
                                    if (dict.ContainsKey(restore.RestoreName))
                                    {
                                        break;
                                    }
                                    dict.Add(restore.RestoreName, restore);
                                    break;
                                }
                            }
                            break;
                    }
                }

                // Handlers are attached only for the DoSync call, which runs synchronously and
                // reports progress through them.
                manager.SyncMainProgress += new EventHandler<ndUtilityPlus.ProgressEventArgs>(manager_SyncMainProgress);
                manager.SyncSubProgress += new EventHandler<ndUtilityPlus.ProgressEventArgs>(manager_SyncSubProgress);
                manager.DoSync(BackupType.Restore, _languageService, restoreInfo, dict);
                manager.SyncMainProgress -= manager_SyncMainProgress;
                manager.SyncSubProgress -= manager_SyncSubProgress;

                // No success message or OK result after a cancel from the button or a disconnect;
                // the form simply closes.
                if (!isCancel)
                {
                    MessageBox.Show(_languageService.GetString("DataTransport.Message.ImportSuccess"),
                        _languageService.GetString("AndroidSyncGuide.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.OK;
                }
			}
			catch
			{
				// Any exception, including a missing data folder or a failing restorer, shows the
				// generic import error.
				MessageBox.Show(_languageService.GetString("DataTransport.Message.ImportError"), 
                    _languageService.GetString("AndroidSyncGuide.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				Close();
			}
		}

		/// <summary>
		/// 第二步 - 正式导入
		/// </summary>
		private void DoNext()
		{
            // Without a connected device no import runs, and the progress page that btnNext_Click
            // already showed stays up.
            if (android == null || !android.IsConnected)
            {
                return;
            }
			InitSyncManager();
		}


		#region 按钮点击事件
		/// <summary>
		/// 下一步
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNext_Click(object sender, EventArgs e)
		{
			// The step is set before switching panels so the progress page appears; isCancel is
			// reset so an earlier disconnect does not abort the new import at once.
			mintStep = 2;
			isCancel = false;
			SwitchViewPanel();
			DoNext();
		}
		/// <summary>
		/// 取消处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void nd_btn_Cancel_Click(object sender, EventArgs e)
		{
			// During the import, Cancel only raises the flag and disables itself; the running
			// import notices it at the next progress callback and closes the form itself.
			if (mintStep == 2)
			{
				nd_btn_Cancel.Enabled = false;
				isCancel = true;
			}
			else
			{
				// On the connection page nothing is running, so the dialog closes directly with
				// Cancel.
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}
		#endregion


	}
}
