using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PriviZo.UILibPlus;
using WindowsMobile;
using MobileSyncGuide.Properties;

namespace MobileSyncGuide
{
    /// <summary>
    /// The sync guide: starts the link to the phone, shows whether it is connected, exports the
    /// checked kinds of data into a folder and imports a folder back.
    /// </summary>
    public class GuideForm : ndGuiForm
    {
        /// <summary>
        /// The controls sit at fixed positions sized for the 500 by 440 client area set in the
        /// constructor. Moving one means checking that it still fits.
        /// </summary>
        private readonly PictureBox picState = new PictureBox { Location = new Point(20, 40), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Label lblState = new Label { Location = new Point(80, 55), AutoSize = true };
        private readonly CheckedListBox lstItems = new CheckedListBox { Name = "lstItems", Location = new Point(20, 100), Size = new Size(300, 200), CheckOnClick = true };
        private readonly Label lblMain = new Label { Location = new Point(20, 350), Size = new Size(460, 18) };
        private readonly ProgressBar pgbMain = new ProgressBar { Location = new Point(20, 370), Size = new Size(460, 14) };
        private readonly Label lblSub = new Label { Location = new Point(20, 390), Size = new Size(460, 18) };
        private readonly ProgressBar pgbSub = new ProgressBar { Location = new Point(20, 410), Size = new Size(460, 14) };
        private readonly ndButton btnExport;
        private readonly ndButton btnImport;

        /// <summary>
        /// The kinds of data, each with the syncer that takes it from and to the phone.
        /// </summary>
        private readonly KeyValuePair<string, Func<string, SyncInterface>>[] items;

        public GuideForm()
        {
            // One Device instance is captured by every syncer factory below. Syncers themselves
            // are built only when a run starts, with the chosen folder.
            Device mobile = Device.Instance;
            // The order of this array is the order of the checklist. Run looks items up by checked
            // index, so the list must be filled from this array alone and in this order.
            items = new[]
            {
                Item("MobileSyncGuide.Item.Contact", "联系人", folder => new ContactSync(mobile, folder)),
                Item("MobileSyncGuide.Item.SMS", "短信", folder => new SMSSyncWM(mobile, folder)),
                Item("MobileSyncGuide.Item.CallHistory", "通话记录", folder => new CallHistorySync(mobile, folder)),
                Item("MobileSyncGuide.Item.Calendar", "日程", folder => new CalenderSyncWM(mobile, folder)),
                Item("MobileSyncGuide.Item.Task", "任务", folder => new NoteSync(mobile, folder)),
                Item("MobileSyncGuide.Item.Reader", "电子书和阅读设置", folder => new PandaReaderSetting(mobile, folder)),
                Item("MobileSyncGuide.Item.Device", "手机信息", folder => new DeviceSync(mobile, folder)),
                Item("MobileSyncGuide.Item.Theme", "主题", folder => new ThemeSyncWM(mobile, folder)),
                Item("MobileSyncGuide.Item.WallPaper", "墙纸", folder => new WallPaperSyncWM(mobile, folder)),
                Item("MobileSyncGuide.Item.Application", "程序", folder => new ApplicationSync(mobile, folder)),
            };
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(500, 440);
            StartPosition = FormStartPosition.CenterScreen;
            Text = Language("MobileSyncGuide.Text", "数据导入导出向导");
            ndGuiBackground = Resources.background_white;
            foreach (var item in items)
            {
                // Every kind of data starts checked.
                lstItems.Items.Add(item.Key, true);
            }
            // Buttons are made here, before the Controls.AddRange call, because ShowState enables
            // and disables these two fields.
            btnExport = Button("btnExport", Language("MobileSyncGuide.Button.Export", "导出"), 340, 100, Resources.export, (s, e) => Run(false));
            btnImport = Button("btnImport", Language("MobileSyncGuide.Button.Import", "导入"), 340, 140, Resources.export, (s, e) => Run(true));
            Controls.AddRange(new Control[]
            {
                picState, lblState, lstItems, lblMain, pgbMain, lblSub, pgbSub, btnExport, btnImport,
                Button("btnSelectAll", Language("MobileSyncGuide.Button.SelectAll", "全选"), 20, 310, Resources.SelectAll, (s, e) => Check(i => true)),
                Button("btnSelectNone", Language("MobileSyncGuide.Button.SelectNone", "全不选"), 120, 310, Resources.SelectNone, (s, e) => Check(i => false)),
                Button("btnSelectInv", Language("MobileSyncGuide.Button.SelectInv", "反选"), 220, 310, Resources.SelectInv, (s, e) => Check(i => !lstItems.GetItemChecked(i))),
                Button("btn_minimize", "", 440, 5, Resources.minimize, null),
                Button("btn_close", "", 470, 5, Resources.close, null),
            });
            // The agent is a singleton that outlives this form. Dispose removes these handlers so
            // that it stops calling into a disposed form.
            SocketAgent.Instance.Connceted += StateChanged;
            SocketAgent.Instance.DisConnceted += StateChanged;
        }

        protected override void Dispose(bool disposing)
        {
            SocketAgent.Instance.Connceted -= StateChanged;
            SocketAgent.Instance.DisConnceted -= StateChanged;
            base.Dispose(disposing);
        }

        private void StateChanged(object sender, EventArgs e)
        {
            ShowState();
        }

        private static KeyValuePair<string, Func<string, SyncInterface>> Item(string key, string text, Func<string, SyncInterface> syncer)
        {
            return new KeyValuePair<string, Func<string, SyncInterface>>(Language(key, text), syncer);
        }

        private static string Language(string key, string text)
        {
            return LanguageManager.GetInstance().GetString(key, text);
        }

        private static ndButton Button(string name, string text, int x, int y, Image image, EventHandler click)
        {
            // Buttons with text are 90 by 30, and icon-only buttons with empty text are 24 by 24.
            // One image is used for all three mouse states.
            ndButton button = new ndButton { Name = name, ndText = text, Location = new Point(x, y), Size = text.Length > 0 ? new Size(90, 30) : new Size(24, 24), ndImageMouseLeave = image, ndImageMouseHover = image, ndImageMouseDown = image };
            if (click != null)
            {
                button.Click += click;
            }
            return button;
        }

        /// <summary>
        /// Starts listening for the agent, and pushes and starts it on the phone.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Listening starts before the agent is checked on the phone, so a connection from the
            // agent has a listener when it arrives.
            SocketAgent.Instance.StartListen();
            // The state is shown once here, because the events report only later changes.
            ShowState();
            if (Device.Instance.IsConnected)
            {
                Device.Instance.Agent.Check();
            }
        }

