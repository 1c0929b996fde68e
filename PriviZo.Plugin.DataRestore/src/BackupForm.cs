/*
 * Lets the user pick items to back up from a connected Android device, then starts the backup
 * through a RestoreManager created for ActionType.Backup. The form subscribes to the device's
 * Connect event when it is built and unsubscribes on close. A connect enables the backup button; a
 * disconnect disables it and shows a message while the form is visible. DoInitControls builds both
 * list views, creates the manager, applies skin resources and language strings, and fills the
 * default list from the manager's first RestoreInfo. That RestoreInfo is shared state: check boxes
 * in both lists write IsCheck on the RestoreItem kept in each row's Tag, custom folders are added
 * to or removed from its RestoreItems, and the memo is copied into it just before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PriviZo.Framework;
using PriviZo.UILibPlus;
using PriviZo.zalraTra;
using PriviZo.ndUtilityPlus;
using PriviZo.Plugin.Properties;

namespace PriviZo.Plugin
{
    internal partial class BackupForm : ndGuiForm
    {
        /// <summary>
        /// Created in DoInitControls, so it is null until then; LoadDefault and btn_Ok_Click both
        /// depend on it.
        /// </summary>
        private RestoreManager restoreManager;
        /// <summary>
        /// The manager's first RestoreInfo, also set as its CurrentRestoreInfo, so the checks,
        /// custom folders and memo edited here are what Execute sees.
        /// </summary>
        private RestoreInfo currentResotre;
        /// <summary>
        /// Source of the device connection, the LanguageService strings and the skin ResourceImpl
        /// used throughout the form.
        /// </summary>
        private AndroidDataRestore dataRestore;
        private string dataExportFolder = string.Empty;

        /// <summary>
        /// The handler is attached before Initalize, so a connect raised during initialisation is
        /// still seen. OnClosed detaches it.
        /// </summary>
        public BackupForm(AndroidDataRestore dataRestore)
        {
            InitializeComponent();
            this.dataRestore = dataRestore;
            this.dataRestore.Android.Connect += ConnectedEvent;
            this.dataRestore.Android.Initalize();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Without this, the device's event would keep a reference to the closed form and go on
            // calling into it on later connection changes.
            dataRestore.Android.Connect -= ConnectedEvent;
            base.OnClosed(e);
        }


        protected override void DoChangeLanguage()
        {
            base.DoChangeLanguage();
            this.Text = dataRestore.LanguageService.GetString("Backup.Text");
            this.btn_exit.Text = dataRestore.LanguageService.GetString("Common.Button.Exit");
            this.lblCommBackup.Text = dataRestore.LanguageService.GetString("Backup.Lable.Normal");
            this.btnSelectAll.ndText = dataRestore.LanguageService.GetString("Common.Button.SelectAll");
            this.btnSelectNo.ndText = dataRestore.LanguageService.GetString("Common.Button.SelectNone");
            this.btnSelectInv.ndText = dataRestore.LanguageService.GetString("Common.Button.ReSelect");
            this.lblMemo.Text = dataRestore.LanguageService.GetString("Common.Label.Rem");
            this.btnAdd.Text = dataRestore.LanguageService.GetString("Common.Button.Add");
            this.btnDel.Text = dataRestore.LanguageService.GetString("Common.Button.Del");
            this.btn_Ok.Text = dataRestore.LanguageService.GetString("Common.Button.Backup");
            this.btn_exit.Text = dataRestore.LanguageService.GetString("Common.Button.Exit");
            this.lblCustomBackup.Text = dataRestore.LanguageService.GetString("Backup.Lable.Self");
            // Columns and groups are looked up by position and key, so DoInitControls must have
            // built them first; lvwCustom has a single column, hence only its Columns[0] is set.
            this.lvwDefault.Columns[0].Text = dataRestore.LanguageService.GetString("Backup.Columns.BackupItem");
            this.lvwDefault.Columns[1].Text = dataRestore.LanguageService.GetString("Common.Columns.Type");
            this.lvwDefault.Groups["System"].Header = dataRestore.LanguageService.GetString("Backup.Group.Sys");
            this.lvwDefault.Groups["Third"].Header = dataRestore.LanguageService.GetString("Backup.Group.D3");
            this.lvwDefault.Groups["Other"].Header = dataRestore.LanguageService.GetString("Common.Button.Other");
            this.lvwCustom.Columns[0].Text = dataRestore.LanguageService.GetString("Backup.Columns.BackupItem");
        }

        private void SetSkin()
        {
            // With no resource provider, the designer images and size stay in place.
            IResource res = this.dataRestore.ResourceImpl;
            if (res != null)
            {
                this.ndGuiBackground = res.GetResource<Image>("background");
                this.btn_minimize.ndImageMouseDown = res.GetResource<Image>("btn_minimize_down");
                this.btn_minimize.ndImageMouseHover = res.GetResource<Image>("btn_minimize_hover");
                this.btn_minimize.ndImageMouseLeave = res.GetResource<Image>("btn_minimize_leave");
                this.btn_close.ndImageMouseDown = res.GetResource<Image>("btn_close_down");
                this.btn_close.ndImageMouseHover = res.GetResource<Image>("btn_close_hover");
                this.btn_close.ndImageMouseLeave = res.GetResource<Image>("btn_close_leave");
                Size formSize = res.GetFormSize("BackupFormForm");
                // An empty size from the provider leaves the current form size unchanged, whereas
                // the work area below is applied without any check.
                if (formSize != Size.Empty)
                {
                    this.Size = formSize;
                }
                this.pnlMain.Bounds = res.GetWorkArea("BackupFormFormWorkArea");
                this.Icon = res.GetIcon("icon_Backup");
                this.ndSplit = res.GetDefaultSplit();

                this.btn_exit.ndImageMouseDown = res.GetResource<Image>("btn_common_down");
                this.btn_exit.ndImageMouseHover = res.GetResource<Image>("btn_common_hover");
                this.btn_exit.ndImageMouseLeave = res.GetResource<Image>("btn_common_leave");

                // The three select buttons get no leave image, unlike Add and Delete, which load
                // btn_Rect_leave.
                this.btnSelectAll.ndImageMouseDown = res.GetResource<Image>("btn_Rect_down");
                this.btnSelectAll.ndImageMouseHover = res.GetResource<Image>("btn_Rect_hover");
                this.btnSelectAll.ndImageMouseLeave = null;

                this.btnSelectNo.ndImageMouseDown = res.GetResource<Image>("btn_Rect_down");
                this.btnSelectNo.ndImageMouseHover = res.GetResource<Image>("btn_Rect_hover");
                this.btnSelectNo.ndImageMouseLeave = null;

                this.btnSelectInv.ndImageMouseDown = res.GetResource<Image>("btn_Rect_down");
                this.btnSelectInv.ndImageMouseHover = res.GetResource<Image>("btn_Rect_hover");
                this.btnSelectInv.ndImageMouseLeave = null;

                this.btnAdd.ndImageMouseDown = res.GetResource<Image>("btn_Rect_down");
                this.btnAdd.ndImageMouseHover = res.GetResource<Image>("btn_Rect_hover");
                this.btnAdd.ndImageMouseLeave = res.GetResource<Image>("btn_Rect_leave");

                this.btnDel.ndImageMouseDown = res.GetResource<Image>("btn_Rect_down");
                this.btnDel.ndImageMouseHover = res.GetResource<Image>("btn_Rect_hover");
                this.btnDel.ndImageMouseLeave = res.GetResource<Image>("btn_Rect_leave");

                this.btn_Ok.ndImageMouseDown = res.GetResource<Image>("btn_common_down");
                this.btn_Ok.ndImageMouseHover = res.GetResource<Image>("btn_common_hover");
                this.btn_Ok.ndImageMouseLeave = res.GetResource<Image>("btn_common_leave");
            }
        }

        protected override void DoInitControls()
        {
            base.DoInitControls();
            #region ---构造默认备份项目---
            this.lvwDefault.Columns.Clear();
            this.lvwDefault.View = View.Details;
            this.lvwDefault.GridLines = true;
            this.lvwDefault.FullRowSelect = true;
            this.lvwDefault.HideSelection = false;
            this.lvwDefault.MultiSelect = true;
            this.lvwDefault.LabelEdit = false;
            this.lvwDefault.CheckBoxes = true;
            // With the designer's 417-pixel list width this gives 237 for the item column plus 150
            // for the type column; lvwCustom below gets 329 - 50 = 279.
            this.lvwDefault.Columns.Add("#备份选项", this.lvwDefault.Width - 180);
            this.lvwDefault.Columns.Add("#类型", 150);
            // The keys System, Third and Other are the ones LoadDefault and DoChangeLanguage look
            // up, so renaming one here breaks those lookups.
            this.lvwDefault.Groups.Add("System", "#系统");
            this.lvwDefault.Groups.Add("Third", "#第三方");
            this.lvwDefault.Groups.Add("Other", "#其他");
            #endregion

            #region ---构造自定义项目---
            this.lvwCustom.Columns.Clear();
            this.lvwCustom.View = View.Details;
            this.lvwCustom.GridLines = true;
            this.lvwCustom.FullRowSelect = true;
            this.lvwCustom.HideSelection = false;
            this.lvwCustom.MultiSelect = true;
            this.lvwCustom.LabelEdit = false;
            this.lvwCustom.CheckBoxes = true;
            this.lvwCustom.Columns.Add("#备份选项", this.lvwCustom.Width - 50);

            #endregion

            // Order matters: the manager must exist before LoadDefault reads its RestoreInfos, and
            // DoChangeLanguage must run after the columns and groups above exist.
            restoreManager = new RestoreManager(this, this.dataRestore, ActionType.Backup);
            SetSkin();
            DoChangeLanguage();
            LoadDefault();
        }
        #region ---Android 事件---

        /// <summary>
        /// Reached on the UI thread through ConnectedEvent.
        /// </summary>
        private void Connect(object sender, EventArgs args)
        {
            this.btn_Ok.Enabled = true;
        }

        private void DisConnect(object sender, EventArgs args)
        {
            this.btn_Ok.Enabled = false;
            // The message is skipped while the form is hidden; the button is disabled either way.
            if (Visible)
            {
                MessageBox.Show(dataRestore.LanguageService.GetString("Main.Message.LinkBreak"), dataRestore.LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ConnectedEvent(object sender, EventArgs args)
        {
            // Decides by reading IsConnected at the time of the event rather than anything in
            // args, so the one Connect event serves both connect and disconnect.
            if (this.dataRestore.Android.IsConnected)
            {
                // Invoke is synchronous, so a raising thread waits here until Connect or
                // DisConnect returns, including while DisConnect's message box is open.
                if (InvokeRequired)
                {
                    this.Invoke(new ConnectDelegate(this.Connect), new object[] { sender, args });
                }
                else
                {
                    this.Connect(sender, args);
                }
            }
            else
            {
                if (InvokeRequired)
                {
                    this.Invoke(new ConnectDelegate(this.DisConnect), new object[] { sender, args });
                }
                else
                {
                    this.DisConnect(sender, args);
                }
            }
        }
        #endregion
        /// <summary>
        /// 构造备份项目
        /// </summary>
        private void LoadDefault()
        {
            // Needs at least one RestoreInfo; this form only ever uses the first.
            this.currentResotre = restoreManager.RestoreInfos[0];
            restoreManager.CurrentRestoreInfo = this.currentResotre;
            foreach (RestoreItem restoreItem in this.currentResotre.RestoreItems)
            {
                // For this channel the Ring item is kept out of the list and forced unchecked, so
                // it cannot be chosen at all.
                if (restoreItem.Name == "Ring" && Common.GetJudgeChannelString() == CustomVersion.VERSION_LENOVO)
                {
                    restoreItem.IsCheck = false;
                    continue;
                }
                // Tag is set before Checked, because setting Checked raises ItemChecked and
                // lvwDefault_ItemChecked reads the RestoreItem from Tag.
                ListViewItem item = new ListViewItem(restoreItem.Text);
                lvwDefault.Items.Add(item);
                item.Tag = restoreItem;
                item.Checked = restoreItem.IsCheck;
                switch (restoreItem.Group)
                {
                    // Custom items that reach this list are added without a group.
                    case RestoreGroup.Custom:
                        {

                            break;
                        }
                    case RestoreGroup.Sys:
                        {
                            item.Group = this.lvwDefault.Groups["System"];
                            break;
                        }
                    case RestoreGroup.Third:
                        {
                            item.Group = this.lvwDefault.Groups["Third"];
                            break;
                        }
                    case RestoreGroup.User:
                        {
                            item.Group = this.lvwDefault.Groups["Other"];
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Changing Checked raises ItemChecked, which is how lvwDefault_ItemChecked keeps
        /// RestoreItem.IsCheck in step; only lvwDefault rows are touched.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvwDefault.Items)
            {
                item.Checked = true;
            }
        }

        private void btnSelectNo_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvwDefault.Items)
            {
                item.Checked = false;
            }
        }

        private void btnSelectInv_Click(object sender, EventArgs e)
        {

            foreach (ListViewItem item in lvwDefault.Items)
            {
                // Each row flips on its own: checked, unchecked, checked becomes unchecked,
                // checked, unchecked.
                item.Checked = !item.Checked;
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Under Mono the pressed button keeps the mouse until its Click returns, so a click
                // on the progress window's Cancel would come back here as a second run.
                this.btn_Ok.Capture = false;
                // Disables the action buttons while Execute runs; the finally block re-enables
                // them even when Execute throws, and the exception still propagates afterwards.
                SetControlVisible(false);
                // The memo is copied only here, so text typed earlier reaches the RestoreInfo only
                // when a backup starts.
                this.currentResotre.Memo = this.txtMemo.Text;
                restoreManager.Execute();
            }
            finally
            {
                SetControlVisible(true);
            }
        }

        /// <summary>
        /// Despite the name it toggles Enabled, not Visible; the select buttons, both lists and
        /// btn_minimize are left as they are.
        /// </summary>
        private void SetControlVisible(bool visible)
        {
            this.btnAdd.Enabled = visible;
            this.btnDel.Enabled = visible;
            this.btn_close.Enabled = visible;
            this.btn_exit.Enabled = visible;
            this.btn_Ok.Enabled = visible;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string fullName = string.Empty;
            bool find = false;
            // On OK, fullName holds the chosen device path; any other result leaves the lists and
            // RestoreItems unchanged.
            DialogResult dialogResult = AndroidBrowser.ShownDialog(this, dataRestore, out fullName);
            if (DialogResult.OK == dialogResult)
            {
                for (int i = 0; i < lvwCustom.Items.Count; i++)
                {
                    // The duplicate test is an exact, case-sensitive match against rows already in
                    // lvwCustom only, so a path matching a default item is still added.
                    if (lvwCustom.Items[i].SubItems[0].Text == fullName)
                    {
                        find = true;
                        break;
                    }
                }
                if (!find)
                {

                    // The new item joins currentResotre.RestoreItems at once, so Execute includes
                    // it; every custom item gets the same Name, Custom.
                    RestoreItem item = new RestoreItem(this.currentResotre);
                    this.currentResotre.RestoreItems.Add(item);
                    item.Group = RestoreGroup.Custom;
                    item.IsCheck = true;
                    item.Name = RestoreGroup.Custom.ToString();
                    item.RestoreKind = RestoreKind.Directory;
                    // An empty path still adds a row and a RestoreItem, but BuildRestoreItem then
                    // gives that item no ItemDetail.
                    BuildRestoreItem(item, fullName);

                    ListViewItem viewItem = new ListViewItem(fullName);
                    // Name also lets the path be used as a key in lvwCustom.Items.
                    viewItem.Name = fullName;
                    viewItem.Checked = true;
                    viewItem.Tag = item;
                    this.lvwCustom.Items.Add(viewItem);
                }
            }
        }

        /// <summary>
        /// 创建备份项
        /// </summary>
        /// <param name="item"></param>
        /// <param name="path"></param>
        private void BuildRestoreItem(RestoreItem item, string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                string fileName;
                // The last '/'-separated segment becomes the detail's file name:
                // /sdcard/DCIM/Camera yields Camera, and a trailing slash yields an empty name.
                // The full path is kept alongside it.
                string[] pathList = path.Split('/');
                int index = pathList.Length - 1;
                fileName = pathList[index];
                ItemDetail detail = new ItemDetail(item, fileName, path);
                item.ItemDetails.Add(detail);
            }

        }
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Deletes checked rows, not selected ones.
            if (this.lvwCustom.CheckedItems.Count > 0)
            {
                // Walks backwards because removing a row also drops it from CheckedItems; with
                // three checked rows, removing index 2 first keeps indexes 1 and 0 valid, while
                // going forward would skip rows.
                for (int i = this.lvwCustom.CheckedItems.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = this.lvwCustom.CheckedItems[i];
                    RestoreItem restoreItem = item.Tag as RestoreItem;
                    // The RestoreItem is removed too, so Execute no longer backs it up.
                    this.currentResotre.RestoreItems.Remove(restoreItem);
                    this.lvwCustom.Items.Remove(item);
                }
            }
        }

        private void btn_exit_Click(object sender, EventArgs e)
        {
            // Closing runs OnClosed, which detaches the connect handler.
            this.Close();
        }

        /// <summary>
        /// Serves both lists, since the designer also wires lvwCustom to it. Every row must carry
        /// its RestoreItem in Tag, or the cast yields null and the next line throws.
        /// </summary>
        private void lvwDefault_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            RestoreItem item = e.Item.Tag as RestoreItem;
            item.IsCheck = e.Item.Checked;
        }

        /// <summary>
        /// Matches the handler signature so Connect and DisConnect can be passed to Invoke.
        /// </summary>
        private delegate void ConnectDelegate(object sender, EventArgs args);
    }
}
