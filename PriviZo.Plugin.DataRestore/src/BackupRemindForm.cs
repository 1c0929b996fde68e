/*
 * Shows a borderless, topmost reminder that slides up from below the primary screen's working area
 * when a phone's backup is overdue or has never happened, then slides back down and closes or
 * hides. The constructor resolves a per-device folder and the path of backupConfig.xml inside it.
 * When the form is shown, GetConfig reads or creates that XML and decides whether to appear at
 * all. A 15 ms timer drives the animation and reverses it when _toDisappear is set by a button, a
 * disconnect or 30 seconds on screen; on closing, the no-remind choice is written back to the same
 * XML, and NoteBackup lets other code stamp the last backup time there.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PriviZo;
using PriviZo.UILibPlus;
using PriviZo.zalraTra;
using PriviZo.Framework;
using System.Drawing.Imaging;
using System.Xml;
using PriviZo.ndUtilityPlus;

namespace PriviZo.Plugin
{
    internal partial class BackupRemindForm : ndGuiForm
    {
        /// <summary>
        /// Set just before the timer starts, so the 30-second stay checked in timer1_Tick includes
        /// the time spent sliding up.
        /// </summary>
        private DateTime _shownTime;
        /// <summary>
        /// Set only by GetConfig or BuidConfigFile; if it is still false after GetConfig in the
        /// Shown handler, the form closes without ever rising into view.
        /// </summary>
        private bool _toShow = false;
        /// <summary>
        /// Direction switch for the timer: false slides the form up, true slides it down; nothing
        /// in this class sets it back to false.
        /// </summary>
        private bool _toDisappear;
        /// <summary>
        /// True only while btnBackup_Click runs; a tick that lands in that window, such as while
        /// its message box is open, hides the form at the bottom instead of closing it.
        /// </summary>
        private bool _hyde;
        /// <summary>
        /// True when the config has no last backup time, which picks the never-backed-up text over
        /// the overdue text.
        /// </summary>
        private bool _newConfig;
        private AndroidDataRestore _dataDataRestore;
        /// <summary>
        /// Empty until CreateFolder fills it in the constructor; GetConfig, BuidConfigFile and
        /// UpdateConfig all read and write this path.
        /// </summary>
        private string _configPath = "";
        /// <summary>
        /// Default of 7, replaced by the config's dayBefore value; it is both the threshold in days
        /// and the number shown in the overdue text.
        /// </summary>
        private int _dayBefore = 7;
        /// <summary>
        /// The order matters: InitializeComponent must create the controls before SetSkin and
        /// DoChangeLanguage touch them, and the collaborator must be stored first because both read
        /// it; CreateFolder sets _configPath before any config access.
        /// </summary>
        public BackupRemindForm(AndroidDataRestore dataDataRestore)
        {
            InitializeComponent();

            _dataDataRestore = dataDataRestore;
            SetSkin();
            DoChangeLanguage();
            CreateFolder();
            ShowInTaskbar = false;

            // Subscribed here and removed in FormClosing, so the device object stops calling into
            // the form once it closes.
            _dataDataRestore.Android.Connect += Android_Connect;
        }

        /// <summary>
        /// Runs on the device's Connect event but acts only when the device reports it is not
        /// connected, starting the slide-down; a connect leaves the form as it is.
        /// </summary>
        void Android_Connect(object sender, EventArgs e)
        {
            if (!_dataDataRestore.Android.IsConnected)
            {
                _toDisappear = true;
            }
        }


        /// <summary>
        /// Returning before base.WndProc leaves WM_NCHITTEST (0x84) to no handling at all; every
        /// other message goes through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_NCHITTEST = 0x84;
            if (m.Msg == WM_NCHITTEST)
            {
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The label takes the never-backed-up text when _newConfig is set, otherwise the overdue
        /// text with _dayBefore as its argument, for example 7. From the constructor this runs
        /// before any config is read, so it uses the defaults; the Shown handler sets the label
        /// again afterwards.
        /// </summary>
        protected override void DoChangeLanguage()
        {
            base.DoChangeLanguage();
            btnBackup.Text = _dataDataRestore.LanguageService.GetString("Backup.Remind.Backup");
            btnCancel.Text = _dataDataRestore.LanguageService.GetString("Backup.Remind.Discard");
            chkNoRemind.Text = _dataDataRestore.LanguageService.GetString("Backup.Remind.NoRemind");
            if (_newConfig)
            {
                lblInfo.Text = _dataDataRestore.LanguageService.GetString("Backup.Remind.NoBackup");
            }
            else
            {
                lblInfo.Text = string.Format(_dataDataRestore.LanguageService.GetString("Backup.Remind.OverTime"), _dayBefore);
            }
        }

        /// <summary>
        /// Skinning happens only when a resource provider exists; otherwise the designer's layout
        /// and images stay. An empty size keeps the current size, and a null icon keeps the current
        /// icon.
        /// </summary>
        private void SetSkin()
        {
            var resource = _dataDataRestore.ResourceImpl;
            if (resource != null)
            {
                var size = resource.GetFormSize("BackupRemindForm");
                if (size != Size.Empty)
                {
                    Size = size;
                }
                pnlMain.Bounds = resource.GetWorkArea("BackupRemindFormWorkArea");
                var icon = resource.GetIcon("icon_restore");
                if (icon != null)
                {
                    Icon = icon;
                }
                ndGuiBackground = resource.GetResource<Image>("background");
                ndSplit = resource.GetDefaultSplit();
                btnBackup.ndImageMouseDown = resource.GetResource<Image>("btn_common_down");
                btnBackup.ndImageMouseHover = resource.GetResource<Image>("btn_common_hover");
                btnBackup.ndImageMouseLeave = resource.GetResource<Image>("btn_common_leave");
                btnCancel.ndImageMouseDown = resource.GetResource<Image>("btn_common_down");
                btnCancel.ndImageMouseHover = resource.GetResource<Image>("btn_common_hover");
                btnCancel.ndImageMouseLeave = resource.GetResource<Image>("btn_common_leave");
            }
        }

        /// <summary>
        /// A missing file is created first, which already marks the form to be shown. The form then
        /// shows only if remind is "yes" and the days since lastBackupTime reach dayBefore.
        /// </summary>
        private void GetConfig()
        {
            if (!File.Exists(_configPath))
            {
                BuidConfigFile();
            }
            //读取配置文件
            XmlDocument doc = new XmlDocument();
            if (File.Exists(_configPath))
            {
                try
                {
                    doc.Load(_configPath);
                    XmlNode backupConfig = doc.SelectSingleNode("backupConfig");
                    if (backupConfig != null)
                    {
                        // A missing child element makes SelectSingleNode return null and InnerText
                        // throw, and a non-numeric dayBefore makes int.Parse throw; both end in
                        // the catch below.
                        string remind = backupConfig.SelectSingleNode("remind").InnerText;
                        string lastBackupTime = backupConfig.SelectSingleNode("lastBackupTime").InnerText;
                        _dayBefore = int.Parse(backupConfig.SelectSingleNode("dayBefore").InnerText);
                        // No time yet: the phone was never backed up, and is told so.
                        _newConfig = lastBackupTime.Length == 0;

                        if (remind == "yes")
                        {
                            DateTime lastTime = DateTime.MinValue;
                            // An empty or unreadable time leaves lastTime at DateTime.MinValue, so
                            // the span is huge and the check below passes. Example: a backup 8
                            // days ago with dayBefore 7 gives 8 >= 7 and shows the form; 6 days
                            // does not.
                            DateTime.TryParse(lastBackupTime, out lastTime);
                            if (DateTime.Now.Subtract(lastTime).TotalDays >= _dayBefore)//超过间隔天数显示窗口
                            {
                                _toShow = true;
                            }
                        }
                    }
                }
                catch
                {
                    // Any load or parse failure overwrites the file with defaults, which also sets
                    // _toShow and _newConfig, so a broken file leads to a never-backed-up
                    // reminder.
                    BuidConfigFile();
                }
            }
        }

        /// <summary>
        /// Writes a fresh file with remind "yes", an empty lastBackupTime and dayBefore 7 under a
        /// backupConfig root. It also marks the form to show as never backed up and sets the label
        /// directly.
        /// </summary>
        private void BuidConfigFile()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            doc.AppendChild(node);
            //生成提醒节点
            XmlElement remindNode = doc.CreateElement("remind");
            remindNode.AppendChild(doc.CreateTextNode("yes"));
            //生成最后备份时间
            XmlElement lbtNode = doc.CreateElement("lastBackupTime");
            lbtNode.AppendChild(doc.CreateTextNode(string.Empty));
            //生成日期间隔
            XmlElement dayBeforeNode = doc.CreateElement("dayBefore");
            dayBeforeNode.AppendChild(doc.CreateTextNode("7"));
            //生成根节点
            XmlNode docroot = doc.CreateNode(XmlNodeType.Element, "backupConfig", "");
            // The root is appended after the declaration, so the declaration stays the first node
            // of the saved document.
            doc.AppendChild(docroot);
            //加入节点数据
            docroot.AppendChild(remindNode);
            docroot.AppendChild(lbtNode);
            docroot.AppendChild(dayBeforeNode);
            //保存配置文件
            doc.Save(_configPath);
            _toShow = true;
            _newConfig = true;
            lblInfo.Text = _dataDataRestore.LanguageService.GetString("Backup.Remind.NoBackup");
        }

        /// <summary>
        /// One folder per device, keyed by its serial made legal as a Windows file name; the
        /// phone's backups are kept there too.
        /// </summary>
        internal static string PhoneBackupFolder(AndroidDataRestore dataRestore)
        {
            // The folder sits under the user's Personal (Documents) folder. The device serial is
            // passed through Common.GetLegalWinName before it becomes the last path segment.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"91 Mobile\Android\Backup\" + Common.GetLegalWinName(dataRestore.Android.Serial));
        }

        /// <summary>
        /// Notes a finished backup as the phone's last, so the reminder counts its days from now.
        /// </summary>
        internal static void NoteBackup(AndroidDataRestore dataRestore)
        {
            // This is the same path CreateFolder gives to _configPath. The folder is not created
            // here, so doc.Save expects it to exist already.
            string file = Path.Combine(PhoneBackupFolder(dataRestore), "backupConfig.xml");
            XmlDocument doc = new XmlDocument();
            if (File.Exists(file))
            {
                doc.Load(file);
            }
            else
            {
                // A missing file gets the same defaults BuidConfigFile writes, so the next
                // GetConfig finds every element it reads.
                doc.LoadXml("<backupConfig><remind>yes</remind><lastBackupTime /><dayBefore>7</dayBefore></backupConfig>");
            }
            // The "s" format writes a sortable local time that DateTime.TryParse in GetConfig
            // reads back. A non-empty value also clears the never-backed-up state there.
            doc.SelectSingleNode("backupConfig/lastBackupTime").InnerText = DateTime.Now.ToString("s");
            doc.Save(file);
        }

        /// <summary>
        /// Ensures the per-device folder exists and records the config path; it must run before
        /// anything in this form reads or writes the config.
        /// </summary>
        private void CreateFolder()
        {
            string path = PhoneBackupFolder(_dataDataRestore);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            _configPath = Path.Combine(path, "backupConfig.xml");
        }

        /// <summary>
        /// Only a checked box writes remind = "no", after which GetConfig leaves _toShow false
        /// unless the file is rebuilt. An unchecked box leaves the file untouched, so this method
        /// never sets remind back to "yes".
        /// </summary>
        private void UpdateConfig()
        {
            if (chkNoRemind.Checked)
            {
                //读取配置文件替换提醒设置
                XmlDocument doc = new XmlDocument();
                doc.Load(_configPath);
                XmlNode backupConfig = doc.SelectSingleNode("backupConfig");
                if (backupConfig != null)
                {
                    backupConfig.SelectSingleNode("remind").InnerText = "no";
                }
                doc.Save(_configPath);
            }
        }

        /// <summary>
        /// Each 15 ms tick moves the form 20 px: up until its bottom reaches the working area's
        /// bottom, or, once _toDisappear is set, down until its top passes that bottom. Example:
        /// with a bottom of 1040 and a Height of 186, the form starts at 1090 and stops at 850
        /// after 12 moves, because 850 is not above 854.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_toDisappear)
            {
                if (Top < Screen.PrimaryScreen.WorkingArea.Bottom)
                {
                    Top += 20;
                    // Pumps pending messages within the tick so the moved window can repaint
                    // before the next step.
                    Application.DoEvents();
                }
                else
                {
                    // Close raises FormClosing, which stops the timer and saves the choice. Hiding
                    // raises no FormClosing, so the timer keeps ticking and UpdateConfig does not
                    // run at that point.
                    if (!_hyde)
                    {
                        Close();
                    }
                    else
                    {
                        Visible = false;
                    }
                }
            }
            else
            {
                if (Top > Screen.PrimaryScreen.WorkingArea.Bottom - Height)
                {
                    Top -= 20;
                    Application.DoEvents();
                }
                else
                {
                    // The 30-second check is made only once the form has fully risen, and it
                    // counts from _shownTime.
                    DateTime endTime = DateTime.Now;
                    TimeSpan time = endTime.Subtract(_shownTime);
                    if (time.TotalSeconds >= 30)
                    {
                        _toDisappear = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the slide-down in either case. A connected device opens a BackupForm; otherwise a
        /// message box reports no connection, with "Android" filling both format arguments.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            _hyde = true;
            _toDisappear = true;
            if (_dataDataRestore.Android.IsConnected)
            {
                BackupForm backupForm = new BackupForm(_dataDataRestore);
                backupForm.Show();
            }
            else
            {
                MessageBox.Show(string.Format(_dataDataRestore.LanguageService.GetString("Common.Message.NotConnect"), "Android", "Android"), _dataDataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            _hyde = false;
        }

        /// <summary>
        /// Only starts the slide-down; the form closes once it passes the bottom, and FormClosing
        /// then saves the no-remind choice.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _toDisappear = true;
        }

        /// <summary>
        /// Stops the animation and unsubscribes before UpdateConfig writes the checkbox choice;
        /// Dispose(true) then disposes the components container that holds timer1.
        /// </summary>
        private void BackupRemindForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            _dataDataRestore.Android.Connect -= Android_Connect;
            UpdateConfig();
            Dispose(true);
        }

        /// <summary>
        /// The config is read only after the window is shown. When nothing is due, the form closes
        /// while still below the working area, where Load placed it, so it never appears.
        /// </summary>
        private void BackupRemindForm_Shown(object sender, EventArgs e)
        {
            GetConfig();
            if (_toShow)
            {
                lblInfo.Text = _newConfig ? _dataDataRestore.LanguageService.GetString("Backup.Remind.NoBackup")
                    : string.Format(_dataDataRestore.LanguageService.GetString("Backup.Remind.OverTime"), _dayBefore);
                _shownTime = DateTime.Now;
                timer1.Start();
                Application.DoEvents();
            }
            else
            {
                Close();
            }
        }

        private void BackupRemindForm_Load(object sender, EventArgs e)
        {
            // Starts 50 px below the working area's bottom, so the first ticks bring it up from
            // out of view; Left puts its right edge at the working area's width.
            Top = Screen.PrimaryScreen.WorkingArea.Bottom + 50;
            Left = Screen.PrimaryScreen.WorkingArea.Width - Width;
            TopMost = true;
        }

    }
}
