/*
 * A small chooser window sends the user either to backing up phone data to the web or to restoring
 * it, and both paths share one WebBackupForm window. The constructor takes the current device from
 * the device service, subscribes to its Connect event, builds the controls, then applies the skin
 * and the language text; OnClosed removes the subscription. Each choice button searches the
 * application's open forms for a WebBackupForm, reuses it if it is already in the requested mode,
 * and otherwise closes it and opens a new one. The button then records a usage count and closes
 * the chooser.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using PriviZo.Devices;
using PriviZo.Framework;
using PriviZo.zalraTra;
using PriviZo.Plugin.Properties;
using PriviZo.UILibPlus;

namespace PriviZo.Plugin
{
    public partial class SelectForm : ndGuiForm
    {
        #region 定义
        /// <summary>
        /// Keys into FunctionMapping.PCSuiteFunctionDic, used when counting which action was
        /// chosen.
        /// </summary>
        const string WebBackup = "WebBackup";
        const string WebRestore = "WebRestore";
        AndroidInterface adb;
        IApplication application;
        ILanguageService mLanguageService;
        private AndroidDataRestore webBackup;
        #endregion

        #region 构造

        public SelectForm(IApplication application, AndroidDataRestore webBackup)
        {
            this.application = application;
            // The device is cast with as, so adb is null for any device that is not an
            // AndroidInterface.
            this.adb = application.GetService<IDeviceService>().CurrentDevice as AndroidInterface;
            this.mLanguageService = application.GetService<ILanguageService>();
            this.webBackup = webBackup;
            this.adb.Connect += new EventHandler(adb_Connect);            
            // SetSkin and DoChangeLanguage write to controls created by InitializeComponent, so
            // they must run after it.
            InitializeComponent();
            SetSkin();
            DoChangeLanguage();
        }

        /// <summary>
        /// Both action buttons are enabled only while the device reports IsConnected. This runs
        /// only when Connect fires, so the buttons keep their designer state until the first event.
        /// </summary>
        void adb_Connect(object sender, EventArgs e)
        {
            if (adb != null)
            {
                if (adb.IsConnected)
                {
                    this.btnBackUp.Enabled = true;
                    this.btnRestore.Enabled = true;
                }
                else
                {
                    this.btnBackUp.Enabled = false;
                    this.btnRestore.Enabled = false;
                }
            }
        }
        #endregion

        #region 皮肤设置
        /// <summary>
        /// Skin images are applied only when the main view implements IResource; otherwise the
        /// designer images and layout stay in place.
        /// </summary>
        private void SetSkin()
        {
            IResource resource = application.MainView as IResource;
            if (resource != null)
            {
                this.ndGuiBackground = resource.GetResource<System.Drawing.Image>(@"background");
                btn_minimize.ndImageMouseDown = resource.GetResource<System.Drawing.Image>("btn_minimize_down");
                btn_minimize.ndImageMouseHover = resource.GetResource<System.Drawing.Image>("btn_minimize_hover");
                btn_minimize.ndImageMouseLeave = resource.GetResource<System.Drawing.Image>("btn_minimize_leave");
                btn_close.ndImageMouseDown = resource.GetResource<System.Drawing.Image>("btn_close_down");
                btn_close.ndImageMouseHover = resource.GetResource<System.Drawing.Image>("btn_close_hover");
                btn_close.ndImageMouseLeave = resource.GetResource<System.Drawing.Image>("btn_close_leave");

                Size size = resource.GetFormSize("WebBackupSelectForm");
                // Size.Empty means no size is configured, so the designer client size of 407x280
                // is kept.
                if (size != Size.Empty)
                {
                    this.Size = size;
                }
                // The panel bounds are replaced without a check, unlike the form size above.
                ndPanel1.Bounds = resource.GetWorkArea("WebBackupSelectFormWorkArea");
                this.Icon = resource.GetIcon("icon_Backup");
                this.ndSplit = resource.GetDefaultSplit();

                // The chained assignment gives both action buttons the same image objects.
                btnBackUp.ndImageMouseDown = btnRestore.ndImageMouseDown = resource.GetResource<Image>("btn_fillet_down");
                btnBackUp.ndImageMouseHover = btnRestore.ndImageMouseHover = resource.GetResource<Image>("btn_fillet_hover");
                btnBackUp.ndImageMouseLeave = btnRestore.ndImageMouseLeave = resource.GetResource<Image>("btn_fillet_leave");
                btn_exit.ndImageMouseDown = resource.GetResource<Image>("btn_common_down");
                btn_exit.ndImageMouseHover = resource.GetResource<Image>("btn_common_hover");
                btn_exit.ndImageMouseLeave = resource.GetResource<Image>("btn_common_leave");

            }
        }
        #endregion

        protected override void OnClosed(EventArgs e)
        {
            // Detaching here stops the device's Connect event from holding a reference to this
            // closed form and running its handler.
            adb.Connect -= adb_Connect;
            base.OnClosed(e);
        }

        #region 多语言
        /// <summary>
        /// Every caption and tooltip is looked up by key, so the designer's "#" placeholder texts
        /// are replaced at construction.
        /// </summary>
        protected override void  DoChangeLanguage()
        {
 	         base.DoChangeLanguage();
             this.Text = mLanguageService.GetString("WebBackup.Text");
             btnBackUp.Text = mLanguageService.GetString("WebBackup.Button.PhoneToWeb");
             btnBackUp.ndToolTip = mLanguageService.GetString("WebBackup.Button.PhoneToWeb.Tip");
             btnRestore.Text = mLanguageService.GetString("WebBackup.Button.WebToPhone");
             btnRestore.ndToolTip = mLanguageService.GetString("WebBackup.Button.WebToPhone.Tip");
             btn_exit.Text = mLanguageService.GetString("Common.Button.Exit");
        }
        #endregion
        #region 事件
        /// <summary>
        /// A backup-mode form is reused and restored to Normal. A restore-mode form is closed and
        /// replaced. If ExistCanBackup(adb.IMEI) is false, a space-full warning is shown and the
        /// new form opens with isShowWebPage true, yet it still opens in backup mode.
        /// </summary>
        private void btnBackUp_Click(object sender, EventArgs e)
        {
            WebBackupForm form = null;
            foreach (Form i in System.Windows.Forms.Application.OpenForms)
            {
                if (i is WebBackupForm)
                {
                    form = (WebBackupForm)i;
                    break;
                }
            }
            if (form == null)
            {
                form = new WebBackupForm(application,this.webBackup);
                if (!form.resService.ExistCanBackup(adb.IMEI))
                {

                    MessageBox.Show(mLanguageService.GetString("WebBackup.Message.SpaceFull"), mLanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    form.isShowWebPage = true;
                }
                form.isBackup = true;
                form.Show();
            }
            else
            {
                if (form.isBackup)
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Activate();
                }
                else
                {
                    form.Close();
                    form = new WebBackupForm(application, this.webBackup);
                    if (!form.resService.ExistCanBackup(adb.IMEI))
                    {
                        MessageBox.Show(mLanguageService.GetString("WebBackup.Message.SpaceFull"), mLanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        form.isShowWebPage = true;
                    }
                    form.isBackup = true;
                    form.Show();
                }
            }
            // The count is recorded on every path, whether a form was created or reused.
            BinReader.GetInstance().AddpCount(FunctionMapping.PCSuiteFunctionDic[WebBackup]);
            // Closing the chooser does not affect the WebBackupForm, which was shown modelessly.
            this.Close();
        }

        /// <summary>
        /// This mirrors the backup handler with the mode inverted. A restore form always opens with
        /// isShowWebPage set, and no space check is made.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            WebBackupForm form = null;
            foreach (Form i in System.Windows.Forms.Application.OpenForms)
            {
                if (i is WebBackupForm)
                {
                    form = (WebBackupForm)i;
                    break;
                }
            }
            if (form == null)
            {
                form = new WebBackupForm(application,this.webBackup);
                form.isShowWebPage = true;
                form.isBackup = false;
                form.Show();
            }
            else
            {
                // Only a form already in restore mode is reused. A backup-mode form is closed and
                // a new restore form takes its place.
                if (!form.isBackup)
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Activate();
                }
                else
                {
                    form.Close();
                    form = new WebBackupForm(application, this.webBackup);
                    form.isShowWebPage = true;
                    form.isBackup = false;
                    form.Show();
                }
            }
            BinReader.GetInstance().AddpCount(FunctionMapping.PCSuiteFunctionDic[WebRestore]);
            this.Close();
        }
        /// <summary>
        /// Exit closes only this chooser and leaves any WebBackupForm open.
        /// </summary>
        private void btn_exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