        /// <summary>
        /// Whether the phone can be used: it is plugged in and its agent is connected.
        /// </summary>
        public bool PhoneConnected
        {
            get { return Device.Instance.IsConnected && Device.Instance.Command.IsConnected; }
        }

        private void ShowState()
        {
            // Connection events may be raised off the UI thread. BeginInvoke queues the update
            // without waiting for it.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowState));
                return;
            }
            bool connected = PhoneConnected;
            picState.Image = connected ? Resources.connected : Resources.disconnected;
            lblState.Text = connected ? Language("MobileSyncGuide.Text.Connected", "手机已连接") : Language("MobileSyncGuide.Text.Disconnected", "请连接手机");
            // Both buttons follow the connection state, so neither is enabled while the phone or
            // its agent is missing.
            btnExport.Enabled = btnImport.Enabled = connected;
        }

        private void Check(Func<int, bool> check)
        {
            for (int i = 0; i < lstItems.Items.Count; i++)
            {
                lstItems.SetItemChecked(i, check(i));
            }
        }

        /// <summary>
        /// The folder the user picks, or null.
        /// </summary>
        protected virtual string PickFolder(bool import)
        {
            // A new folder can be made only when exporting. An import has to read from an existing
            // folder.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { ShowNewFolderButton = !import })
            {
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        /// <summary>
        /// Exports the checked kinds into a folder, or imports them from one, with the main and
        /// sub progress shown.
        /// </summary>
        private void Run(bool import)
        {
            string folder = PickFolder(import);
            // A cancelled dialog, or no kinds checked, ends the run before any syncer is made.
            if (folder == null || lstItems.CheckedIndices.Count == 0)
            {
                return;
            }
            SyncManager manager = new SyncManager(folder);
            foreach (int index in lstItems.CheckedIndices)
            {
                // A fresh syncer is made for each checked kind, and each one gets the chosen
                // folder.
                manager.SyncList.Add(items[index].Value(folder));
            }
            // The handlers are attached before Import or Export starts, so the first progress
            // report is not missed.
            manager.SyncMainProgress += (s, e) => Show(lblMain, pgbMain, e);
            manager.SyncSubProgress += (s, e) => Show(lblSub, pgbSub, e);
            // A null LastErr means the run finished without error. Otherwise the error's message
            // replaces the done text.
            manager.SyncMainCompleted += (s, e) => lblSub.Text = e.LastErr == null ? Language("MobileSyncGuide.Text.Done", "完成") : e.LastErr.Message;
            // Both buttons stay disabled until Import or Export returns.
            btnExport.Enabled = btnImport.Enabled = false;
            if (import)
            {
                manager.Import();
            }
            else
            {
                manager.Export();
            }
            btnExport.Enabled = btnImport.Enabled = true;
        }

        private static void Show(Label label, ProgressBar bar, SyncProgressEventArgs e)
        {
            label.Text = e.Text;
            // Maximum is at least 1, and Value is clamped into 0..Maximum, because ProgressBar
            // throws outside that range. For example, Total 0 gives Maximum 1 and Step 0 gives
            // Value 0. Total 10 with Step 12 gives Value 10.
            bar.Maximum = Math.Max(1, (int)e.Total);
            bar.Value = Math.Max(0, Math.Min(bar.Maximum, (int)e.Step));
        }
    }
}
