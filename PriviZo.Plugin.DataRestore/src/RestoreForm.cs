/*
 * Shows the backups known to a RestoreManager as a tree, lists the restorable items of the chosen
 * backup with checkboxes, and hands the restore run to manager.Execute. DoInitControls builds the
 * tree root, the list columns and the groups, then creates the manager, applies the skin and
 * language, and fills the tree with LoadDefault. The language step needs the root node, both
 * columns and all four groups to exist, and loading needs the manager. Checking a tree node makes
 * its RestoreInfo the manager's CurrentRestoreInfo and rebuilds the list, and every list check
 * change is copied into that RestoreItem's IsCheck flag, which the status count reads. Adding and
 * deleting backups edits manager.BackupInfo, saves it with SaveBackInfo and updates the tree,
 * while the device's Connect event enables or disables the restore button on the UI thread.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using PriviZo.zalraTra;
using PriviZo.Plugin.Properties;
using PriviZo.UILibPlus;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 资料恢复界面
    /// </summary>
    public class RestoreForm : ndGuiForm
    {
        /// <summary>
        /// Supplies the device (Android), the language strings, the skin resources and the
        /// platform. The form reads all of them but never replaces this object after construction.
        /// </summary>
        private AndroidDataRestore dataRestore;     //AndroidDataRestore实例
        /// <summary>
        /// Created in DoInitControls and used by every later handler, so no handler can run safely
        /// before DoInitControls.
        /// </summary>
        private RestoreManager manager;             //备份和还原核心实现

        /// <summary>
        /// InitializeComponent runs before dataRestore is stored, so the designer code cannot use
        /// dataRestore, and nothing that reads it may be moved into that method.
        /// </summary>
        public RestoreForm(AndroidDataRestore dataRestore)
        {
            InitializeComponent();
            this.dataRestore = dataRestore;

            // The form subscribes to the device's Connect event, which reports both connects and
            // disconnects. It must be removed on close, as OnClosed does.
            this.dataRestore.Android.Connect += ConnectedEvent;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Unsubscribes the handler added in the constructor so the device no longer holds this
            // form or calls into it after it has closed.
            dataRestore.Android.Connect -= ConnectedEvent;
            base.OnClosed(e);
        }

        /// <summary>
        /// The order of steps matters here. The tree root, the columns and the groups come first,
        /// then the manager, then skin, language and loading, because DoChangeLanguage indexes
        /// those controls by key and position and LoadDefault reads manager.RestoreInfos.
        /// </summary>
        protected override void DoInitControls()
        {
            base.DoInitControls();

            #region TreeView
            // The image list holds a single icon, so every backup node uses ImageIndex 0. A second
            // image would need new indexes in LoadDefault and AddRestoreItem.
            ImageList images = new ImageList();
            images.Images.Add(Resources.icon_Restore);
            ndTree.ImageList = images;
            // Clearing first keeps a repeated init from leaving a second "root" node, which would
            // make the key lookups ambiguous.
            ndTree.Nodes.Clear();
            // The root key "root" is looked up by DoChangeLanguage, LoadDefault and
            // AddRestoreItem.
            ndTree.Nodes.Add("root", "#可选择的备份", true);
            #endregion

            #region ListView
            // Columns are cleared before they are added, so DoChangeLanguage's Columns[0] and
            // Columns[1] always refer to the two columns added below.
            lvwDefault.Columns.Clear();
            lvwDefault.View = View.Details;
            lvwDefault.GridLines = true;
            lvwDefault.FullRowSelect = true;
            lvwDefault.HideSelection = false;        // 控件失去焦点后显示当前选中行
            lvwDefault.MultiSelect = true;          // 支持多选
            lvwDefault.LabelEdit = false;            // 不允许编辑
            // With checkboxes on, every Checked change raises ItemChecked, and that handler writes
            // IsCheck on the row's RestoreItem.
            lvwDefault.CheckBoxes = true;
            // The first column takes the list width minus 180 pixels. For example, a 572-pixel
            // list gives a 392-pixel column.
            lvwDefault.Columns.Add("#备份选项", lvwDefault.Width - 180);
            // This second column shows the joined cross-platform and cross-version labels. A row
            // with neither flag has no subitem, so the cell is blank.
            lvwDefault.Columns.Add("#类型", 150);
            // These four keys must match the strings GroupKey returns, or rows would be assigned a
            // null group.
            lvwDefault.Groups.Add("System", "#系统");
            lvwDefault.Groups.Add("Third", "#第三方");
            lvwDefault.Groups.Add("Other", "#其他");
            lvwDefault.Groups.Add("Custom", "#自定义");
            #endregion
            // The manager is created after the controls are set up and before LoadDefault, which
            // reads its RestoreInfos.
            manager = new RestoreManager(this, dataRestore, ActionType.Restore);
            // The skin is applied before the language, so text set by DoChangeLanguage is not
            // overwritten by any skin step.
            this.SetSkin();
            this.DoChangeLanguage();
            this.LoadDefault(); //加载备份信息
        }

        /// <summary>
        /// 设置皮肤
        /// </summary>
        private void SetSkin()
        {
            // When ResourceImpl is null, every designer image, size and bound is kept as it is.
            IResource skin = dataRestore.ResourceImpl;
            if (skin != null)
            {
                this.ndGuiBackground = skin.GetResource<Image>("background");
                btn_minimize.ndImageMouseDown = skin.GetResource<Image>("btn_minimize_down");
                btn_minimize.ndImageMouseHover = skin.GetResource<Image>("btn_minimize_hover");
                btn_minimize.ndImageMouseLeave = skin.GetResource<Image>("btn_minimize_leave");
                btn_close.ndImageMouseDown = skin.GetResource<Image>("btn_close_down");
                btn_close.ndImageMouseHover = skin.GetResource<Image>("btn_close_hover");
                btn_close.ndImageMouseLeave = skin.GetResource<Image>("btn_close_leave");

                Size size = skin.GetDefaultFormSize();
                // An empty skin size keeps the designer size of 800×600.
                if (size != Size.Empty)
                {
                    this.Size = size;
                }

                // The skin's work area replaces the designer bounds of the main panel, which are
                // (12, 55) and 775×500.
                pnlMain.Bounds = skin.GetDefaultWorkArea();
                this.Icon = skin.GetIcon("icon_Backup");  //应用程序图标
                this.ndSplit = skin.GetDefaultSplit();  //部分拉伸

                // The return value of this call is not used.
                skin.GetFormSize("ndPnlProgressPanel");

                // The exit and restore buttons share the same common images, and the add and
                // delete buttons below share the fillet images.
                btn_exit.ndImageMouseDown = skin.GetResource<Image>("btn_common_down");
                btn_exit.ndImageMouseHover = skin.GetResource<Image>("btn_common_hover");
                btn_exit.ndImageMouseLeave = skin.GetResource<Image>("btn_common_leave");

                btn_Ok.ndImageMouseDown = skin.GetResource<Image>("btn_common_down");
                btn_Ok.ndImageMouseHover = skin.GetResource<Image>("btn_common_hover");
                btn_Ok.ndImageMouseLeave = skin.GetResource<Image>("btn_common_leave");

                btnAdd.ndImageMouseDown = skin.GetResource<Image>("btn_fillet_down");
                btnAdd.ndImageMouseHover = skin.GetResource<Image>("btn_fillet_hover");
                btnAdd.ndImageMouseLeave = skin.GetResource<Image>("btn_fillet_leave");

                btnDelete.ndImageMouseDown = skin.GetResource<Image>("btn_fillet_down");
                btnDelete.ndImageMouseHover = skin.GetResource<Image>("btn_fillet_hover");
                btnDelete.ndImageMouseLeave = skin.GetResource<Image>("btn_fillet_leave");

                btnSaveMemo.ndImageMouseDown = skin.GetResource<Image>("btn_fillet_down");
                btnSaveMemo.ndImageMouseHover = skin.GetResource<Image>("btn_fillet_hover");
                btnSaveMemo.ndImageMouseLeave = skin.GetResource<Image>("btn_fillet_leave");

                btnSelectAll.ndImageMouseDown = skin.GetResource<Image>("btn_Rect_down");
                btnSelectAll.ndImageMouseHover = skin.GetResource<Image>("btn_Rect_hover");
                // The select buttons get no leave image, so they draw without a background when
                // the mouse is not over them.
                btnSelectAll.ndImageMouseLeave = null;

                btnSelectNone.ndImageMouseDown = skin.GetResource<Image>("btn_Rect_down");
                btnSelectNone.ndImageMouseHover = skin.GetResource<Image>("btn_Rect_hover");
                btnSelectNone.ndImageMouseLeave = null;

                btnReSelect.ndImageMouseDown = skin.GetResource<Image>("btn_Rect_down");
                btnReSelect.ndImageMouseHover = skin.GetResource<Image>("btn_Rect_hover");
                btnReSelect.ndImageMouseLeave = null;

                // These assignments come after the fillet images above, so they are the ones
                // btnSaveMemo ends up with.
                btnSaveMemo.ndImageMouseDown = skin.GetResource<Image>("btn_Rect_down");
                btnSaveMemo.ndImageMouseHover = skin.GetResource<Image>("btn_Rect_hover");
                btnSaveMemo.ndImageMouseLeave = skin.GetResource<Image>("btn_Rect_leave");

            }
        }

        protected override void DoChangeLanguage()
        {
            base.DoChangeLanguage();

            // Each caption is looked up by key, replacing the "#..." placeholder text set by the
            // designer.
            this.Text = dataRestore.LanguageService.GetString("Restore.Text");
            btnAdd.Text = dataRestore.LanguageService.GetString("Common.Button.Add");
            btnDelete.Text = dataRestore.LanguageService.GetString("Common.Button.Del");
            btnSaveMemo.Text = dataRestore.LanguageService.GetString("Common.Button.Modify");
            btnSelectAll.Text = dataRestore.LanguageService.GetString("Common.Button.SelectAll");
            btnSelectNone.Text = dataRestore.LanguageService.GetString("Common.Button.SelectNone");
            btnReSelect.Text = dataRestore.LanguageService.GetString("Common.Button.ReSelect");
            btn_Ok.Text = dataRestore.LanguageService.GetString("Common.Button.Restore");
            btn_exit.Text = dataRestore.LanguageService.GetString("Common.Button.Exit");
            lblmemo.Text = dataRestore.LanguageService.GetString("Common.Label.Rem");
            // This lookup depends on the "root" node added in DoInitControls. Calling this method
            // before that node exists would dereference null.
            ndTree.Nodes["root"].Text = dataRestore.LanguageService.GetString("Restore.TreeNodes.Choose");
            lvwDefault.Columns[0].Text = dataRestore.LanguageService.GetString("Backup.Columns.BackupItem");
            lvwDefault.Columns[1].Text = dataRestore.LanguageService.GetString("Common.Columns.Type");
            // The group headers are found by the keys added in DoInitControls, so a renamed key
            // must be changed in both places and in GroupKey.
            lvwDefault.Groups["System"].Header = dataRestore.LanguageService.GetString("Backup.Group.Sys");
            lvwDefault.Groups["Third"].Header = dataRestore.LanguageService.GetString("Backup.Group.D3");
            lvwDefault.Groups["Other"].Header = dataRestore.LanguageService.GetString("Common.Button.Other");
            lvwDefault.Groups["Custom"].Header = dataRestore.LanguageService.GetString("Backup.Group.Custom");
        }
        #region UI事件处理

        /// <summary>
        /// Close raises OnClosed, which removes the Connect handler.
        /// </summary>
        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 开始还原
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Controls are disabled for the duration of Execute. The finally block re-enables them
            // whether Execute returns or throws, and it also runs, with no effect, on the no-items
            // branch.
            try
            {
                // This counts the rows checked in the list, not IsCheck flags. Items filtered out
                // of the list never count, even when their flag is set.
                if (lvwDefault.CheckedItems.Count > 0)
                {
                    // Under Mono the pressed button keeps the mouse until its Click returns, so a click
                    // on the progress window's Cancel would come back here as a second run.
                    this.btn_Ok.Capture = false;
                    // Add, Delete, Modify, Close, Exit and Restore are disabled so the backup list
                    // cannot be changed or the form closed while Execute runs.
                    this.SetControlVisible(false);
                    manager.Execute();
                }
                else
                {
                    // The no-items message is shown without calling the manager, and the finally
                    // block then re-enables the buttons, which were never disabled.
                    MessageBox.Show(dataRestore.LanguageService.GetString("Restore.Message.NoItem"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                this.SetControlVisible(true);
            }
        }

        /// <summary>
        /// Despite the name, this changes Enabled, not Visible, and covers only the listed buttons.
        /// The tree, the list and the select buttons stay usable.
        /// </summary>
        private void SetControlVisible(bool visible)
        {
            btnAdd.Enabled = visible;
            btnDelete.Enabled = visible;
            btnSaveMemo.Enabled = visible;
            btn_close.Enabled = visible;
            btn_exit.Enabled = visible;
            btn_Ok.Enabled = visible;
        }
        /// <summary>
        /// 选中恢复点改变事件
        /// </summary>
        private void ndTree_SelectedIndexChanged(object sender, ndTreeView_SelectedIndexChanged_EventArgs e)
        {
            //如果用户点击的是类型的节点
            if (e.Node.Checked)
            {
                // The root and placeholder nodes carry no RestoreInfo, so the cast gives null.
                // CurrentRestoreInfo is still set to null in that case.
                var restoreInfo = e.Node.Tag as RestoreInfo;
                manager.CurrentRestoreInfo = restoreInfo;
                // The list is rebuilt only for a backup with at least one item. Otherwise the
                // previous contents stay on screen.
                if (restoreInfo != null && restoreInfo.RestoreItems.Count > 0)
                {
                    // The old rows are removed only on this branch, after the backup is known to
                    // have items.
                    lvwDefault.Items.Clear();
                    // The status text is blanked here and refilled by RefreshLabelView after the
                    // loop.
                    ndLayoutContainer1.ndStatusRight = String.Empty;

                    // Holds the label for the current row and is reassigned on every pass, so no
                    // value carries over between items.
                    String temp = String.Empty;
                    #region 将保存的信息还原
                    // Each item is filtered, added as a row and then checked. For example, 4 items
                    // with one failed backup give 3 rows.
                    foreach (RestoreItem item in restoreInfo.RestoreItems)
                    {
                        // Items whose backup did not succeed, and system items that no plugin
                        // supports on the current platform, are left out of the list.
                        if (item.ExcuSuccess && RestoreSupport(item))
                        {
                            if (item.Group == RestoreGroup.Custom)
                            {
                                // For a custom folder, the label is the first detail's device
                                // path, or empty when the item has no details.
                                temp = item.ItemDetails.Count > 0 ? item.ItemDetails[0].MobilePath : String.Empty;
                            }
                            else
                            {
                                // Items from every group except Custom use their own Text as the
                                // label.
                                temp = item.Text;
                            }

                            // The Tag keeps the RestoreItem, which the ItemChecked handler reads
                            // for this row.
                            ListViewItem listItem = new ListViewItem(temp);
                            listItem.Tag = item;
                            lvwDefault.Items.Add(listItem);
                            string support = "";
                            // RestoreKind is a flag set, so each flag is tested on its own with a
                            // mask.
                            RestoreKind kind = item.RestoreKind;
                            // The support text joins labels with "、" and trims the trailing
                            // separator. With only CrossPlatform set, "X、" becomes "X". With both
                            // flags set, the result is "X、Y".
                            if ((kind & RestoreKind.CrossPlatform) == RestoreKind.CrossPlatform)
                            {
                                support += dataRestore.LanguageService.GetString("Backup.Label.CrossPlatform") + "、";
                            }

                            if ((kind & RestoreKind.CrossVersion) == RestoreKind.CrossVersion)
                            {
                                support += dataRestore.LanguageService.GetString("Backup.Label.CrossVersion");
                            }

                            if (!String.IsNullOrEmpty(support))
                            {
                                listItem.SubItems.Add(support.TrimEnd('、'));
                            }

                            // GroupKey maps Sys, Third and Custom to their own groups and any
                            // other value to "Other".
                            listItem.Group = lvwDefault.Groups[GroupKey(item.Group)];
                            // Setting Checked raises ItemChecked, which copies the state into the
                            // item's IsCheck. That handler expects every list item's Tag to be a
                            // RestoreItem.
                            listItem.Checked = true;
                        }
                    }

                    #endregion
                    // This runs after the loop, so the count includes the IsCheck flags just set
                    // by checking each row.
                    this.RefreshLabelView(restoreInfo);
                }
            }
        }

        private void btnSaveMemo_Click(object sender, EventArgs e)
        {
            // With no selected node, the memo is not saved and no message is shown.
            if (ndTree.SelectedNode != null)
            {
                RestoreInfo info = ndTree.SelectedNode.Tag as RestoreInfo;
                // The root and the placeholder have no RestoreInfo Tag, so nothing is saved for
                // them.
                if (info == null) return;
                // The memo is set in memory before the write, so later views show the new text
                // even if saving fails.
                info.Memo = txtMemo.Text;
                try
                {
                    // The memo is written back into Restore.Info inside the backup's folder. A
                    // false result and an exception both show the same failure message, but
                    // info.Memo keeps the new text in memory either way.
                    if (Common.Serialize(info.BackupFolder + @"\Restore.Info", info))
                    {
                        // A true result from Serialize is the only path that reports success.
                        MessageBox.Show(dataRestore.LanguageService.GetString("Restore.Message.MakeSuccess"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(dataRestore.LanguageService.GetString("Restore.Message.MakeFail"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch
                {
                    MessageBox.Show(dataRestore.LanguageService.GetString("Restore.Message.MakeFail"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Each assignment raises ItemChecked, so every row's IsCheck becomes true.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvwDefault.Items)
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// Each assignment raises ItemChecked, so every row's IsCheck becomes false.
        /// </summary>
        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvwDefault.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Each row's check is flipped. For example, 3 checked out of 5 rows become 2 checked.
        /// </summary>
        private void btnReSelect_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvwDefault.Items)
            {
                item.Checked = !item.Checked;
            }
        }
        /// <summary>
        /// The work happens in the parameterless AddRestoreItem, which asks for a file and then
        /// calls the path overload.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.AddRestoreItem();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.DelRestoreItem();
        }
        #endregion

        #region 界面控制
        /// <summary>
        /// Only the restore button is re-enabled. The other buttons keep whatever state
        /// SetControlVisible last gave them.
        /// </summary>
        private void Connect(object sender, EventArgs args)
        {
            btn_Ok.Enabled = true; //启用备份按钮
        }

        /// <summary>
        /// Disabling the restore button stops a new run from starting on a device that is gone.
        /// </summary>
        private void DisConnect(object sender, EventArgs args)
        {
            btn_Ok.Enabled = false; //禁用备份按钮
            // The disconnect message is shown only while the form is on screen, so a hidden form
            // does not pop a dialog.
            if (this.Visible)
            {
                MessageBox.Show(dataRestore.LanguageService.GetString("Main.Message.LinkBreak"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Its signature matches Connect and DisConnect, so either one can be wrapped and passed to
        /// Control.Invoke.
        /// </summary>
        delegate void ConnectDelegate(object sender, EventArgs args);
        /// <summary>
        /// The connection event may be raised off the UI thread, so both outcomes are marshalled
        /// with Invoke before any control is touched. IsConnected is read at event time to decide
        /// between Connect and DisConnect.
        /// </summary>
        private void ConnectedEvent(object sender, EventArgs args)
        {
            // The state is read when the event arrives, not passed in the arguments, so one
            // handler covers both transitions.
            if (dataRestore.Android.IsConnected)
            {
                if (this.InvokeRequired)
                {
                    // Control.Invoke runs Connect on the UI thread and blocks the raising thread
                    // until it returns.
                    this.Invoke(new ConnectDelegate(Connect), sender, args);
                }
                else
                {
                    Connect(sender, args);
                }
            }
            else //断开连接
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ConnectDelegate(DisConnect), sender, args);
                }
                else
                {
                    DisConnect(sender, args);
                }
            }
        }

        /// <summary>
        /// 刷新备份信息预览
        /// </summary>
        /// <param name="restoreInfo"></param>
        private void RefreshLabelView(RestoreInfo restoreInfo)
        {
            // For a null backup, the labels, the memo box and the status keep their previous text.
            if (restoreInfo != null)
            {
                // The date is formatted as yyyy-MM-dd HH:mm:ss, for example "2000-01-02 03:04:05".
                string date = restoreInfo.BackupDate.ToString("yyyy-MM-dd HH:mm:ss");
                txtMemo.Text = restoreInfo.Memo;
                // The localized format takes the phone name, the version and the formatted date as
                // its arguments 0, 1 and 2.
                lblInfo.Text = String.Format(dataRestore.LanguageService.GetString("Restore.Message.Android"), restoreInfo.MobileName, restoreInfo.Version, date);
                // For example, a backup of 5 items with IsCheck set on 3 gives a count of 3 in the
                // status line.
                int count = 0;
                foreach (var item in restoreInfo.RestoreItems)
                {
                    if (item.IsCheck)
                    {
                        count += 1;
                    }
                }
                // The status line counts items by their IsCheck flag across the whole backup,
                // including items filtered out of the list.
                ndLayoutContainer1.ndStatusRight = String.Format(dataRestore.LanguageService.GetString("Restore.Message.BackupCount"), count);
            }
        }

        /// <summary>
        /// 加载备份信息
        /// </summary>
        private void LoadDefault()
        {
            // If the root node is missing, the tree is left as it is and the list is not touched.
            ndTreeNode root = ndTree.Nodes["root"];
            if (root != null)
            {
                // Old backup nodes are removed first, so the tree mirrors only the current
                // RestoreInfos.
                root.ChildNodes.Clear();
                int count = manager.RestoreInfos.Count;
                // Walks RestoreInfos from the end, so the last entry is listed first and is the
                // node checked below. Null entries are skipped.
                for (int i = count - 1; i >= 0; i--)
                {
                    RestoreInfo info = manager.RestoreInfos[i];
                    if (info != null)
                    {
                        // AddRestoreItem builds node labels with the same date format, so loaded
                        // and added nodes look alike.
                        string backupDate = info.BackupDate.ToString("yyyy-MM-dd HH:mm:ss");
                        // The node label is the formatted date followed by the phone name in
                        // parentheses.
                        string itemBackName = String.Format("{0}({1})", backupDate, info.MobileName);
                        // The node name is the backup folder path. DelRestoreItem uses this name
                        // as the directory to delete and as the key into BackupInfo, so it must
                        // stay the full folder path.
                        ndTreeNode node = new ndTreeNode(info.BackupFolder, itemBackName, false);
                        // Index 0 is the one icon put into the tree's image list in
                        // DoInitControls.
                        node.ImageIndex = 0;
                        node.Tag = info;
                        root.ChildNodes.Add(node);
                    }
                }
                if (root.ChildNodes.Count > 0)
                {
                    // The first child is the newest entry because of the reverse walk.
                    // ndTree_SelectedIndexChanged acts only on nodes whose Checked is true.
                    root.ChildNodes[0].Checked = true;
                }
                else
                {
                    // With no backups, the list and status are cleared here, since no node
                    // selection will do it.
                    lvwDefault.Items.Clear();
                    ndLayoutContainer1.ndStatusRight = String.Empty;
                    // When no backups exist, a disabled placeholder node is added with no Tag, so
                    // the selection handler finds no RestoreInfo for it.
                    ndTreeNode node = root.ChildNodes.Add("noItem", dataRestore.LanguageService.GetString("Restore.TreeNodes.NoBackup"), false);
                    // A disabled placeholder stays in the tree until LoadDefault runs again.
                    // AddRestoreItem appends new nodes next to it and does not remove it.
                    node.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 添加恢复项
        /// </summary>
        private void AddRestoreItem()
        {
            // Stays empty unless the user confirms the dialog.
            String path = string.Empty;
            OpenFileDialog fDialog = new OpenFileDialog();
            // The dialog opens in the manager's backup root.
            fDialog.InitialDirectory = manager.BackupInfoPath;
            // The localized filter string is a format whose {0} is filled with the file name
            // Restore.Info.
            fDialog.Filter = String.Format(dataRestore.LanguageService.GetString("Restore.Message.RestoreIndex"), "Restore.Info");
            // The dialog starts in the backup root with Restore.Info pre-filled as the file name.
            fDialog.FileName = fDialog.InitialDirectory + "\\Restore.Info";
            fDialog.Multiselect = false;
            fDialog.Title = dataRestore.LanguageService.GetString("Restore.Message.ChooseData");
            fDialog.RestoreDirectory = true;
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the containing folder is kept. On cancel, path stays empty and the overload
                // below returns at once.
                path = Path.GetDirectoryName(fDialog.FileName);
            }
            // The dialog is reset and disposed before the overload runs, so any message box it
            // shows has no dialog behind it.
            fDialog.Reset();
            fDialog.Dispose();

            // This is called even after a cancel. The empty path makes the overload return at
            // once.
            AddRestoreItem(path);
        }

        /// <summary>
        /// 添加恢复项
        /// </summary>
        private void AddRestoreItem(string path)
        {
            // A null or empty path returns without any message.
            if (String.IsNullOrEmpty(path)) return;

            // A folder already in BackupInfo is ignored without any message.
            if (!manager.BackupInfo.Contains(path))
            {
                try
                {
                    // The file must be named Restore.Info in the chosen folder. A missing or
                    // unreadable file throws into the empty catch below.
                    RestoreInfo info = Common.Deserialize<RestoreInfo>(path + "\\Restore.Info");
                    if (info != null)
                    {
                        // BackupFolder is overwritten with the folder the file was actually loaded
                        // from, so later saves and deletes use the current location.
                        info.BackupFolder = path;
                        // The path is added and persisted before the tree node is created. An
                        // exception anywhere in this block is swallowed without feedback.
                        manager.BackupInfo.Add(path);
                        manager.SaveBackInfo();

                        // The root is looked up again by key, as every method here does, instead
                        // of being kept in a field.
                        ndTreeNode root = ndTree.Nodes["root"];
                        string backupDate = info.BackupDate.ToString("yyyy-MM-dd HH:mm:ss");
                        string itemBackName = String.Format("{0}({1})", backupDate, info.MobileName);
                        // The node name is the folder path, the same convention as in LoadDefault,
                        // which DelRestoreItem depends on.
                        ndTreeNode newNode = new ndTreeNode(path, itemBackName, false);
                        newNode.ImageIndex = 0;
                        newNode.Tag = info;
                        root.ChildNodes.Add(newNode);
                        // The newly added node is checked so it becomes the current selection.
                        newNode.Checked = true;
                    }
                    else
                    {
                        // This message covers only a null result from Deserialize. Exceptions
                        // raise no message.
                        MessageBox.Show(dataRestore.LanguageService.GetString("iPod.Message.AddFail"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 删除恢复项
        /// </summary>
        private void DelRestoreItem()
        {
            // Delete works on the selected node, while the list is driven by the checked node, so
            // these can be different nodes.
            ndTreeNode node = ndTree.SelectedNode;
            if (node != null)
            {
                ndTreeNode parentNode = node.ParentNode;
                // The root has no parent, so selecting it and pressing delete does nothing.
                if (parentNode == null) return;
                // For backup nodes this name is the folder path given to the node in LoadDefault
                // or AddRestoreItem.
                String name = ndTree.SelectedNode.Name;
                // The confirmation shows the node's label (date and phone name). Any answer other
                // than Yes leaves everything unchanged.
                if (MessageBox.Show(String.Format(dataRestore.LanguageService.GetString("Photos.Message.IsDeleteBackup"), ndTree.SelectedNode.Text), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // Only folders registered in BackupInfo are removed from disk, and the
                        // removal is recursive. A registered folder that no longer exists is still
                        // dropped from the list.
                        if (manager.BackupInfo.Contains(name))
                        {
                            if (Directory.Exists(name))
                            {
                                // If the delete throws, control jumps to the catch before
                                // BackupInfo or the tree is changed, so the entry stays listed.
                                Directory.Delete(name, true);
                            }

                            // The current backup is cleared before its node goes away so a later
                            // restore cannot run against the deleted folder.
                            manager.CurrentRestoreInfo = null;
                            lvwDefault.Items.Clear();
                            manager.BackupInfo.Remove(name);
                            // The shortened list is saved before the node is removed from the
                            // tree.
                            manager.SaveBackInfo();
                            parentNode.ChildNodes.Remove(node);

                            // 1、删除后默认选择
                            if (parentNode.ChildNodes.Count > 0)
                            {
                                // After a delete, the first remaining backup is selected so the
                                // list is not left blank.
                                parentNode.ChildNodes[0].Select();
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in the block lands here. Steps that finished before the
                        // failing one are not undone.
                        MessageBox.Show(dataRestore.LanguageService.GetString("Common.Message.DeleteFailure"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                }
            }
        }

        /// <summary>
        /// The key of the list group, added in DoInitControls, that shows an item of the group.
        /// </summary>
        private static string GroupKey(RestoreGroup group)
        {
            // The returned strings are the group keys added in DoInitControls and read in
            // DoChangeLanguage.
            switch (group)
            {
                case RestoreGroup.Sys:
                    return "System";
                case RestoreGroup.Third:
                    return "Third";
                case RestoreGroup.Custom:
                    return "Custom";
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// 系统设置还原是否支持
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool RestoreSupport(RestoreItem item)
        {
            // Only system items are checked against the platform. A missing plugin counts as
            // unsupported. All other groups are always allowed.
            if (item.Group == RestoreGroup.Sys)
            {
                // The plugin is looked up by the item's Name, so a system item whose name has no
                // plugin is hidden from the list.
                PluginBase plugin = manager.GetPlugin(item.Name);
                return plugin != null && plugin.SupportPlatform(dataRestore.Android.Platform);
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Same checked-row test as btn_Ok_Click, but it calls Execute without releasing mouse
        /// capture or disabling the buttons.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (lvwDefault.CheckedItems.Count > 0)
            {

                manager.Execute();
            }
            else
            {
                MessageBox.Show(dataRestore.LanguageService.GetString("Restore.Message.NoItem"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// This handler runs for every check change, including the ones made in code by the
        /// selection handler and the select buttons.
        /// </summary>
        private void lvwDefault_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            (e.Item.Tag as RestoreItem).IsCheck = e.Item.Checked;
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ndButton btn_close;
        private ndButton btn_minimize;
        private ndButton btn_Ok;
        private ndButton btn_exit;
        private ndButton btnAdd;
        private ndButton btnDelete;
        private ndPanel pnlMain;
        private ndPanel pnlTop;
        private ndLayoutContainer ndLayoutContainer1;
        private ndTreeView ndTree;
        private ListView lvwDefault;
        private ndPanel pnlInfo;
        private TextBox txtMemo;
        private Label lblmemo;
        private ndButton btnReSelect;
        private ndButton btnSelectNone;
        private ndButton btnSelectAll;
        private ndPanel pnlRestoreInfo;
        private ndButton btnSaveMemo;
        private Label lblInfo;

        /// <summary>
        /// When disposing is true, the component container is released. base.Dispose runs in both
        /// cases and disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and initialization of each control are suspended while properties are set and
        /// resumed at the end, so layout is computed once. The captions and images set here are
        /// replaced by DoChangeLanguage, and by SetSkin when a skin is present.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreForm));
            this.pnlMain = new ndPanel();
            this.ndLayoutContainer1 = new ndLayoutContainer();
            this.ndTree = new ndTreeView();
            this.pnlInfo = new ndPanel();
            this.lblmemo = new Label();
            this.pnlRestoreInfo = new ndPanel();
            this.btnSaveMemo = new ndButton();
            this.lblInfo = new Label();
            this.txtMemo = new TextBox();
            this.lvwDefault = new ListView();
            this.btnReSelect = new ndButton();
            this.btnSelectNone = new ndButton();
            this.btnSelectAll = new ndButton();
            this.pnlTop = new ndPanel();
            this.btnAdd = new ndButton();
            this.btnDelete = new ndButton();
            this.btn_Ok = new ndButton();
            this.btn_exit = new ndButton();
            this.btn_close = new ndButton();
            this.btn_minimize = new ndButton();
            this.pnlMain.SuspendLayout();
            this.ndLayoutContainer1.Panel1.SuspendLayout();
            this.ndLayoutContainer1.Panel2.SuspendLayout();
            this.ndLayoutContainer1.PanelStatus.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlRestoreInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.Transparent;
            this.pnlMain.Controls.Add(this.ndLayoutContainer1);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Location = new Point(12, 55);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.ndBackgroundImage = null;
            this.pnlMain.ndSplit = "0,0,0,0";
            this.pnlMain.Size = new Size(775, 500);
            this.pnlMain.SizeMode = ndPanel.ndSizeMode.Stretch;
            this.pnlMain.TabIndex = 41;
            // 
            // ndLayoutContainer1
            // 
            this.ndLayoutContainer1.BackColor = Color.FromArgb(165, 165, 165);
            this.ndLayoutContainer1.Button1 = false;
            this.ndLayoutContainer1.Button1Enabled = true;
            this.ndLayoutContainer1.Button2 = false;
            this.ndLayoutContainer1.Button2Enabled = true;
            this.ndLayoutContainer1.Button3 = false;
            this.ndLayoutContainer1.Button3Enabled = true;
            this.ndLayoutContainer1.Button4 = false;
            this.ndLayoutContainer1.Button4Enabled = true;
            this.ndLayoutContainer1.Dock = DockStyle.Fill;
            this.ndLayoutContainer1.InfoPanelVisible = false;
            this.ndLayoutContainer1.Location = new Point(0, 37);
            this.ndLayoutContainer1.Name = "ndLayoutContainer1";
            this.ndLayoutContainer1.ndInfoTitle = "Title";
            this.ndLayoutContainer1.ndStatusLeft = "";
            this.ndLayoutContainer1.ndStatusRight = "";
            this.ndLayoutContainer1.ndStatusRightIcon = null;
            this.ndLayoutContainer1.ndStatusRightVisible = true;
            this.ndLayoutContainer1.Padding = new Padding(1);
            // 
            // ndLayoutContainer1.Panel1
            // 
            this.ndLayoutContainer1.Panel1.BackColor = Color.FromArgb(212, 221, 229);
            this.ndLayoutContainer1.Panel1.Controls.Add(this.ndTree);
            this.ndLayoutContainer1.Panel1.Location = new Point(0, 0);
            this.ndLayoutContainer1.Panel1.Margin = new Padding(0);
            this.ndLayoutContainer1.Panel1.Name = "Panel1";
            this.ndLayoutContainer1.Panel1.Size = new Size(200, 438);
            this.ndLayoutContainer1.Panel1.TabIndex = 0;
            this.ndLayoutContainer1.Panel1Width = 200;
            // 
            // ndLayoutContainer1.Panel2
            // 
            this.ndLayoutContainer1.Panel2.BackColor = Color.White;
            this.ndLayoutContainer1.Panel2.Controls.Add(this.pnlInfo);
            this.ndLayoutContainer1.Panel2.Controls.Add(this.lvwDefault);
            this.ndLayoutContainer1.Panel2.Location = new Point(1, 0);
            this.ndLayoutContainer1.Panel2.Margin = new Padding(1, 0, 0, 0);
            this.ndLayoutContainer1.Panel2.Name = "Panel2";
            this.ndLayoutContainer1.Panel2.Size = new Size(572, 438);
            this.ndLayoutContainer1.Panel2.TabIndex = 1;
            // 
            // ndLayoutContainer1.Panel3
            // 
            this.ndLayoutContainer1.Panel3.BackColor = Color.FromArgb(226, 234, 241);
            this.ndLayoutContainer1.Panel3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ndLayoutContainer1.Panel3.Location = new Point(0, 439);
            this.ndLayoutContainer1.Panel3.Margin = new Padding(0, 1, 0, 0);
            this.ndLayoutContainer1.Panel3.Name = "Panel3";
            this.ndLayoutContainer1.Panel3.Size = new Size(200, 1);
            this.ndLayoutContainer1.Panel3.TabIndex = 3;
            // 
            // ndLayoutContainer1.PanelStatus
            // 
            this.ndLayoutContainer1.PanelStatus.BackgroundImage = ((Image)(resources.GetObject("ndLayoutContainer1.PanelStatus.BackgroundImage")));
            this.ndLayoutContainer1.PanelStatus.Controls.Add(this.btnReSelect);
            this.ndLayoutContainer1.PanelStatus.Controls.Add(this.btnSelectNone);
            this.ndLayoutContainer1.PanelStatus.Controls.Add(this.btnSelectAll);
            this.ndLayoutContainer1.PanelStatus.Location = new Point(1, 438);
            this.ndLayoutContainer1.PanelStatus.Margin = new Padding(1, 0, 0, 0);
            this.ndLayoutContainer1.PanelStatus.Name = "PanelStatus";
            this.ndLayoutContainer1.PanelStatus.Size = new Size(572, 23);
            this.ndLayoutContainer1.PanelStatus.TabIndex = 6;
            this.ndLayoutContainer1.Size = new Size(775, 463);
            this.ndLayoutContainer1.TabIndex = 42;
            // 
            // ndTree
            // 
            this.ndTree.AutoScroll = true;
            this.ndTree.BackColor = Color.FromArgb(212, 221, 229);
            this.ndTree.Dock = DockStyle.Fill;
            this.ndTree.ImageList = null;
            this.ndTree.Location = new Point(0, 0);
            this.ndTree.Name = "ndTree";
            this.ndTree.Size = new Size(200, 438);
            this.ndTree.SuspendRefreshUI = false;
            this.ndTree.TabIndex = 0;
            this.ndTree.SelectedIndexChanged += new ndTreeView.SelectedIndexChangedEventHandler(this.ndTree_SelectedIndexChanged);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.lblmemo);
            this.pnlInfo.Controls.Add(this.pnlRestoreInfo);
            this.pnlInfo.Controls.Add(this.txtMemo);
            this.pnlInfo.Dock = DockStyle.Fill;
            this.pnlInfo.Location = new Point(0, 296);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.ndBackgroundImage = null;
            this.pnlInfo.ndSplit = "0,0,0,0";
            this.pnlInfo.Size = new Size(572, 142);
            this.pnlInfo.SizeMode = ndPanel.ndSizeMode.Stretch;
            this.pnlInfo.TabIndex = 1;
            // 
            // lblmemo
            // 
            this.lblmemo.AutoSize = true;
            this.lblmemo.Location = new Point(3, 52);
            this.lblmemo.Name = "lblmemo";
            this.lblmemo.Size = new Size(35, 12);
            this.lblmemo.TabIndex = 0;
            this.lblmemo.Text = "#备注";
            // 
            // pnlRestoreInfo
            // 
            this.pnlRestoreInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlRestoreInfo.Controls.Add(this.btnSaveMemo);
            this.pnlRestoreInfo.Controls.Add(this.lblInfo);
            this.pnlRestoreInfo.Location = new Point(0, 0);
            this.pnlRestoreInfo.Name = "pnlRestoreInfo";
            this.pnlRestoreInfo.ndBackgroundImage = Resources.StatusBar_Background2;
            this.pnlRestoreInfo.ndSplit = "1,5,1,1";
            this.pnlRestoreInfo.Size = new Size(572, 41);
            this.pnlRestoreInfo.SizeMode = ndPanel.ndSizeMode.Stretch;
            this.pnlRestoreInfo.TabIndex = 42;
            // 
            // btnSaveMemo
            // 
            this.btnSaveMemo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSaveMemo.BackColor = Color.Transparent;
            this.btnSaveMemo.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveMemo.Location = new Point(488, 12);
            this.btnSaveMemo.Name = "btnSaveMemo";
            this.btnSaveMemo.ndAutoSize = false;
            this.btnSaveMemo.ndIconHoldPlace = true;
            this.btnSaveMemo.ndIconImage = null;
            this.btnSaveMemo.ndIconImageAlign = ContentAlignment.MiddleCenter;
            this.btnSaveMemo.ndIconMore = false;
            this.btnSaveMemo.ndImageMouseDown = ((Image)(resources.GetObject("btnSaveMemo.ndImageMouseDown")));
            this.btnSaveMemo.ndImageMouseHover = ((Image)(resources.GetObject("btnSaveMemo.ndImageMouseHover")));
            this.btnSaveMemo.ndImageMouseLeave = ((Image)(resources.GetObject("btnSaveMemo.ndImageMouseLeave")));
            this.btnSaveMemo.ndShowToolTipOnButton = false;
            this.btnSaveMemo.ndSplit = "3,3,3,3";
            this.btnSaveMemo.ndText = "#修改备注";
            this.btnSaveMemo.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btnSaveMemo.ndTextColor = SystemColors.WindowText;
            this.btnSaveMemo.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveMemo.ndToolTip = "";
            this.btnSaveMemo.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btnSaveMemo.ndToolTipFont = new Font("宋体", 9F);
            this.btnSaveMemo.Size = new Size(80, 23);
            this.btnSaveMemo.TabIndex = 41;
            this.btnSaveMemo.TabStop = false;
            this.btnSaveMemo.Click += new EventHandler(this.btnSaveMemo_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.BackColor = Color.Transparent;
            this.lblInfo.ForeColor = Color.Black;
            this.lblInfo.Location = new Point(12, 14);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(458, 23);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtMemo.BackColor = SystemColors.Info;
            this.txtMemo.ImeMode = ImeMode.On;
            this.txtMemo.Location = new Point(50, 51);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = ScrollBars.Vertical;
            this.txtMemo.Size = new Size(520, 80);
            this.txtMemo.TabIndex = 3;
            // 
            // lvwDefault
            // 
            this.lvwDefault.Dock = DockStyle.Top;
            this.lvwDefault.Location = new Point(0, 0);
            this.lvwDefault.Name = "lvwDefault";
            this.lvwDefault.Size = new Size(572, 296);
            this.lvwDefault.TabIndex = 0;
            this.lvwDefault.UseCompatibleStateImageBehavior = false;
            this.lvwDefault.ItemChecked += new ItemCheckedEventHandler(this.lvwDefault_ItemChecked);
            // 
            // btnReSelect
            // 
            this.btnReSelect.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnReSelect.BackColor = Color.Transparent;
            this.btnReSelect.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnReSelect.Location = new Point(493, 0);
            this.btnReSelect.Name = "btnReSelect";
            this.btnReSelect.ndAutoSize = false;
            this.btnReSelect.ndIconHoldPlace = true;
            this.btnReSelect.ndIconImage = Resources.SelectInv;
            this.btnReSelect.ndIconImageAlign = ContentAlignment.MiddleLeft;
            this.btnReSelect.ndIconMore = false;
            this.btnReSelect.ndImageMouseDown = ((Image)(resources.GetObject("btnReSelect.ndImageMouseDown")));
            this.btnReSelect.ndImageMouseHover = ((Image)(resources.GetObject("btnReSelect.ndImageMouseHover")));
            this.btnReSelect.ndImageMouseLeave = ((Image)(resources.GetObject("btnReSelect.ndImageMouseLeave")));
            this.btnReSelect.ndShowToolTipOnButton = false;
            this.btnReSelect.ndSplit = "3,3,3,3";
            this.btnReSelect.ndText = "#反选";
            this.btnReSelect.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btnReSelect.ndTextColor = SystemColors.WindowText;
            this.btnReSelect.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnReSelect.ndToolTip = "";
            this.btnReSelect.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btnReSelect.ndToolTipFont = new Font("宋体", 9F);
            this.btnReSelect.Size = new Size(73, 22);
            this.btnReSelect.TabIndex = 40;
            this.btnReSelect.TabStop = false;
            this.btnReSelect.Click += new EventHandler(this.btnReSelect_Click);
            // 
            // btnSelectNone
            // 
            this.btnSelectNone.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSelectNone.BackColor = Color.Transparent;
            this.btnSelectNone.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectNone.Location = new Point(414, 0);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.ndAutoSize = false;
            this.btnSelectNone.ndIconHoldPlace = true;
            this.btnSelectNone.ndIconImage = Resources.SelectNone;
            this.btnSelectNone.ndIconImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelectNone.ndIconMore = false;
            this.btnSelectNone.ndImageMouseDown = ((Image)(resources.GetObject("btnSelectNone.ndImageMouseDown")));
            this.btnSelectNone.ndImageMouseHover = ((Image)(resources.GetObject("btnSelectNone.ndImageMouseHover")));
            this.btnSelectNone.ndImageMouseLeave = ((Image)(resources.GetObject("btnSelectNone.ndImageMouseLeave")));
            this.btnSelectNone.ndShowToolTipOnButton = false;
            this.btnSelectNone.ndSplit = "3,3,3,3";
            this.btnSelectNone.ndText = "#不选";
            this.btnSelectNone.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btnSelectNone.ndTextColor = SystemColors.WindowText;
            this.btnSelectNone.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectNone.ndToolTip = "";
            this.btnSelectNone.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btnSelectNone.ndToolTipFont = new Font("宋体", 9F);
            this.btnSelectNone.Size = new Size(73, 22);
            this.btnSelectNone.TabIndex = 40;
            this.btnSelectNone.TabStop = false;
            this.btnSelectNone.Click += new EventHandler(this.btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSelectAll.BackColor = Color.Transparent;
            this.btnSelectAll.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.Location = new Point(338, 0);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ndAutoSize = false;
            this.btnSelectAll.ndIconHoldPlace = true;
            this.btnSelectAll.ndIconImage = Resources.SelectAll;
            this.btnSelectAll.ndIconImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelectAll.ndIconMore = false;
            this.btnSelectAll.ndImageMouseDown = ((Image)(resources.GetObject("btnSelectAll.ndImageMouseDown")));
            this.btnSelectAll.ndImageMouseHover = ((Image)(resources.GetObject("btnSelectAll.ndImageMouseHover")));
            this.btnSelectAll.ndImageMouseLeave = ((Image)(resources.GetObject("btnSelectAll.ndImageMouseLeave")));
            this.btnSelectAll.ndShowToolTipOnButton = false;
            this.btnSelectAll.ndSplit = "3,3,3,3";
            this.btnSelectAll.ndText = "#全选";
            this.btnSelectAll.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btnSelectAll.ndTextColor = SystemColors.WindowText;
            this.btnSelectAll.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.ndToolTip = "";
            this.btnSelectAll.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btnSelectAll.ndToolTipFont = new Font("宋体", 9F);
            this.btnSelectAll.Size = new Size(73, 22);
            this.btnSelectAll.TabIndex = 40;
            this.btnSelectAll.TabStop = false;
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.ndBackgroundImage = null;
            this.pnlTop.ndSplit = "0,0,0,0";
            this.pnlTop.Size = new Size(775, 37);
            this.pnlTop.SizeMode = ndPanel.ndSizeMode.Stretch;
            this.pnlTop.TabIndex = 41;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.Transparent;
            this.btnAdd.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new Point(3, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ndAutoSize = false;
            this.btnAdd.ndIconHoldPlace = true;
            this.btnAdd.ndIconImage = null;
            this.btnAdd.ndIconImageAlign = ContentAlignment.MiddleCenter;
            this.btnAdd.ndIconMore = false;
            this.btnAdd.ndImageMouseDown = ((Image)(resources.GetObject("btnAdd.ndImageMouseDown")));
            this.btnAdd.ndImageMouseHover = ((Image)(resources.GetObject("btnAdd.ndImageMouseHover")));
            this.btnAdd.ndImageMouseLeave = ((Image)(resources.GetObject("btnAdd.ndImageMouseLeave")));
            this.btnAdd.ndShowToolTipOnButton = false;
            this.btnAdd.ndSplit = "3,3,3,3";
            this.btnAdd.ndText = "#添加";
            this.btnAdd.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btnAdd.ndTextColor = SystemColors.WindowText;
            this.btnAdd.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ndToolTip = "";
            this.btnAdd.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btnAdd.ndToolTipFont = new Font("宋体", 9F);
            this.btnAdd.Size = new Size(69, 23);
            this.btnAdd.TabIndex = 40;
            this.btnAdd.TabStop = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = Color.Transparent;
            this.btnDelete.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.Location = new Point(78, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ndAutoSize = false;
            this.btnDelete.ndIconHoldPlace = true;
            this.btnDelete.ndIconImage = null;
            this.btnDelete.ndIconImageAlign = ContentAlignment.MiddleCenter;
            this.btnDelete.ndIconMore = false;
            this.btnDelete.ndImageMouseDown = ((Image)(resources.GetObject("btnDelete.ndImageMouseDown")));
            this.btnDelete.ndImageMouseHover = ((Image)(resources.GetObject("btnDelete.ndImageMouseHover")));
            this.btnDelete.ndImageMouseLeave = ((Image)(resources.GetObject("btnDelete.ndImageMouseLeave")));
            this.btnDelete.ndShowToolTipOnButton = false;
            this.btnDelete.ndSplit = "3,3,3,3";
            this.btnDelete.ndText = "#删除";
            this.btnDelete.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btnDelete.ndTextColor = SystemColors.WindowText;
            this.btnDelete.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.ndToolTip = "";
            this.btnDelete.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btnDelete.ndToolTipFont = new Font("宋体", 9F);
            this.btnDelete.Size = new Size(69, 23);
            this.btnDelete.TabIndex = 40;
            this.btnDelete.TabStop = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_Ok.BackColor = Color.Transparent;
            this.btn_Ok.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.Location = new Point(643, 565);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.ndAutoSize = false;
            this.btn_Ok.ndIconHoldPlace = true;
            this.btn_Ok.ndIconImage = null;
            this.btn_Ok.ndIconImageAlign = ContentAlignment.MiddleCenter;
            this.btn_Ok.ndIconMore = false;
            this.btn_Ok.ndImageMouseDown = ((Image)(resources.GetObject("btn_Ok.ndImageMouseDown")));
            this.btn_Ok.ndImageMouseHover = ((Image)(resources.GetObject("btn_Ok.ndImageMouseHover")));
            this.btn_Ok.ndImageMouseLeave = ((Image)(resources.GetObject("btn_Ok.ndImageMouseLeave")));
            this.btn_Ok.ndShowToolTipOnButton = false;
            this.btn_Ok.ndSplit = "3,3,3,3";
            this.btn_Ok.ndText = "#还原";
            this.btn_Ok.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btn_Ok.ndTextColor = SystemColors.WindowText;
            this.btn_Ok.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.ndToolTip = "";
            this.btn_Ok.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btn_Ok.ndToolTipFont = new Font("宋体", 9F);
            this.btn_Ok.Size = new Size(69, 23);
            this.btn_Ok.TabIndex = 40;
            this.btn_Ok.TabStop = false;
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_exit.BackColor = Color.Transparent;
            this.btn_exit.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.Location = new Point(718, 565);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.ndAutoSize = false;
            this.btn_exit.ndIconHoldPlace = true;
            this.btn_exit.ndIconImage = null;
            this.btn_exit.ndIconImageAlign = ContentAlignment.MiddleCenter;
            this.btn_exit.ndIconMore = false;
            this.btn_exit.ndImageMouseDown = ((Image)(resources.GetObject("btn_exit.ndImageMouseDown")));
            this.btn_exit.ndImageMouseHover = ((Image)(resources.GetObject("btn_exit.ndImageMouseHover")));
            this.btn_exit.ndImageMouseLeave = ((Image)(resources.GetObject("btn_exit.ndImageMouseLeave")));
            this.btn_exit.ndShowToolTipOnButton = false;
            this.btn_exit.ndSplit = "3,3,3,3";
            this.btn_exit.ndText = "#关闭";
            this.btn_exit.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btn_exit.ndTextColor = SystemColors.WindowText;
            this.btn_exit.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.ndToolTip = "";
            this.btn_exit.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btn_exit.ndToolTipFont = new Font("宋体", 9F);
            this.btn_exit.Size = new Size(69, 23);
            this.btn_exit.TabIndex = 39;
            this.btn_exit.TabStop = false;
            this.btn_exit.Click += new EventHandler(this.btn_exit_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = Color.Transparent;
            this.btn_close.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Location = new Point(743, 3);
            this.btn_close.Name = "btn_close";
            this.btn_close.ndAutoSize = false;
            this.btn_close.ndIconHoldPlace = true;
            this.btn_close.ndIconImage = null;
            this.btn_close.ndIconImageAlign = ContentAlignment.MiddleCenter;
            this.btn_close.ndIconMore = false;
            this.btn_close.ndImageMouseDown = ((Image)(resources.GetObject("btn_close.ndImageMouseDown")));
            this.btn_close.ndImageMouseHover = ((Image)(resources.GetObject("btn_close.ndImageMouseHover")));
            this.btn_close.ndImageMouseLeave = ((Image)(resources.GetObject("btn_close.ndImageMouseLeave")));
            this.btn_close.ndShowToolTipOnButton = false;
            this.btn_close.ndSplit = "3,3,3,3";
            this.btn_close.ndText = "";
            this.btn_close.ndTextAlign = ContentAlignment.MiddleCenter;
            this.btn_close.ndTextColor = Color.White;
            this.btn_close.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.ndToolTip = "";
            this.btn_close.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btn_close.ndToolTipFont = new Font("宋体", 9F);
            this.btn_close.Size = new Size(45, 18);
            this.btn_close.TabIndex = 38;
            this.btn_close.TabStop = false;
            // 
            // btn_minimize
            // 
            this.btn_minimize.BackColor = Color.Transparent;
            this.btn_minimize.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.Location = new Point(717, 3);
            this.btn_minimize.Name = "btn_minimize";
            this.btn_minimize.ndAutoSize = false;
            this.btn_minimize.ndIconHoldPlace = true;
            this.btn_minimize.ndIconImage = null;
            this.btn_minimize.ndIconImageAlign = ContentAlignment.BottomCenter;
            this.btn_minimize.ndIconMore = false;
            this.btn_minimize.ndImageMouseDown = ((Image)(resources.GetObject("btn_minimize.ndImageMouseDown")));
            this.btn_minimize.ndImageMouseHover = ((Image)(resources.GetObject("btn_minimize.ndImageMouseHover")));
            this.btn_minimize.ndImageMouseLeave = ((Image)(resources.GetObject("btn_minimize.ndImageMouseLeave")));
            this.btn_minimize.ndShowToolTipOnButton = false;
            this.btn_minimize.ndSplit = "3,3,3,3";
            this.btn_minimize.ndText = "";
            this.btn_minimize.ndTextAlign = ContentAlignment.BottomCenter;
            this.btn_minimize.ndTextColor = Color.White;
            this.btn_minimize.ndTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.ndToolTip = "";
            this.btn_minimize.ndToolTipColor = Color.FromArgb(122, 117, 117);
            this.btn_minimize.ndToolTipFont = new Font("宋体", 9F);
            this.btn_minimize.Size = new Size(26, 18);
            this.btn_minimize.TabIndex = 37;
            this.btn_minimize.TabStop = false;
            // 
            // RestoreForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_minimize);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "RestoreForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RestoreForm";
            this.pnlMain.ResumeLayout(false);
            this.ndLayoutContainer1.Panel1.ResumeLayout(false);
            this.ndLayoutContainer1.Panel2.ResumeLayout(false);
            this.ndLayoutContainer1.PanelStatus.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlRestoreInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
