/*
 * Backs up selected phone data through restore plugins, zips it, describes it in an XML file and
 * posts both to a web service, and restores backups downloaded from that service. An embedded
 * browser drives the work: HandleUrl reads the action parameter of each page or link URL and runs
 * create, restore, restoreItem or upload. A backup goes btn_Ok_Click, InitSyncManager,
 * ZipBackupFiles with CreateXML, then UploadBackFiles with UploadFile, sharing tmpFolder,
 * mstrZipFile and mstrXmlFile, so zipping must come before uploading. Restores go RestoreAll or
 * DownloadBackupItem, then DownloadZip, password-prompted unzipping and the import dialog.
 * Requests carry a session id read from the page and an MD5 sign.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using PriviZo.Framework;
using PriviZo.Devices;
using PriviZo.zalraTra;
using PriviZo.ndUtilityPlus;
using PriviZo.UILibPlus;
using System.Net;
using System.Security.Cryptography;
using System.Web;

namespace PriviZo.Plugin
{
    public class WebBackupForm : ndGuiForm
    {
        private PriviZo.Framework.IApplication application;
        private ILanguageService _languageService;
        private IPluginService pluginService;
        /// <summary>
        /// Current device as AndroidInterface; it supplies the Connect event, the IMEI, serial and
        /// version, and the IsConnected state checked by the button and progress handlers.
        /// </summary>
        private PriviZo.Devices.AndroidInterface adb;
        /// <summary>
        /// Supplies the device record (platform, serial, name, version) used to pick plugins and
        /// build RestoreInfo, and the phone backup folder read by LoadBackupInfo.
        /// </summary>
        private AndroidDataRestore dataWebBackup;
        /// <summary>
        /// One progress window reused by backup, upload and restore; the manager progress handlers
        /// poll its isCancel and isSkip flags.
        /// </summary>
        private WebProgressForm frmWebProgerss;
        /// <summary>
        /// Runs the plugin backup in DoSync and raises the progress events that InitSyncManager
        /// attaches only around that call.
        /// </summary>
        private WebBackupManager manager;

        private DataTable packageInfo = new DataTable("packageinfo");
        private bool isSkip;
        /// <summary>
        /// DoCreate asks it, with the device IMEI, whether another backup may be created.
        /// </summary>
        internal PriviZo.Plugin.webBackup.ResBackupService resService=new PriviZo.Plugin.webBackup.ResBackupService();
       
        private List<string> BackupInfo = new List<string>();
        /// <summary>
        /// Replaced by the device IMEI in InitControl, then formatted into the web page URLs and
        /// passed to the space check.
        /// </summary>
        private string mobileKey ="MOBILE_KEY_PLACEHOLDER";
        /// <summary>
        /// Appended to the user name when computing the MD5 sign sent with uploads and download
        /// URLs.
        /// </summary>
        private string encryptKey = "ENCRYPT_KEY_PLACEHOLDER";
        /// <summary>
        /// Working folder for one backup run, chosen in InitSyncManager and deleted recursively
        /// when the form closes.
        /// </summary>
        private string tmpFolder = "";
        /// <summary>
        /// Paths of the description XML and the combined zip; ZipBackupFiles sets both and
        /// UploadBackFiles posts them, so the zip step must run first.
        /// </summary>
        private string mstrXmlFile = string.Empty;
        private string mstrZipFile = string.Empty;
        /// <summary>
        /// Indexed by the random token 0 to 9 that CreateXML stores in the backupinfo row; the
        /// chosen entry is both DES key and IV for the password field, so the stored token tells a
        /// reader which entry was used.
        /// </summary>
        private readonly string[] keyArray = new string[]{"PLACEHD0",
                                               "PLACEHD1",
                                               "PLACEHD2",
                                               "PLACEHD3",
                                               "PLACEHD4",
                                               "PLACEHD5",
                                               "PLACEHD6",
                                               "PLACEHD7",
                                               "PLACEHD8",
                                               "PLACEHD9"};
        /// <summary>
        /// Shared stop flag: set by a disconnect, the cancel button, the progress window's cancel
        /// and a zip failure, and read after DoSync to decide whether to zip and whether to upload.
        /// </summary>
        private bool isCancel;
        private DataTable mdtInfo;
        /// <summary>
        /// Set by the caller before the form is shown to open straight into the web view; the
        /// upload action also sets it so later page loads don't upload again.
        /// </summary>
        internal bool isShowWebPage = false;
        internal bool isBackup = false;
        public WebBackupForm(PriviZo.Framework.IApplication application, AndroidDataRestore dataWebBackup)
        {
            InitializeComponent();
            this.application = application;
            adb = this.application.GetService<PriviZo.Framework.IDeviceService>().CurrentDevice as PriviZo.Devices.AndroidInterface;
            this._languageService = this.application.GetService<PriviZo.Framework.ILanguageService>();
            this.pluginService = this.application.GetService<PriviZo.Framework.IPluginService>();
            this.dataWebBackup = dataWebBackup;
            manager = new WebBackupManager(tmpFolder);
            // Removing before adding keeps a single subscription, because delegates compare by
            // target and method; subscribing before Initalize means any Connect it raises reaches
            // ConnectedEvent.
            adb.Connect -= new EventHandler(ConnectedEvent);
            adb.Connect += new EventHandler(ConnectedEvent);
            adb.Initalize();
            // Created once here and afterwards only shown or hidden; OnFormClosing closes it.
            this.frmWebProgerss = new WebProgressForm(this.dataWebBackup);
            isCancel = false;
            InitControl();
        }

        /// <summary>
        /// Sets up the checkbox list, its three group keys and two tables, reads the IMEI and hooks
        /// the browser events before filling texts and items. DoChangeLanguage and LoadDefault look
        /// the groups up by key, so they must run after the groups are added.
        /// </summary>
        private void InitControl()
        {
            this.lvwDefault.Columns.Clear();
            this.lvwDefault.View = View.Details;
            this.lvwDefault.GridLines = true;
            this.lvwDefault.FullRowSelect = true;
            this.lvwDefault.HideSelection = false;
            this.lvwDefault.MultiSelect = true;
            this.lvwDefault.LabelEdit = false;
            this.lvwDefault.CheckBoxes = true;
            // The first column is the list width minus 180 pixels; for a 690-pixel list that gives
            // 510 next to the 150-pixel type column.
            this.lvwDefault.Columns.Add("#备份选项", this.lvwDefault.Width - 180);
            this.lvwDefault.Columns.Add("#类型", 150);
            this.lvwDefault.Groups.Add("sys", "#系统");
            this.lvwDefault.Groups.Add("d3", "#第三方");
            this.lvwDefault.Groups.Add("other", "#其他");

            this.packageInfo.Columns.Add("device", typeof(string));
            this.packageInfo.Columns.Add("serial", typeof(string));
            this.packageInfo.Columns.Add("version", typeof(string));
            this.packageInfo.Columns.Add("date", typeof(DateTime));
            this.packageInfo.Columns.Add("description", typeof(string));
            this.packageInfo.Columns.Add("size", typeof(long));
            this.packageInfo.Columns.Add("token", typeof(short));
            this.packageInfo.Columns.Add("user", typeof(string));
            this.packageInfo.Columns.Add("itemcount", typeof(int));

            mdtInfo = new DataTable();
            mdtInfo.Columns.Add("key", Type.GetType("System.String"));
            mdtInfo.Columns.Add("value", Type.GetType("System.String"));

            // The IMEI is read here, before any navigation, because OnShown, DoCreate and the
            // backup page URL all use it.
            mobileKey =adb.IMEI;

            this.webContainer.Navigating += new WebBrowserNavigatingEventHandler(webContainer_Navigating);
            this.webContainer.NewWindow += new System.ComponentModel.CancelEventHandler(webContainer_NewWindow);
            webContainer.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webContainer_DocumentCompleted);
            // 设置换肤
            SetSkin();

            DoChangeLanguage();
            LoadBackupInfo();
            LoadDefault();

        }

        /// <summary>
        /// When the caller asked for the web view, the browser is brought forward and loaded with
        /// webUrl formatted with the IMEI and platform string; otherwise the local item list stays
        /// in front.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (isShowWebPage)
            {
                SwitchView(true);
                // 显示网页
                webContainer.Navigate(string.Format(WebUrl.webUrl, mobileKey, GetPlatFormString()));

            }
        }

        /// <summary>
        /// Unhooks the device event, deletes the working folder and closes the progress window;
        /// errors are swallowed so base.OnFormClosing still runs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            adb.Connect -= new EventHandler(ConnectedEvent);
            try
            {
                if (Directory.Exists(tmpFolder))
                {
                    Directory.Delete(tmpFolder, true);
                }

                if (frmWebProgerss != null && !frmWebProgerss.IsDisposed)
                {
                    frmWebProgerss.Close();
                }
            }
            catch
            {

            }
            base.OnFormClosing(e);
        }
        #region 事件
        private delegate void ConnectDelegate(object sender, EventArgs args);
        /// <summary>
        /// When raised on another thread, the handler re-enters through Invoke, which blocks until
        /// the UI thread has run it, so controls are touched only on that thread; IsConnected picks
        /// Connect or DisConnect.
        /// </summary>
        private void ConnectedEvent(object sender, EventArgs args)
        {
            if (adb.IsConnected)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ConnectDelegate(Connect), sender, args);
                    return;
                }
                Connect(sender, args);
            }
            else
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ConnectDelegate(DisConnect), sender, args);
                    return;
                }
                DisConnect(sender, args);
            }

        }

        private void Connect(object sender, EventArgs args)
        {
            this.btn_Ok.Enabled = true;
        }

        /// <summary>
        /// Disables Backup, warns only when the form is visible, and sets isCancel so a running
        /// backup skips zipping and uploading.
        /// </summary>
        private void DisConnect(object sender, EventArgs args)
        {
            this.btn_Ok.Enabled = false;
            if (this.Visible)
            {
                MessageBox.Show(_languageService.GetString("Main.Message.LinkBreak"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (!isCancel)
            {
                isCancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Skins the form only when the main view implements IResource; otherwise the designer
        /// images stay. A Size.Empty from GetFormSize leaves the current size unchanged.
        /// </summary>
        private void SetSkin()
        {
            if (this.application.MainView is PriviZo.Framework.IResource)
            {
                PriviZo.Framework.IResource view = this.application.MainView as PriviZo.Framework.IResource;

                this.ndGuiBackground = view.GetResource<Image>("background");

                this.btn_minimize.ndImageMouseDown = view.GetResource<Image>("btn_minimize_down");
                this.btn_minimize.ndImageMouseHover = view.GetResource<Image>("btn_minimize_hover");
                this.btn_minimize.ndImageMouseLeave = view.GetResource<Image>("btn_minimize_leave");

                this.btn_close.ndImageMouseDown = view.GetResource<Image>("btn_close_down");
                this.btn_close.ndImageMouseHover = view.GetResource<Image>("btn_close_hover");
                this.btn_close.ndImageMouseLeave = view.GetResource<Image>("btn_close_leave");

                Size sz = view.GetFormSize("WebBackupForm");
                if (sz != Size.Empty)
                {
                    this.Size = sz;
                }
                this.pnlMain.Bounds = view.GetWorkArea("WebBackupFormWorkArea");
                this.Icon = view.GetIcon("icon_Backup");
                this.ndSplit = view.GetDefaultSplit();

                this.btn_exit.ndImageMouseDown = view.GetResource<Image>("btn_common_down");
                this.btn_exit.ndImageMouseHover = view.GetResource<Image>("btn_common_hover");
                this.btn_exit.ndImageMouseLeave = view.GetResource<Image>("btn_common_leave");

                this.btnSelectAll.ndImageMouseDown = view.GetResource<Image>("btn_Rect_down");
                this.btnSelectAll.ndImageMouseHover = view.GetResource<Image>("btn_Rect_hover");
                this.btnSelectAll.ndImageMouseLeave = null;

                this.btnSelectNo.ndImageMouseDown = view.GetResource<Image>("btn_Rect_down");
                this.btnSelectNo.ndImageMouseHover = view.GetResource<Image>("btn_Rect_hover");
                this.btnSelectNo.ndImageMouseLeave = null;

                this.btnSelectInv.ndImageMouseDown = view.GetResource<Image>("btn_Rect_down");
                this.btnSelectInv.ndImageMouseHover = view.GetResource<Image>("btn_Rect_hover");
                this.btnSelectInv.ndImageMouseLeave = null;

                this.btn_Ok.ndImageMouseDown = view.GetResource<Image>("btn_common_down");
                this.btn_Ok.ndImageMouseHover = view.GetResource<Image>("btn_common_hover");
                this.btn_Ok.ndImageMouseLeave = view.GetResource<Image>("btn_common_leave");


            }
        }


        /// <summary>
        /// Relabels controls from the language service; list columns 0 and 1 and groups sys, d3 and
        /// other must already exist, as InitControl creates them first.
        /// </summary>
        protected override void DoChangeLanguage()
        {
            this.Text = _languageService.GetString("WebBackup.Text");
            lblCommBackup.Text = _languageService.GetString("Backup.Lable.Normal");
            btnSelectAll.ndText = _languageService.GetString("Common.Button.SelectAll");
            btnSelectNo.ndText = _languageService.GetString("Common.Button.SelectNone");
            btnSelectInv.ndText = _languageService.GetString("Common.Button.ReSelect");

            this.lblPwd.Text = _languageService.GetString("WebBackup.Label.InputPwd");
            this.lblPwdCheck.Text = _languageService.GetString("WebBackup.Label.CheckPwd");
            this.lblMemo.Text = _languageService.GetString("Backup.Label.Memo");
            this.lblInfo.Text = _languageService.GetString("Backup.Label.BackupMax");

            this.btn_Ok.ndText = _languageService.GetString("Common.Button.Backup");
            this.btn_exit.ndText = _languageService.GetString("Common.Button.Exit");

            lvwDefault.Columns[0].Text = _languageService.GetString("Backup.Columns.BackupItem");
            lvwDefault.Columns[1].Text = _languageService.GetString("Common.Columns.Type");
            lvwDefault.Groups["sys"].Header = _languageService.GetString("Backup.Group.Sys");
            lvwDefault.Groups["d3"].Header = _languageService.GetString("Backup.Group.D3");
            lvwDefault.Groups["other"].Header = _languageService.GetString("Common.Button.Other");
        }

        #region webcontrol
        /// <summary>
        /// Each navigation with a path or query goes through HandleUrl, whose result cancels it, so
        /// action links run locally instead of loading.
        /// </summary>
        private void webContainer_Navigating(Object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url != null && !string.IsNullOrEmpty(e.Url.PathAndQuery))
            {
                string strUrl = e.Url.ToString();
                e.Cancel = HandleUrl(strUrl);
            }
        }

        /// <summary>
        /// The new window's target is the href of the page's active element; if it can't be read
        /// the window opens normally, otherwise HandleUrl decides whether to cancel it.
        /// </summary>
        private void webContainer_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string strUrl = string.Empty;
            try
            {
                strUrl = (sender as WebBrowser).Document.ActiveElement.GetAttribute("href");
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(strUrl))
            {
                e.Cancel = HandleUrl(strUrl);
            }
        }

        /// <summary>
        /// Removing then adding keeps one error handler per loaded document. While web mode is off
        /// the loaded page's own URL is also fed to HandleUrl, which is how an upload action in a
        /// page address starts the upload.
        /// </summary>
        private void webContainer_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webContainer.Document != null)
            {
                webContainer.Document.Window.Error -= new HtmlElementErrorEventHandler(Window_Error);
                webContainer.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
                if (!isShowWebPage)
                {
                    HandleUrl(webContainer.Document.Url.ToString());
                }
            }

        }

        /// <summary>
        /// Marking script errors handled stops the browser showing its script error dialog.
        /// </summary>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            //在这里处理错误  
            //忽略错误  
            e.Handled = true;
        }

        private bool HandleUrl(string strUrl)
        {
            bool isCancel = false;
            string strQurey = GetQurey(strUrl);
            if (!string.IsNullOrEmpty(strQurey))
            {
                string strBaseUrl = GetBaseUrl(strUrl);
                // GetValue matches 'action=' at the start of a piece, so the '?' kept by GetQurey
                // must go when action is the first parameter; the other keys are read from the
                // untrimmed query, where only a first-position key would be hidden.
                string strAction = GetValue(strQurey.TrimStart(new char[] { '?' }), "action", '&');
                switch (strAction)
                {
                    // Checks for free space on the server and, if there is room, switches to the
                    // local item list; the navigation is cancelled.
                    case "create":
                        string strCreateUrl = GetValue(strQurey, "url", '&');
                        DoCreate();
                        isCancel = true;break;
                    case"restore":
                        if (!IsServerUrl(strUrl))
                        {
                            return true;
                        }
                        if (DialogResult.Cancel == MessageBox.Show(_languageService.GetString("WebBackup.Message.IsRestore"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1))
                        {
                            return true;
                        }
                        // 恢复
                        string strRestoreUrl = GetValue(strQurey, "url", '&');
                        string strInfoUrl = GetValue(strQurey, "infourl", '&');
                        // infourl names the description XML and url the combined zip; RestoreAll
                        // turns both into signed download URLs.
                        RestoreAll(strBaseUrl, strInfoUrl, strRestoreUrl);
                        isCancel = true;
                        break;
                    case "restoreItem":
                        if (!IsServerUrl(strUrl))
                        {
                            return true;
                        }
                        if (MessageBox.Show(_languageService.GetString("WebBackup.Message.IsRestore"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                        {
                            return true;
                        }
                        string strzipUrl = GetValue(strQurey, "url", '&');
                        string zipName = GetValue(strQurey, "zipName", '&');
                        string zipUrl = GetDownloadUrl(strBaseUrl, strzipUrl);

                        // Only the file-name part of zipName is kept, so the zip lands directly in
                        // the temp folder.
                        string zipFile = Path.Combine(Common.GetPcSuiteTemp(), Path.GetFileName(zipName));
                        string device = GetValue(strQurey, "device", '&');
                        // Flags must be integers: 0 becomes false and any other number true; an
                        // empty or non-numeric value makes Convert.ToInt32 throw.
                        bool crossPhone = Convert.ToBoolean(Convert.ToInt32(GetValue(strQurey, "crossPhone", '&').Trim()));
                        bool crossVersion = Convert.ToBoolean(Convert.ToInt32(GetValue(strQurey, "crossVersion", '&').Trim()));
                       
                        DownloadBackupItem(zipUrl, zipFile, device, crossPhone, crossVersion);
                        isCancel = true;
                        break;
                    // Acts only while web mode is off: it uploads with the sessionid from the URL,
                    // then sets isShowWebPage so reloads of that URL don't repeat it; the
                    // navigation is not cancelled.
                    case "upload":
                        // 上传备份文件//备份前登录
                        if (!isShowWebPage)
                        {
                            string session=GetValue(strQurey,"sessionid",'&');
                            UploadBackFiles(session);
                            isShowWebPage = true;
                        } break;
                    default:
                        break;
                }
            }
            return isCancel;
        }

        private bool IsServerUrl(string strUrl)
        {
            Uri target, server;
            if (!Uri.TryCreate(strUrl, UriKind.Absolute, out target))
            {
                return false;
            }
            if (Uri.TryCreate(WebUrl.backupUrl, UriKind.Absolute, out server) && string.Equals(target.Host, server.Host, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return Uri.TryCreate(WebUrl.webUrl, UriKind.Absolute, out server) && string.Equals(target.Host, server.Host, StringComparison.OrdinalIgnoreCase);
        }

        private string GetQurey(string strUrl)
        {
            string strQuery= string.Empty;
            int pos=-1;
            if (!string.IsNullOrEmpty(strUrl))
            {
                pos = strUrl.IndexOf("?");
                if (pos != -1)
                {
                    strQuery = strUrl.Substring(pos);
                }
            }
            return strQuery;
        }

        private string GetBaseUrl(string strUrl)
        {
            string strBaseUrl = string.Empty;
            int pos = -1;
            if (!string.IsNullOrEmpty(strUrl))
            {
                pos = strUrl.IndexOf("?");
                if (pos != -1)
                {
                    strBaseUrl = strUrl.Substring(0, pos + 1);
                    // The cut still ends in '?', so this trim runs for every URL with a query.
                    if (!strBaseUrl.EndsWith("/"))
                    {
                        strBaseUrl = strBaseUrl.Substring(0, strBaseUrl.LastIndexOf("/") + 1);
                    }
                }
            }
            return strBaseUrl;
        }

        private void DoCreate()
        {
            if (resService.ExistCanBackup(mobileKey))
            {
                SwitchView(false);
            }
            else
            {
                MessageBox.Show(_languageService.GetString("WebBackup.Message.SpaceFull"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Both views share pnlMain: either the browser is shown in front and Backup hidden, or the
        /// browser is hidden behind the item list and Backup shown.
        /// </summary>
        private void SwitchView(bool showWeb)
        {
            if (showWeb)
            {
                webContainer.Visible = true;
                webContainer.BringToFront();
                this.btn_Ok.Visible = false;
            }
            else
            {
                webContainer.SendToBack();
                webContainer.Visible = false;
                this.btn_Ok.Visible = true;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Item keys must equal a backup plugin's RestoreName, because InitSyncManager matches
        /// checked items by Name; all four start checked.
        /// </summary>
        private void LoadDefault()
        {
            ListViewItem item = this.lvwDefault.Items.Add("AddressBook2", _languageService.GetString("Backup.Item.Address"), "");
            item.SubItems.Add(string.Empty);
            item.Group = this.lvwDefault.Groups["sys"];

            item = this.lvwDefault.Items.Add("SMS", _languageService.GetString("Backup.Item.SMS"), "");
            item.SubItems.Add(string.Empty);
            item.Group = this.lvwDefault.Groups["sys"];

            item = this.lvwDefault.Items.Add("CallHistory", _languageService.GetString("Backup.Item.CallHistory"), "");
            item.SubItems.Add(string.Empty);
            item.Group = this.lvwDefault.Groups["sys"];

            item = this.lvwDefault.Items.Add("Calendar", _languageService.GetString("Backup.Item.Calendar"), "");
            item.SubItems.Add(string.Empty);
            item.Group = this.lvwDefault.Groups["sys"];

            foreach (ListViewItem node in this.lvwDefault.Items)
            {
                node.Checked = true;
            }

        }

        /// <summary>
        /// Gives 'OMS' only for an OMS device; any other platform, or no device, gives 'ANDROID'.
        /// </summary>
        private string GetPlatFormString()
        {
            string platform = "ANDROID";
            if (adb != null)
            {
                if (adb.Platform == Platform.OMS)
                {
                    platform = "OMS";
                }
            }
            return platform;
        }

        /// <summary>
        /// Locks the item panel, memo and Backup button while a run is in progress and unlocks them
        /// afterwards.
        /// </summary>
        private void UpdateUI(bool state)
        {
            this.pnlComm.Enabled = state;
            this.txtMemo.ReadOnly = !state;
            this.btn_Ok.Enabled = state;
        }

        /// <summary>
        /// A run starts only when the device is connected, the two password boxes match after
        /// trimming, and at least one item is checked.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (adb == null || adb.IsConnected == false)
            {
                return;
            }
            //密码是否一致，是否有选中项
            if (this.txtPwd.Text.Trim() != this.txtPwdCheck.Text.Trim())
            {
                MessageBox.Show(_languageService.GetString("WebBackup.Message.PwdDiffer"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A mismatch clears both boxes and focuses the first so both are typed again.
                this.txtPwd.Text = string.Empty;
                this.txtPwdCheck.Text = string.Empty;
                this.ActiveControl = this.txtPwd;
                return;
            }
            if (this.lvwDefault.CheckedItems != null && this.lvwDefault.CheckedItems.Count == 0)
            {
                MessageBox.Show(_languageService.GetString("Backup.Message.NoItem"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            InitSyncManager();
        }

        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem node in this.lvwDefault.Items)
            {
                node.Checked = true;
            }
        }

        private void btnSelectNo_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem node in this.lvwDefault.Items)
            {
                node.Checked = false;
            }
        }

        private void btnSelectInv_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem node in this.lvwDefault.Items)
            {
                node.Checked = !node.Checked;
            }
        }

        /// <summary>
        /// After confirmation sets isCancel, which the backup run reads once DoSync returns.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(_languageService.GetString("Backup.Message.IsCancelBackup"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.isCancel = true;
            }
        }

        #region 线完工
        /// <summary>
        /// Random index 0 to 9 into the key table; each call seeds a new Random from the clock.
        /// </summary>
        private int Token()
        {
            Random rand = new Random();
            return rand.Next(10);
        }

        /// <summary>
        /// Returns the entry at token, or an empty string for an index outside 0 to 9.
        /// </summary>
        private string Key(int token)
        {
            string[] keyArray = new string[]{"PLACEHD0",
                                               "PLACEHD1",
                                               "PLACEHD2",
                                               "PLACEHD3",
                                               "PLACEHD4",
                                               "PLACEHD5",
                                               "PLACEHD6",
                                               "PLACEHD7",
                                               "PLACEHD8",
                                               "PLACEHD9"
                                           };
            if (token >= 0 && token < keyArray.Length)
            {
                return keyArray[token];
            }
            else
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// DES-encrypts the UTF-8 text and returns Base64. The key is padded with spaces or cut to
        /// exactly 8 characters, while the IV is used as given and must encode to 8 bytes. On any
        /// exception the input string itself is returned.
        /// </summary>
        private string EncryptDES(string encryptString, string pKey, string iKey)
        {
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(pKey.PadRight(8).Substring(0, 8));
                byte[] rgbIV = Encoding.UTF8.GetBytes(iKey);
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return encryptString;
            }

        }

        #region 备份
        /// <summary>
        /// Runs one backup on the UI thread: shows progress, makes a timestamped working folder,
        /// builds a RestoreInfo with one RestoreItem per checked item, and runs manager.DoSync with
        /// progress handlers attached. Unless cancelled it then renames and zips the item folders
        /// and writes the XML, and finally either loads the backup page or uploads at once.
        /// </summary>
        private void InitSyncManager()
        {

            frmWebProgerss.Show();
            this.frmWebProgerss.lblTotalProgress.Text = _languageService.GetString("FileManager.Label.AllProgress");
            this.frmWebProgerss.lblSub.Text = _languageService.GetString("FileManager.Form.TransmitProgress");
            this.frmWebProgerss.pgbSub.Value = 0;
            this.frmWebProgerss.pgbMain.Value = 0;

            this.isCancel = false;

            if (this.lvwDefault.CheckedItems.Count > 0 || this.lvwDefault.Items.Count > 0)
            {
                int total = this.lvwDefault.CheckedItems.Count;
                int max = this.lvwDefault.Items.Count;
                // The first total shown is checked plus all items; with 3 of 4 checked it reads 0
                // of 7.
                this.frmWebProgerss.lblTotalProgress.Text = string.Format(_languageService.GetString("AndroidSyncGuide.Message.ExportMainProgress"), 0, total + max);
                // DoEvents lets the progress window paint before the long synchronous work begins.
                Application.DoEvents();

                // The folder is named after the current time to the second, with a trailing
                // backslash; creation errors are ignored here.
                tmpFolder = Path.Combine(Common.GetPcSuiteTemp(), DateTime.Now.ToString("yyyyMMddHHmmss") + "\\");
                if (!Directory.Exists(tmpFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(tmpFolder);
                    }
                    catch (Exception)
                    {
                    }
                }
                UpdateUI(false);
                IPlugin[] plugins = pluginService.GetAllPlugin();
                List<IRestore> restores = new List<IRestore>();
                foreach (IPlugin plugin in plugins)
                {
                    // Only plugins that derive from PluginBase, support the device platform and
                    // implement IRestore take part.
                    if (plugin is PluginBase && (plugin as PluginBase).SupportPlatform(dataWebBackup.Android.Platform))
                    {
                        IRestore restore = plugin as IRestore;
                        if (restore != null)
                        {
                            restores.Add(restore);
                        }
                    }

                }

                RestoreInfo rInfo = new RestoreInfo(dataWebBackup.Android.Serial, dataWebBackup.Android.DeviceName, dataWebBackup.Android.Version, DateTime.Now, tmpFolder);
                Dictionary<string, IRestore> dicRestore = new Dictionary<string, IRestore>();
                // Each checked item pairs with the first plugin whose RestoreName equals its key;
                // items without a match are skipped, and dicRestore holds each plugin once.
                foreach (ListViewItem item in this.lvwDefault.CheckedItems)
                {
                    foreach (IRestore restore in restores)
                    {
                        if (restore.RestoreName == item.Name)
                        {
                            RestoreItem rItem = new RestoreItem(rInfo, restore.RestoreName, restore.RestoreText, restore.RestoreType, restore.RestoreKind);
                            rItem.IsCheck = true;
                            rItem.RestoreIndex = restore.RestoreIndex;
                            rInfo.RestoreItems.Add(rItem);
                            if (!dicRestore.ContainsKey(restore.RestoreName))
                            {
                                dicRestore.Add(restore.RestoreName, restore);
                            }
                            break;
                        }
                    }
                }

                // Handlers are attached only for the DoSync call and removed right after, so
                // repeated runs don't stack them.
                this.manager.SyncSubProgress += new EventHandler<ProgressEventArgs>(manager_SyncSubProgress);
                this.manager.SyncSubCompleted += new EventHandler<CompletedEventArgs>(manager_SyncSubCompleted);
                this.manager.SyncMainProgress += new EventHandler<ProgressEventArgs>(manager_SyncMainProgress);
                this.manager.DoSync(BackupType.Backup, this._languageService, rInfo, dicRestore);
                this.manager.SyncSubProgress -= new EventHandler<ProgressEventArgs>(manager_SyncSubProgress);
                this.manager.SyncSubCompleted -= new EventHandler<CompletedEventArgs>(manager_SyncSubCompleted);
                this.manager.SyncMainProgress -= new EventHandler<ProgressEventArgs>(manager_SyncMainProgress);

                //备份成功后
                if (!isCancel)
                {
                    try
                    {
                        foreach (string subFolder in Directory.GetDirectories(tmpFolder))
                        {
                            // Each item folder gets an 'Item' prefix, so ...\SMS becomes
                            // ...\ItemSMS; rename errors are ignored.
                            string folder = Path.GetDirectoryName(subFolder) + "\\Item" + Path.GetFileName(subFolder);
                            Directory.Move(subFolder, folder);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    ZipBackupFiles(tmpFolder);

                    SwitchView(true);

                }

                // Outside web mode, or after a cancel or zip failure, the backup page keyed by
                // IMEI and platform is loaded; otherwise the files are uploaded at once with the
                // session on the current page.
                if (!isShowWebPage || isCancel)
                {
                    // 显示网页
                    webContainer.Navigate(string.Format(WebUrl.backupUrlKey, mobileKey, GetPlatFormString()));
                }
                else
                {
                    UploadBackFiles(string.Empty);
                }
                this.frmWebProgerss.Visible = false;
                this.UpdateUI(true);
            }

        }

        /// <summary>
        /// Reads the list of earlier backup folders from Backup.Info in the phone backup folder,
        /// creating that folder if needed, and drops entries without a Restore.Info file; walking
        /// backwards keeps RemoveAt from skipping items. No file or a null result leaves an empty
        /// list.
        /// </summary>
        private void LoadBackupInfo()
        {
            string folder = BackupRemindForm.PhoneBackupFolder(dataWebBackup);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            string fileBackInfo = folder + "\\Backup.Info";
            if (File.Exists(fileBackInfo))
            {
                BackupInfo = Common.Deserialize<List<string>>(fileBackInfo);
                if (BackupInfo != null && BackupInfo.Count > 0)
                {
                    for (int i = BackupInfo.Count - 1; i >= 0; i--)
                    {
                        if (!File.Exists(BackupInfo[i] + "\\Restore.Info"))
                        {
                            BackupInfo.RemoveAt(i);
                        }
                    }
                }

            }
            if (BackupInfo == null)
            {
                BackupInfo = new List<string>();
            }
        }

        /// <summary>
        /// Packs each item folder into a password-protected zip beside it and deletes the folder,
        /// then packs the working folder into one timestamped zip in its parent and writes the
        /// matching XML. Example: ...\T\ItemSMS becomes ...\T\ItemSMS.zip, then ...\N.zip and
        /// ...\N.xml appear, N being the current time. A failure outside the item loop sets
        /// isCancel and shows the message.
        /// </summary>
        private void ZipBackupFiles(string backupFolder)
        {
            try
            {
                string msgprogress = _languageService.GetString("WebBackup.Message.DoZip");
                int totalItem = Directory.GetDirectories(backupFolder).Length;
                int pos = 0;
                foreach (string itemFolder in Directory.GetDirectories(backupFolder))
                {
                    try
                    {
                        string parent = Path.GetDirectoryName(itemFolder);
                        string name = Path.GetFileNameWithoutExtension(itemFolder);
                        string itemZip = parent.TrimEnd(new char[] { '\\' }) + "\\" + name + ".zip";
                        UnZipHelper.PackFiles(itemZip, itemFolder,this.txtPwd.Text.Trim());
                        // A failure for one item is swallowed, leaving its folder in place, and
                        // the loop goes on.
                        Directory.Delete(itemFolder, true);

                        pos++;

                        Application.DoEvents();
                    }
                    catch
                    {

                    }
                }
                string path = Path.GetDirectoryName(backupFolder.TrimEnd(new char[] { '\\' }));
                string fileName = DateTime.Now.ToString("yyyyMMddHHmmss");
                mstrZipFile = path.TrimEnd(new char[] { '\\' }) + "\\" + fileName + ".zip";
                mstrXmlFile = path.TrimEnd(new char[] { '\\' }) + "\\" + fileName + ".xml";
                if (File.Exists(mstrZipFile))
                {
                    File.Delete(mstrZipFile);
                }
                if (File.Exists(mstrXmlFile))
                {
                    File.Delete(mstrXmlFile);
                }
                UnZipHelper.PackFiles(mstrZipFile, backupFolder);
                CreateXML(mstrXmlFile, mstrZipFile, backupFolder);
                Thread.Sleep(1000);

                FileInfo file = new FileInfo(mstrZipFile);
                // 40 × 1024 × 1024 is 41,943,040 bytes; a larger zip only raises a warning and the
                // run continues.
                if (file.Length > (40 * 1024 * 1024))
                {
                    MessageBox.Show(_languageService.GetString("WebBackup.Message.UploadTooBig"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return;

            }
            catch (Exception ex)
            {
                isCancel = true;
                MessageBox.Show(ex.Message, _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Maps an item key to its localized name; an unlisted or null key gives an empty string.
        /// </summary>
        public string GetDataName(string fileName)
        {
            switch (fileName)
            {
                case "SMS":
                    fileName = _languageService.GetString("AndroidSyncGuide.ListViewItem.SMS");
                    break;
                case "CallHistory":
                    fileName = _languageService.GetString("AndroidSyncGuide.ListViewItem.Callhistory");
                    break;
                case "AddressBook2":
                    fileName = _languageService.GetString("AndroidSyncGuide.ListViewItem.Contact");
                    break;
                case "Calendar":
                    fileName = _languageService.GetString("AndroidSyncGuide.ListViewItem.Calendar");
                    break;
                case "Notes":
                    fileName = _languageService.GetString("AndroidSyncGuide.ListViewItem.Note");
                    break;
                default:
                    fileName = string.Empty;
                    break;
            }
            return fileName;

        }

        /// <summary>
        /// Writes a DataSet named backup with one backupinfo row (device, serial, version, time,
        /// memo, zip size, token, encrypted password, file count) and one iteminfo row per file in
        /// itemFolder. RestoreAll reads these table and column names back and requires exactly one
        /// backupinfo row.
        /// </summary>
        private void CreateXML(string fileXML, string fileRar, string itemFolder)
        {
            //1.backup.Tables[0]
            DataTable backupInfo = new DataTable("backupinfo");
            backupInfo.Columns.Add("device", typeof(string));
            backupInfo.Columns.Add("serial", typeof(string));
            backupInfo.Columns.Add("version", typeof(string));
            backupInfo.Columns.Add("date", typeof(DateTime));
            backupInfo.Columns.Add("description", typeof(string));
            backupInfo.Columns.Add("size", typeof(long));
            backupInfo.Columns.Add("token", typeof(short));
            backupInfo.Columns.Add("user", typeof(string));
            backupInfo.Columns.Add("itemcount", typeof(int));

            DataRow newRow = backupInfo.NewRow();

            // The token picks the keyArray entry for the password and is stored so the same entry
            // can be found again.
            int token = new Random().Next(10);
            newRow = backupInfo.NewRow();
            newRow["device"] = "android";
            newRow["serial"] = this.adb.Serial;
            newRow["version"] = this.adb.Version;
            newRow["date"] = DateTime.Now;
            newRow["description"] = this.txtMemo.Text.TrimEnd(new char[0]);
            newRow["size"] = File.Exists(fileRar) ? new FileInfo(fileRar).Length : 0;
            newRow["token"] = token;
            newRow["user"] = EncryptDES(this.txtPwd.Text.Trim(), keyArray[token], keyArray[token]);
            // Counts only top-level files, which after ZipBackupFiles are the per-item zips.
            newRow["itemcount"] = Directory.Exists(itemFolder) ? Directory.GetFiles(itemFolder).Length : 0;
            backupInfo.Rows.Add(newRow);

            DataTable itemTable = new DataTable("iteminfo");
            itemTable.Columns.Add("name", typeof(string));
            itemTable.Columns.Add("descreption", typeof(string));
            itemTable.Columns.Add("size", typeof(long));
            itemTable.Columns.Add("file", typeof(string));
            itemTable.Columns.Add("CrossPhone", typeof(int));
            itemTable.Columns.Add("CrossVersion", typeof(int));

            if (Directory.Exists(itemFolder))
            {
                foreach (string fileItem in Directory.GetFiles(itemFolder))
                {
                    try
                    {
                        string fileName = Path.GetFileNameWithoutExtension(fileItem);
                        DataRow iRow = itemTable.NewRow();
                        iRow["name"] = fileName;
                        iRow["size"] = new FileInfo(fileItem).Length;
                        iRow["file"] = Path.GetFileName(fileItem);
                        // Files whose name starts with CUSTOM, in any case, get CrossPhone 0 and
                        // all others 1; every file gets CrossVersion 1. RestoreAll counts
                        // CrossPhone when the backup came from a non-Android device.
                        if (fileName.ToUpper().StartsWith("CUSTOM"))
                        {
                            iRow["CrossPhone"] = (int)(0);
                            iRow["CrossVersion"] = (int)(1);
                        }
                        else
                        {
                            iRow["CrossPhone"] = (int)(1);
                            iRow["CrossVersion"] = (int)(1);
                        }
                        itemTable.Rows.Add(iRow);
                    }
                    catch
                    {
                    }

                }
            }

            DataSet dsTemp = new DataSet("backup");
            dsTemp.Tables.Add(backupInfo);
            dsTemp.Tables.Add(itemTable);
            dsTemp.WriteXml(fileXML);

        }
        #endregion

        #region Web交互
        /// <summary>
        /// Posts the XML and then the zip to the same create URL in two main steps. With an empty
        /// session the id is read from the page's viewstate field. The sign is MD5 of the user name
        /// recovered from the session plus encryptKey; a session that fails the check gives an
        /// empty name, and the sign is computed from that. Afterwards progress is hidden, Close
        /// re-enabled and the page reloaded.
        /// </summary>
        private void UploadBackFiles(string session)
        {
            try
            {
                string msgprogress = _languageService.GetString("WebBackup.Message.UploadProgress");
                string msgDes = _languageService.GetString("WebBackup.Message.UploadDescribe");
                string msgFile = _languageService.GetString("WebBackup.Message.UploadBackData");
                string strSession = string.Empty;
                string url = string.Empty;
                this.frmWebProgerss.pgbMain.MaxValue = 2;
                this.frmWebProgerss.pgbMain.Value = 0;
                this.frmWebProgerss.pgbSub.MaxValue = 100;
                this.frmWebProgerss.pgbSub.Value = 0;
                this.frmWebProgerss.lblTotalProgress.Text = string.Format(msgprogress, 0, 2);
                this.frmWebProgerss.lblSub.Text = msgDes;
                this.btn_exit.Enabled = false;
                this.frmWebProgerss.Visible = true;
                this.frmWebProgerss.BringToFront();
                Application.DoEvents();

                if (string.IsNullOrEmpty(session))
                {
                    strSession = GetSession();
                    // Both branches use the same URL template; only the source of the session
                    // differs.
                    url = WebUrl.backupUrl + "action=create&sessionid={0}&sign={1}";
                }
                else
                {
                    strSession = session;
                    url = WebUrl.backupUrl + "action=create&sessionid={0}&sign={1}";
                }
                string userName = GetUserNameFromSessionID(strSession);
                string sign = GetSign(userName, encryptKey);
                url = string.Format(url, strSession, sign);

                // The XML goes first; an exception here jumps to the catch, so the zip is not
                // sent.
                UploadFile(mstrXmlFile, url, null);

                this.frmWebProgerss.pgbSub.Value = 100;
                this.frmWebProgerss.pgbMain.Value = 1;
                this.frmWebProgerss.lblTotalProgress.Text = string.Format(msgprogress, 1, 2);
                Application.DoEvents();
                this.frmWebProgerss.pgbSub.Value = 0;
                this.frmWebProgerss.lblSub.Text = msgFile;
                Application.DoEvents();
                UploadFile(mstrZipFile, url, msgFile);

                this.frmWebProgerss.pgbSub.Value = 100;
                this.frmWebProgerss.pgbMain.Value = 2;
                this.frmWebProgerss.lblTotalProgress.Text = string.Format(msgprogress, 2, 2);
                this.btn_exit.Enabled = true;
                Application.DoEvents();


                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                this.frmWebProgerss.Visible = false;
                this.btn_exit.Enabled = true;
                // Outside web mode the start page is loaded, otherwise the current page is
                // refreshed; the upload action sets isShowWebPage only after this returns, so that
                // path loads the start page.
                if (!isShowWebPage)
                {
                    // 显示网页
                    webContainer.Navigate(string.Format(WebUrl.webUrl, mobileKey, GetPlatFormString()));
                }
                else
                {
                    webContainer.Refresh();
                }
            }

        }

        /// <summary>
        /// Sends the file as one multipart/form-data POST and returns the response body.
        /// ContentLength is fixed in advance as preamble plus file plus closing boundary, so
        /// exactly those bytes must be written. Example: a 20,000-byte file uses an 8,192-byte
        /// buffer and is written as 8,192, 8,192 and 3,616 bytes.
        /// </summary>
        private string UploadFile(string filePath, string postUrl, string formatText)
        {
            ProgressEventArgs e = new ProgressEventArgs();
            HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(new Uri(postUrl));//创建httpWebRequest对象
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // The boundary ends in the current tick count in hex, so it is unlikely to occur
            // inside the file bytes.
            string boundary = "---------------------" + DateTime.Now.Ticks.ToString("x", System.Globalization.NumberFormatInfo.InvariantInfo);
            string strParame = ConstructParame(filePath, boundary);
            byte[] beginboundarybytes = System.Text.Encoding.UTF8.GetBytes(strParame);
            byte[] endboundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--" + "\r\n");
            int ContentLength = (int)fs.Length + beginboundarybytes.Length + endboundarybytes.Length;
            // The buffer is at most 8 KB and no larger than the file; an empty file gives a
            // zero-length buffer, so only the preamble and closing boundary are sent.
            int bufferLength = (int)Math.Min(8192, fs.Length);
            byte[] buffer = new byte[bufferLength];

            request.KeepAlive = false;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.ContentLength = ContentLength;
            // 1,800,000 ms is a 30-minute timeout.
            request.Timeout = 1800000;
            request.Method = "POST";

            Stream stream = request.GetRequestStream();
            int bytesRead = 0;
            stream.Write(beginboundarybytes, 0, beginboundarybytes.Length);
            bytesRead = fs.Read(buffer, 0, buffer.Length);
            e.Total = (float)ContentLength;
            int total = 0;
            while (bytesRead > 0)
            {
                stream.Write(buffer, 0, bytesRead);
                bytesRead = fs.Read(buffer, 0, buffer.Length);
                total += bytesRead;
                e.Step = total;
                if (!string.IsNullOrEmpty(formatText))
                {
                    e.Text = string.Format(formatText, FormatFileSize(total), FormatFileSize(ContentLength));
                }

            }
            stream.Write(endboundarybytes, 0, endboundarybytes.Length);
            stream.Close();

            //返回结果
            WebResponse response = request.GetResponse();
            StreamReader myreader = new StreamReader(response.GetResponseStream());
            string str = myreader.ReadToEnd();
            myreader.Close();

            fs.Close();
            request = null;

            e.Step = e.Total;
            if (!string.IsNullOrEmpty(formatText))
            {
                e.Text = string.Format(formatText, FormatFileSize(e.Total), FormatFileSize(e.Total));
            }
            return str;
        }

        /// <summary>
        /// Session id is the value attribute of the element with id viewstate in the loaded page,
        /// or empty when there is no page or no such element.
        /// </summary>
        private string GetSession()
        {
            if (webContainer.Document != null)
            {
                HtmlElement ele = webContainer.Document.GetElementById("viewstate");
                if (ele != null)
                {
                    return ele.GetAttribute("value");
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Decodes the id with UrlDecrypt, reads its imei, time, name and sign fields, and returns
        /// name only when sign equals MD5 of imei, time and name joined by '@!#'. An empty id or a
        /// failed check gives empty; an undecodable id becomes 'error', which has no fields and so
        /// also gives empty.
        /// </summary>
        public string GetUserNameFromSessionID(string sessionID)
        {
            if (string.IsNullOrEmpty(sessionID))
            {
                return string.Empty;
            }
            sessionID = UrlDecrypt(sessionID);
            string imei = GetValue(sessionID, "imei", '&');
            string time = GetValue(sessionID, "time", '&');
            string name = GetValue(sessionID, "name", '&');
            string sign = GetValue(sessionID, "sign", '&');

            string decrySign = MD5Encrypt(imei + "@!#" + time + "@!#" + name);
            if (decrySign == sign)
            {
                return name;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// '!', '@' and '$' go back to '+', '/' and '=', the two halves are swapped, and the text
        /// is Base64-decoded and read as UTF-16. Example: 'ABCDE' splits at 2 into 'CDE' plus 'AB'.
        /// Strings of length 2 or less skip the swap; any failure returns 'error'.
        /// </summary>
        public string UrlDecrypt(string strUrl)
        {
            try
            {
                strUrl = strUrl.Replace("!", "+").Replace("@", "/").Replace("$", "=");
                if (strUrl.Length > 2)
                {
                    strUrl = strUrl.Substring(strUrl.Length / 2) + strUrl.Substring(0, strUrl.Length / 2);
                }
                byte[] b = Convert.FromBase64String(strUrl);
                string ss = Encoding.Unicode.GetString(b);
                return ss;
            }
            catch
            {
                return "error";
            }
        }

        /// <summary>
        /// Splits src on spliter and returns what follows 'key=' in the first trimmed piece that
        /// starts with it, ignoring case. Example: 'action=restore&amp;URL=a.zip' with key 'url'
        /// gives 'a.zip'. Empty src gives empty, empty key gives src unchanged, and no match gives
        /// empty.
        /// </summary>
        private string GetValue(string src, string key, char spliter)
        {

            if (string.IsNullOrEmpty(src))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(key))
            {
                return src;
            }

            string[] arr = src.Split(new char[] { spliter });
            foreach (string item in arr)
            {
                // The length test skips pieces with an empty value, so a later piece with the same
                // key can still match; '=' inside the value is kept.
                if (item.Trim().StartsWith(key + "=", true, null) && item.Trim().Length > key.Length + 1)
                {
                    return item.Trim().Substring(key.Length + 1);
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Hashes the text in the system ANSI code page and returns 32 lowercase hex digits,
        /// padding single-digit bytes, so byte 0x0a becomes '0a'. A different encoding would change
        /// every sign produced.
        /// </summary>
        public string MD5Encrypt(string strpwd)
        {
            MD5 cmd5 = new MD5CryptoServiceProvider();
            byte[] bytearr = Encoding.Default.GetBytes(strpwd);
            byte[] md5arr = cmd5.ComputeHash(bytearr);
            string completeString = null;
            for (int i = 0; i < md5arr.Length; i++)
            {
                string bytestring = md5arr[i].ToString("x");
                if (bytestring.Length == 1)
                {
                    bytestring = "0" + bytestring;
                }
                completeString += bytestring;
            }
            return completeString;
        }

        /// <summary>
        /// MD5 of userName directly followed by the second argument; the callers pass encryptKey.
        /// </summary>
        public string GetSign(string userName, string imei)
        {
            return MD5Encrypt(userName + imei);
        }

        /// <summary>
        /// Builds the multipart preamble: a text field sessionid with a fixed URL-encoded value,
        /// then the file field header with the bare file name and octet-stream type, ending in the
        /// blank line after which UploadFile writes the raw bytes. Its UTF-8 length is part of
        /// ContentLength.
        /// </summary>
        private string ConstructParame(string filePath, string boundary)
        {
            string[] paras = new string[] { "sessionid" };
            string[] values = new string[] { "UPLOAD_TOKEN_PLACEHOLDER" };
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < paras.Length; i++)
            {
                builder.Append("--");//分隔符
                builder.Append(boundary);
                builder.Append("\r\n");
                builder.AppendFormat("Content-Disposition: form-data; name=\"{0}\"", paras[i]);
                builder.Append("\r\n");
                builder.Append("\r\n");
                builder.Append(HttpUtility.UrlEncode(values[i]));
                builder.Append("\r\n");
            }
            builder.Append("--");
            builder.Append(boundary);
            builder.Append("\r\n");
            builder.AppendFormat("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"", "file", Path.GetFileName(filePath));
            builder.Append("\r\n");
            builder.Append("Content-Type: application/octet-stream");
            builder.Append("\r\n");
            builder.Append("\r\n");

            return builder.ToString();

        }
        /// <summary>
        /// Scales to MB above 1,048,576 and to KB above 1,024 with up to two decimals; exactly
        /// 1,024 stays in bytes. Examples: 1,572,864 gives '1.5 MB', 2,048 gives '2 KB', 500 gives
        /// '500 Bytes'.
        /// </summary>
        private string FormatFileSize(float filesize)
        {
            string fFormat = string.Empty;
            double dResult = 0;

            if (filesize > 1048576F)
            {

                dResult = filesize / 1048576F;
                fFormat = dResult.ToString(".##") + " MB";
            }

            else if (filesize > 1024F)
            {

                dResult = filesize / 1024F;
                fFormat = dResult.ToString(".##") + " KB";
            }

            else
            {

                fFormat = filesize + " Bytes";

            }
            return fFormat;
        }
        #endregion

        #endregion

        #endregion

        #region 恢复

        /// <summary>
        /// Downloads the info XML, requires one backupinfo row and at least one item, and for a
        /// non-Android source asks whether to restore its cross-model items, stopping when there
        /// are none. Only Yes in that three-button prompt continues. Then the combined zip is
        /// downloaded and unpacked, with Close disabled until the method returns.
        /// </summary>
        private void RestoreAll(string baseUrl, string downloadUrlInfo, string downloadUrl)
        {
            System.Net.WebClient wClient = new System.Net.WebClient();
            string infoUrl = GetDownloadUrl(baseUrl, downloadUrlInfo);
            string fileInfo = GetPcFilePath(downloadUrlInfo);
            Byte[] mbyData;
            try
            {
                // A WebException is shown and ends the restore; other exceptions pass to the
                // caller.
                mbyData = wClient.DownloadData(infoUrl);
            }
            catch (WebException ex)
            {
                MessageBox.Show(ex.Message, _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (FileStream fs = new FileStream(fileInfo, FileMode.OpenOrCreate))
            {
                BinaryWriter objF = new BinaryWriter(fs);
                objF.Write(mbyData);
                objF.Close();
            }
            if (File.Exists(fileInfo))
            {
                DataSet dsTemp = new DataSet();
                DataTable tableInfo = null;
                DataTable tableItem = null;
                dsTemp.ReadXml(fileInfo);
                if (dsTemp.Tables["backupinfo"] != null && dsTemp.Tables["iteminfo"] != null && dsTemp.Tables["backupinfo"].Rows.Count == 1 && dsTemp.Tables["iteminfo"].Rows.Count > 0)
                {
                    this.btn_exit.Enabled = false;
                    tableInfo = dsTemp.Tables["backupinfo"];
                    tableItem = dsTemp.Tables["iteminfo"];
                    if (Util.GetValue<string>(tableInfo.Rows[0]["device"], string.Empty).ToUpper() != "ANDROID")
                    {
                        //检查item里是否有支持跨机型，没有则提示
                        int crossCount = 0;
                        foreach (DataRow dr in tableItem.Rows)
                        {
                            // A nonzero CrossPhone counts as portable; items with 1, 0 and 1 give
                            // crossCount 2 in the prompt.
                            if (Convert.ToBoolean(Convert.ToInt32( Util.GetValue<int>(dr["CrossPhone"], 0))))
                            {
                                crossCount += 1;
                            }
                        }
                        if (crossCount == 0)
                        {
                            MessageBox.Show(_languageService.GetString("WebBackup.Message.NoCrossData"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.btn_exit.Enabled = true;
                            return;
                        }
                        else
                        {
                            // The default button is Cancel; No and Cancel both stop without
                            // downloading.
                            DialogResult result = MessageBox.Show(string.Format(_languageService.GetString("WebBackup.Message.HasCrossData"), crossCount), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                            if (result == DialogResult.No)
                            {
                                this.btn_exit.Enabled = true;
                                return;
                            }
                            else if (result == DialogResult.Cancel)
                            {
                                this.btn_exit.Enabled = true;
                                return;
                            }
                        }

                    }

                    long total = Util.GetValue<long>(tableInfo.Rows[0]["size"], 0);
                    string downloadFile = GetPcFilePath(downloadUrl);
                    string downUrl = GetDownloadUrl(baseUrl, downloadUrl);
                    if (DownloadZip(downUrl, downloadFile))
                    {
                        UnzipDownloadFiles(downloadFile);
                    }
                    // Bars are filled and the progress window hidden whether or not the download
                    // succeeded.
                    this.frmWebProgerss.pgbMain.Value = 100f;
                    this.frmWebProgerss.pgbSub.Value = 100f;
                    Application.DoEvents();
                    this.frmWebProgerss.Visible = false;
                    this.btn_exit.Enabled = true;
                    return;
                }
                else
                {
                    MessageBox.Show(_languageService.GetString("WebBackup.Message.DataErr"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private string GetDownloadUrl(string baseUrl, string downloadUrl)
        {
            string sessionID = GetSession();
            string sign = GetSign(GetUserNameFromSessionID(sessionID), encryptKey);
            // Replace is case-sensitive, so '%3F' and '%3D' in upper case are left as they are.
            string src = downloadUrl.Replace("%3f", "?").Replace("%3d", "=");
            string strT = baseUrl + src + "&sessionid=" + sessionID + "&sign=" + sign;
            src = strT;
            return strT;

        }

        /// <summary>
        /// Takes the text after the first '=' and keeps its file-name part, appended to the temp
        /// folder without adding a separator. Example: 'get.aspx?file=dir/x.xml' gives 'x.xml'; a
        /// URL without '=' throws IndexOutOfRangeException.
        /// </summary>
        private string GetPcFilePath(string downloadUrl)
        {
            string fileObj = Common.GetPcSuiteTemp();
            fileObj += Path.GetFileName(downloadUrl.Split(new char[] { '=' })[1]);//文件名
            return fileObj;

        }

        /// <summary>
        /// Streams the response into file in 5,121-byte reads, calling DoEvents so the window keeps
        /// painting, and returns true when done. An empty file name falls back to the last segment
        /// of the final URI after redirects, under the temp folder. Any exception, including the
        /// 5,000 ms timeout, is shown and returns false.
        /// </summary>
        private bool DownloadZip(string URL, string file)
        {
            string FileName = "";
            try
            {
                HttpWebRequest Myrq = System.Net.HttpWebRequest.Create(URL) as HttpWebRequest;
                Myrq.Timeout = 5000;
                Myrq.AllowAutoRedirect = true;
                Myrq.AllowWriteStreamBuffering = true;
                HttpWebResponse myrp = Myrq.GetResponse() as HttpWebResponse;
                long totalBytes = myrp.ContentLength;                                         //文件长度
                using (Stream st = myrp.GetResponseStream())
                {
                    if (file.Trim().Length > 0)
                    {
                        FileName = Path.GetFileName(file);
                    }
                    else
                    {

                        FileName = myrp.ResponseUri.Segments[myrp.ResponseUri.Segments.Length - 1];
                        file = Common.GetPcSuiteTemp() + FileName;
                    }
                    using (Stream so = new FileStream(file, FileMode.OpenOrCreate))
                    {
                        long totalDownloadedByte = 0;
                        byte[] by = new byte[1024 * 5 + 1];
                        int osize = st.Read(by, 0, (int)by.Length);
                        while (osize > 0)
                        {
                            totalDownloadedByte = osize + totalDownloadedByte;
                            Application.DoEvents();
                            so.Write(by, 0, osize);
                            osize = st.Read(by, 0, (int)by.Length);
                            Application.DoEvents();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unpacks one item zip into a folder named after it inside a fresh temp folder. A -1 from
        /// unzip means a password is needed: the first goes straight to the password box, later
        /// ones first ask whether to retry. No or Cancel stops without restoring; any other result
        /// opens the import dialog on the temp folder. The zip is then deleted, ignoring errors.
        /// </summary>
        private void UnzipDownloadFile(string downloadFile)
        {
            bool isFirstInputPwd = true;
            int result = 1;
            //解压文件
            string tmpPath = GetTempFolder();
            string pwd = string.Empty;
            string unZipFolder = tmpPath.TrimEnd(new char[] { '\\' }) + "\\" + Path.GetFileNameWithoutExtension(downloadFile);
            Util.CheckFolder(unZipFolder);
            while (true)
            {
                result = UnZipHelper.unzip(downloadFile, string.Empty, unZipFolder, pwd, null, null);
                if (result == -1)
                {
                    //读取密码-读取不为空时，解压
                    if (isFirstInputPwd)
                    {
                        isFirstInputPwd = false;
                        pwd = string.Empty;
                    }
                    else
                    {
                        if (MessageBox.Show(_languageService.GetString("WebBackup.Message.PwdErr"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            break;
                        }
                    }
                    if (PwdInputForm.ShowInputDialog(this, _languageService.GetString("WebBackup.Message.InputPwd"), ref pwd, this.application) == DialogResult.Cancel)
                    {
                        break;
                    }
                    continue;
                }
                else
                {
                    RestoreFile(tmpPath);
                    break;
                }
            }
            try
            {
                File.Delete(downloadFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the import dialog on the unpacked folder; the phone import itself happens there.
        /// </summary>
        private void RestoreFile(string folder)
        {
            AndroidImportForm.ShowDialog(this.application, folder);
        }
        /// <summary>
        /// Unpacks the combined zip without a password, then each inner item zip into a same-named
        /// folder with the current password. The first failure opens the password box without a
        /// message; a -1 on a later pass asks whether to retry, and each retry starts from the
        /// first item zip. A later failure other than -1 ends the loop and still restores.
        /// </summary>
        private void UnzipDownloadFiles(string downloadFile)
        {
            bool isFirstInputPwd = true;
            int result = 1;

            string tmpPath = GetTempFolder();
            string pwd = string.Empty;
            //解压文件
            UnZipHelper.unzip(downloadFile, tmpPath);
            bool isRestore = true;
            while (true)
            {
                bool isInputPwd = false;
                foreach (string file in Directory.GetFiles(tmpPath, "*.zip", SearchOption.TopDirectoryOnly))
                {
                    string unZipFolder = tmpPath.TrimEnd(new char[] { '\\' }) + "\\" + Path.GetFileNameWithoutExtension(file);
                    Util.CheckFolder(unZipFolder);
                    result = UnZipHelper.unzip(file, string.Empty, unZipFolder, pwd, null, null);
                    // 1 means success; any other code stops this pass over the item zips.
                    if (result != 1)
                    {
                        if (!isFirstInputPwd)
                        {
                            break;
                        }
                        isFirstInputPwd = false;
                        isInputPwd = true;
                        break;
                    }
                }
                // Reached after a failed retry: -1 asks whether to try another password, and No
                // cancels the import.
                if (!isInputPwd && result == -1)
                {
                    if (MessageBox.Show(_languageService.GetString("WebBackup.Message.PwdErr"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        isRestore = false;
                        break;
                    }
                    isInputPwd = true;
                }
                if (!isInputPwd)
                {
                    break;
                }
                if (PwdInputForm.ShowInputDialog(this, _languageService.GetString("WebBackup.Message.InputPwd"), ref pwd, this.application) == DialogResult.Cancel)
                {
                    isRestore = false;
                    break;
                }

            }

            //导入手机
            if (isRestore)
            {
                RestoreFile(tmpPath);
            }
            try
            {
                File.Delete(downloadFile);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Returns an unused temp path named Android(time), adding _1, _2 and so on when taken, so
        /// an existing Android(T) gives Android(T)_1; the folder is not created here.
        /// </summary>
        private string GetTempFolder()
        {

            string rootFolder = Common.GetPcSuiteTemp() + "Android(" + DateTime.Now.ToString("yyyyMMddHHmmss") + ")";
            string tmpPath = rootFolder;
            int index = 1;
            while (Directory.Exists(tmpPath))
            {
                tmpPath = rootFolder + "_" + index.ToString();
                index++;
            }
            return tmpPath;
        }

        /// <summary>
        /// From a non-Android device the item needs crossPhone, from an Android one crossVersion; a
        /// failed check shows a message and downloads nothing. device is compared in upper case,
        /// and Close stays disabled during download and unpacking.
        /// </summary>
        private void DownloadBackupItem(string zipUrl, string zipFile, string device, bool crossPhone, bool crossVersion)
        {
            if (device.ToUpper() != "ANDROID")
            {
                if (!crossPhone)
                {
                    MessageBox.Show(_languageService.GetString("WebBackup.Message.ItemNoCrossData"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                if (!crossVersion)
                {
                    MessageBox.Show(_languageService.GetString("WebBackup.Message.NotSpanVersion"), _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            this.btn_exit.Enabled = false;
            if (DownloadZip(zipUrl, zipFile))
            {
                UnzipDownloadFile(zipFile);
            }
            this.frmWebProgerss.pgbMain.Value = 100f;
            this.frmWebProgerss.pgbSub.Value = 100f;
            Application.DoEvents();

            this.btn_exit.Enabled = true;
        }
        #endregion
        #region manager
        /// <summary>
        /// Called during DoSync for each overall step. A cancel from the progress window is reset
        /// and turned into e.Cancel plus isCancel. Only a positive e.Total moves the bar. A lost
        /// device cancels with a warning on each event while disconnected.
        /// </summary>
        private void manager_SyncMainProgress(object sender, ProgressEventArgs e)
        {
            if (this.frmWebProgerss.isCancel)
            {
                this.frmWebProgerss.isCancel = false;
                e.Cancel = true;
                this.isCancel = true;
            }
            this.frmWebProgerss.lblTotalProgress.Text = e.Text;
            if (e.Total > 0f)
            {
                this.frmWebProgerss.pgbMain.MaxValue = (int)e.Total;
                this.frmWebProgerss.pgbMain.Value = e.Step;
            }
            if (!this.adb.IsConnected)
            {
                e.Cancel = true;
                MessageBox.Show(this._languageService.GetString("AndroidSyncGuide.Message.ExportDataBreak"), this._languageService.GetString("AndroidSyncGuide.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// A skip from the progress window cancels only the current sub step and is reset so the
        /// next one runs; otherwise Cancel is cleared explicitly and the sub bar updated.
        /// </summary>
        private void manager_SyncSubProgress(object sender, ProgressEventArgs e)
        {
            if (this.frmWebProgerss.isSkip)
            {
                this.frmWebProgerss.isSkip = false;
                this.frmWebProgerss.lblSub.Text = this._languageService.GetString("AndroidSyncGuide.Message.CancelExport");
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
            this.frmWebProgerss.lblSub.Text = e.Text;
            if (e.Total > 0f)
            {
                this.frmWebProgerss.pgbSub.MaxValue = (int)e.Total;
                this.frmWebProgerss.pgbSub.Value = e.Step;
            }
        }

        /// <summary>
        /// Attached during DoSync, but takes no action.
        /// </summary>
        private void manager_SyncSubCompleted(object sender, CompletedEventArgs e)
        {
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the browser fills pnlMain and starts hidden, so SwitchView only toggles
        /// its visibility and z-order; the checkbox list fills pnlComm, with the password and memo
        /// boxes below it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebBackupForm));
            this.pnlMain = new PriviZo.UILibPlus.ndPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtPwdCheck = new System.Windows.Forms.TextBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblPwdCheck = new System.Windows.Forms.Label();
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.pnlComm = new PriviZo.UILibPlus.ndPanel();
            this.ndPanel1 = new PriviZo.UILibPlus.ndPanel();
            this.btnSelectInv = new PriviZo.UILibPlus.ndButton();
            this.btnSelectNo = new PriviZo.UILibPlus.ndButton();
            this.btnSelectAll = new PriviZo.UILibPlus.ndButton();
            this.lvwDefault = new System.Windows.Forms.ListView();
            this.lblMemo = new System.Windows.Forms.Label();
            this.lblCommBackup = new System.Windows.Forms.Label();
            this.webContainer = new System.Windows.Forms.WebBrowser();
            this.btn_Ok = new PriviZo.UILibPlus.ndButton();
            this.btn_exit = new PriviZo.UILibPlus.ndButton();
            this.btn_close = new PriviZo.UILibPlus.ndButton();
            this.btn_minimize = new PriviZo.UILibPlus.ndButton();
            this.pnlMain.SuspendLayout();
            this.pnlComm.SuspendLayout();
            this.ndPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectInv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.lblInfo);
            this.pnlMain.Controls.Add(this.txtPwdCheck);
            this.pnlMain.Controls.Add(this.txtPwd);
            this.pnlMain.Controls.Add(this.lblPwdCheck);
            this.pnlMain.Controls.Add(this.lblPwd);
            this.pnlMain.Controls.Add(this.txtMemo);
            this.pnlMain.Controls.Add(this.pnlComm);
            this.pnlMain.Controls.Add(this.lblMemo);
            this.pnlMain.Controls.Add(this.lblCommBackup);
            this.pnlMain.Controls.Add(this.webContainer);
            this.pnlMain.Location = new System.Drawing.Point(15, 55);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.ndBackgroundImage = null;
            this.pnlMain.ndSplit = "0,0,0,0";
            this.pnlMain.Size = new System.Drawing.Size(730, 450);
            this.pnlMain.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Stretch;
            this.pnlMain.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.White;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.Color.Red;
            this.lblInfo.Location = new System.Drawing.Point(19, 436);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(267, 12);
            this.lblInfo.TabIndex = 18;
            this.lblInfo.Text = "#注意事项：备份数据大小不能超过总共40M！";
            this.lblInfo.Visible = false;
            // 
            // txtPwdCheck
            // 
            this.txtPwdCheck.Location = new System.Drawing.Point(93, 406);
            this.txtPwdCheck.Name = "txtPwdCheck";
            this.txtPwdCheck.PasswordChar = '*';
            this.txtPwdCheck.Size = new System.Drawing.Size(188, 21);
            this.txtPwdCheck.TabIndex = 3;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(93, 379);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(188, 21);
            this.txtPwd.TabIndex = 2;
            // 
            // lblPwdCheck
            // 
            this.lblPwdCheck.AutoSize = true;
            this.lblPwdCheck.Location = new System.Drawing.Point(21, 410);
            this.lblPwdCheck.Name = "lblPwdCheck";
            this.lblPwdCheck.Size = new System.Drawing.Size(71, 12);
            this.lblPwdCheck.TabIndex = 15;
            this.lblPwdCheck.Text = "#确认密码：";
            // 
            // lblPwd
            // 
            this.lblPwd.AutoSize = true;
            this.lblPwd.Location = new System.Drawing.Point(21, 382);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(71, 12);
            this.lblPwd.TabIndex = 15;
            this.lblPwd.Text = "#输入密码：";
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = System.Drawing.SystemColors.Info;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(377, 379);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMemo.Size = new System.Drawing.Size(336, 69);
            this.txtMemo.TabIndex = 4;
            // 
            // pnlComm
            // 
            this.pnlComm.Controls.Add(this.ndPanel1);
            this.pnlComm.Controls.Add(this.lvwDefault);
            this.pnlComm.Location = new System.Drawing.Point(23, 24);
            this.pnlComm.Name = "pnlComm";
            this.pnlComm.ndBackgroundImage = null;
            this.pnlComm.ndSplit = "0,0,0,0";
            this.pnlComm.Size = new System.Drawing.Size(690, 346);
            this.pnlComm.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Stretch;
            this.pnlComm.TabIndex = 1;
            // 
            // ndPanel1
            // 
            this.ndPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ndPanel1.Controls.Add(this.btnSelectInv);
            this.ndPanel1.Controls.Add(this.btnSelectNo);
            this.ndPanel1.Controls.Add(this.btnSelectAll);
            this.ndPanel1.Location = new System.Drawing.Point(2, 309);
            this.ndPanel1.Name = "ndPanel1";
            this.ndPanel1.ndBackgroundImage = ((System.Drawing.Image)(resources.GetObject("ndPanel1.ndBackgroundImage")));
            this.ndPanel1.ndSplit = "5,10,5,5";
            this.ndPanel1.Size = new System.Drawing.Size(686, 35);
            this.ndPanel1.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Stretch;
            this.ndPanel1.TabIndex = 2;
            // 
            // btnSelectInv
            // 
            this.btnSelectInv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectInv.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectInv.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectInv.Location = new System.Drawing.Point(622, 6);
            this.btnSelectInv.Name = "btnSelectInv";
            this.btnSelectInv.ndAutoSize = false;
            this.btnSelectInv.ndIconHoldPlace = true;
            this.btnSelectInv.ndIconImage = global::PriviZo.Plugin.Properties.Resources.SelectNone;
            this.btnSelectInv.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectInv.ndIconMore = false;
            this.btnSelectInv.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnSelectInv.ndImageMouseDown")));
            this.btnSelectInv.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnSelectInv.ndImageMouseHover")));
            this.btnSelectInv.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnSelectInv.ndImageMouseLeave")));
            this.btnSelectInv.ndShowToolTipOnButton = false;
            this.btnSelectInv.ndSplit = "3,3,3,3";
            this.btnSelectInv.ndText = "#反选";
            this.btnSelectInv.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectInv.ndTextColor = System.Drawing.Color.Black;
            this.btnSelectInv.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectInv.ndToolTip = "";
            this.btnSelectInv.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnSelectInv.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnSelectInv.Size = new System.Drawing.Size(57, 23);
            this.btnSelectInv.TabIndex = 0;
            this.btnSelectInv.TabStop = false;
            this.btnSelectInv.Click += new System.EventHandler(this.btnSelectInv_Click);
            // 
            // btnSelectNo
            // 
            this.btnSelectNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectNo.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectNo.Location = new System.Drawing.Point(559, 6);
            this.btnSelectNo.Name = "btnSelectNo";
            this.btnSelectNo.ndAutoSize = false;
            this.btnSelectNo.ndIconHoldPlace = true;
            this.btnSelectNo.ndIconImage = global::PriviZo.Plugin.Properties.Resources.SelectNone;
            this.btnSelectNo.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectNo.ndIconMore = false;
            this.btnSelectNo.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnSelectNo.ndImageMouseDown")));
            this.btnSelectNo.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnSelectNo.ndImageMouseHover")));
            this.btnSelectNo.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnSelectNo.ndImageMouseLeave")));
            this.btnSelectNo.ndShowToolTipOnButton = false;
            this.btnSelectNo.ndSplit = "3,3,3,3";
            this.btnSelectNo.ndText = "#不选";
            this.btnSelectNo.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectNo.ndTextColor = System.Drawing.Color.Black;
            this.btnSelectNo.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectNo.ndToolTip = "";
            this.btnSelectNo.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnSelectNo.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnSelectNo.Size = new System.Drawing.Size(57, 23);
            this.btnSelectNo.TabIndex = 0;
            this.btnSelectNo.TabStop = false;
            this.btnSelectNo.Click += new System.EventHandler(this.btnSelectNo_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.Location = new System.Drawing.Point(496, 6);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ndAutoSize = false;
            this.btnSelectAll.ndIconHoldPlace = true;
            this.btnSelectAll.ndIconImage = global::PriviZo.Plugin.Properties.Resources.SelectAll;
            this.btnSelectAll.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAll.ndIconMore = false;
            this.btnSelectAll.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.ndImageMouseDown")));
            this.btnSelectAll.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.ndImageMouseHover")));
            this.btnSelectAll.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.ndImageMouseLeave")));
            this.btnSelectAll.ndShowToolTipOnButton = false;
            this.btnSelectAll.ndSplit = "3,3,3,3";
            this.btnSelectAll.ndText = "#全选";
            this.btnSelectAll.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectAll.ndTextColor = System.Drawing.Color.Black;
            this.btnSelectAll.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.ndToolTip = "";
            this.btnSelectAll.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnSelectAll.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnSelectAll.Size = new System.Drawing.Size(57, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.TabStop = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lvwDefault
            // 
            this.lvwDefault.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwDefault.Location = new System.Drawing.Point(0, 0);
            this.lvwDefault.Name = "lvwDefault";
            this.lvwDefault.Size = new System.Drawing.Size(690, 346);
            this.lvwDefault.TabIndex = 1;
            this.lvwDefault.UseCompatibleStateImageBehavior = false;
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Location = new System.Drawing.Point(327, 382);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(47, 12);
            this.lblMemo.TabIndex = 0;
            this.lblMemo.Text = "#备注：";
            // 
            // lblCommBackup
            // 
            this.lblCommBackup.AutoSize = true;
            this.lblCommBackup.Location = new System.Drawing.Point(23, 9);
            this.lblCommBackup.Name = "lblCommBackup";
            this.lblCommBackup.Size = new System.Drawing.Size(83, 12);
            this.lblCommBackup.TabIndex = 0;
            this.lblCommBackup.Text = "#常用备份项目";
            // 
            // webContainer
            // 
            this.webContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webContainer.Location = new System.Drawing.Point(0, 0);
            this.webContainer.MinimumSize = new System.Drawing.Size(20, 20);
            this.webContainer.Name = "webContainer";
            this.webContainer.Size = new System.Drawing.Size(730, 450);
            this.webContainer.TabIndex = 17;
            this.webContainer.Visible = false;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Ok.BackColor = System.Drawing.Color.Transparent;
            this.btn_Ok.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.Location = new System.Drawing.Point(604, 525);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.ndAutoSize = false;
            this.btn_Ok.ndIconHoldPlace = true;
            this.btn_Ok.ndIconImage = null;
            this.btn_Ok.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Ok.ndIconMore = false;
            this.btn_Ok.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_Ok.ndImageMouseDown")));
            this.btn_Ok.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_Ok.ndImageMouseHover")));
            this.btn_Ok.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_Ok.ndImageMouseLeave")));
            this.btn_Ok.ndShowToolTipOnButton = false;
            this.btn_Ok.ndSplit = "3,3,3,3";
            this.btn_Ok.ndText = "#备份";
            this.btn_Ok.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Ok.ndTextColor = System.Drawing.SystemColors.WindowText;
            this.btn_Ok.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.ndToolTip = "";
            this.btn_Ok.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_Ok.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_Ok.Size = new System.Drawing.Size(69, 23);
            this.btn_Ok.TabIndex = 40;
            this.btn_Ok.TabStop = false;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_exit.BackColor = System.Drawing.Color.Transparent;
            this.btn_exit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.Location = new System.Drawing.Point(681, 525);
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
            this.btn_exit.Size = new System.Drawing.Size(69, 23);
            this.btn_exit.TabIndex = 41;
            this.btn_exit.TabStop = false;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Location = new System.Drawing.Point(703, 3);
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
            this.btn_close.TabIndex = 39;
            this.btn_close.TabStop = false;
            // 
            // btn_minimize
            // 
            this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
            this.btn_minimize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.Location = new System.Drawing.Point(677, 3);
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
            this.btn_minimize.TabIndex = 38;
            this.btn_minimize.TabStop = false;
            // 
            // WebBackupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 560);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_minimize);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "WebBackupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BackupForm";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlComm.ResumeLayout(false);
            this.ndPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectInv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).EndInit();
            this.ResumeLayout(false);

        }

        private PriviZo.UILibPlus.ndPanel pnlMain;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtPwdCheck;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label lblPwdCheck;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.TextBox txtMemo;
        private PriviZo.UILibPlus.ndPanel pnlComm;
        private System.Windows.Forms.ListView lvwDefault;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.Label lblCommBackup;
        private System.Windows.Forms.WebBrowser webContainer;
        private PriviZo.UILibPlus.ndButton btn_Ok;
        private PriviZo.UILibPlus.ndButton btn_exit;
        private PriviZo.UILibPlus.ndButton btn_close;
        private PriviZo.UILibPlus.ndButton btn_minimize;
        private PriviZo.UILibPlus.ndPanel ndPanel1;
        private PriviZo.UILibPlus.ndButton btnSelectInv;
        private PriviZo.UILibPlus.ndButton btnSelectNo;
        private PriviZo.UILibPlus.ndButton btnSelectAll;
        #endregion
    }
}
