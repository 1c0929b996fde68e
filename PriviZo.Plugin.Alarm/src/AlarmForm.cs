/*
 * Lets the user edit a phone's alarms: AlarmProvider loads and saves them, a column of
 * ndClockBoard controls in flPanel shows one per alarm, and the right-hand panel edits the
 * selected one. Selecting a board through SelectedClockBoard first saves any pending edit of the
 * previous board, then fills the editors while _isChangingAlarm is set. Editor handlers write each
 * change straight into the selected board's AlarmInfo and redraw the board. They mark it IsEdit
 * only when the user made the change. Pending edits are sent on the next selection change or when
 * the form closes, and adding or deleting asks the provider before the list changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using PriviZo.UILibPlus;
using PriviZo.Framework;
using PriviZo.Devices;

namespace PriviZo.Plugin
{
    public partial class AlarmForm : ndGuiForm
    {
        /// <summary>
        /// Host plugin; the constructor takes the device link, language service and skin resources
        /// from it.
        /// </summary>
        private PluginBase _plugin;
        private AndroidInterface _adb;
        private ILanguageService _languageService;
        /// <summary>
        /// Loads and stores the alarms, ring list and default ring URI; created in the constructor
        /// and used by every save, add and delete.
        /// </summary>
        private AlarmProvider _provider;
        private IResource _resource;

        /// <summary>
        /// Backing field of SelectedClockBoard; btnDelete_Click writes it directly to drop the
        /// selection without the setter's save.
        /// </summary>
        private ndClockBoard selectedCB;
        /// <summary>
        /// True while the code, not the user, sets editor values, so the change handlers copy
        /// values without setting IsEdit.
        /// </summary>
        private bool _isChangingAlarm = false;
        /// <summary>
        /// Result of LoadData, kept so that OnShown can report a failed load and close the form.
        /// </summary>
        private bool _isLoadSuccess = false;

        /// <summary>
        /// InitializeComponent must run first because every later step uses the designer's
        /// controls; text and skin are applied before the data loads.
        /// </summary>
        public AlarmForm(PluginBase plugin)
        {
            InitializeComponent();

            this._plugin = plugin;
            this._adb = plugin.Android;
            this._languageService = plugin.LanguageService;
            this._resource = plugin.ResourceImpl;

            // Closes this form when the host application starts to exit.
            plugin.Application.BeginExit += new EventHandler<AppExitEventArgs>(_application_BeforeExit);
            _adb.Connect += new EventHandler(android_Connect); 

            // The provider is created before LoadData and before InitControls, which read its
            // data.
            _provider = new AlarmProvider(plugin);

            this.DoChangeLanguage();
            this.SetSkin();

            // On failure the controls stay empty; the error box and the close happen in OnShown.
            if (_provider.LoadData())
            {
                _isLoadSuccess = true;
                InitControls();
                // For phones the provider flags as IsLePhone, the ring and vibrate rows are
                // hidden. The name row moves down 30 px and the enable row 20 px to fill the gap.
                if (_provider.IsLePhone)//乐丰手机特殊处理
                {
                    lblRingtone.Visible = false;
                    lblShake.Visible = false;
                    this.dropRing.Visible = false;
                    this.cbShake.Visible = false;
                    this.lblName.Location = new Point(this.lblName.Location.X, this.lblName.Location.Y + 30);
                    this.txtName.Location = new Point(this.txtName.Location.X, this.txtName.Location.Y + 30);
                    this.lblSnooze.Location = new Point(this.lblSnooze.Location.X, this.lblSnooze.Location.Y + 20);
                    this.cbSnooze.Location = new Point(this.cbSnooze.Location.X, this.cbSnooze.Location.Y + 20);
                }
            }
            else
            {
                _isLoadSuccess = false;
            }
        }

        /// <summary>
        /// Runs once the form is on screen, so the load-failure message appears over a visible
        /// window before it closes.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if(!_isLoadSuccess)
            {
                MessageBox.Show(_languageService.GetString("Clock.Message.LoadFail"),
                    _languageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        private void _application_BeforeExit(object sender, AppExitEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wired to the device's Connect event, but closes the form only when the link reports it
        /// is no longer connected.
        /// </summary>
        void android_Connect(object sender, EventArgs e)
        {
            if (!_adb.IsConnected)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The ring list must be bound before InitLeftPanel, because selecting the first board sets
        /// dropRing.SelectedValue from the alarm's ring URI.
        /// </summary>
        private void InitControls()
        {
            //设置铃声列表
            if (_provider.RingsTable != null)
            {
                // Shows each ring's "title" column and uses its "uri" column as SelectedValue,
                // which is the string compared with and stored in AlarmInfo.Alert.
                this.dropRing.DisplayMember = "title";
                this.dropRing.ValueMember = "uri";
                this.dropRing.DataSource = _provider.RingsTable;
            }

            this.InitLeftPanel();
        }

        /// <summary>
        /// Applies skin resources when a resource source exists; otherwise the designer's images
        /// and sizes stay.
        /// </summary>
        private void SetSkin()
        {
            if (_resource != null)
            {
                // An empty size from the skin keeps the current form size; the work area and split
                // are applied without such a check.
                Size formSize = _resource.GetDefaultFormSize();
                if (formSize != Size.Empty)
                {
                    this.Size = formSize;
                }
                this.pnlMain.Bounds = _resource.GetDefaultWorkArea();

                Icon icon = _resource.GetIcon("icon_clock");
                if (icon != null)
                {
                    this.Icon = icon;
                }

                this.ndGuiBackground = _resource.GetResource<Image>("background");
                this.ndSplit = _resource.GetDefaultSplit();

                this.btn_close.ndImageMouseDown = _resource.GetResource<Image>("btn_close_down");
                this.btn_close.ndImageMouseHover = _resource.GetResource<Image>("btn_close_hover");
                this.btn_close.ndImageMouseLeave = _resource.GetResource<Image>("btn_close_leave");

                this.btn_minimize.ndImageMouseDown = _resource.GetResource<Image>("btn_minimize_down");
                this.btn_minimize.ndImageMouseHover = _resource.GetResource<Image>("btn_minimize_hover");
                this.btn_minimize.ndImageMouseLeave = _resource.GetResource<Image>("btn_minimize_leave");

                this.btn_exit.ndImageMouseDown = _resource.GetResource<Image>("btn_common_down");
                this.btn_exit.ndImageMouseHover = _resource.GetResource<Image>("btn_common_hover");
                this.btn_exit.ndImageMouseLeave = _resource.GetResource<Image>("btn_common_leave");

                this.btnAdd.ndImageMouseDown = _resource.GetResource<Image>("btn_Rect_down");
                this.btnAdd.ndImageMouseHover = _resource.GetResource<Image>("btn_Rect_hover");
                this.btnAdd.ndImageMouseLeave = _resource.GetResource<Image>("btn_Rect_leave");

                this.btnDelete.ndImageMouseDown = _resource.GetResource<Image>("btn_Rect_down");
                this.btnDelete.ndImageMouseHover = _resource.GetResource<Image>("btn_Rect_hover");
                this.btnDelete.ndImageMouseLeave = _resource.GetResource<Image>("btn_Rect_leave");
            }

        }

        /// <summary>
        /// Builds one board per loaded alarm, in the provider's order, and wires its click and
        /// enable-toggle events to this form.
        /// </summary>
        private void InitLeftPanel()
        {
            //InitFlPanel
            ndClockBoard clockBoard;
            foreach (AlarmInfo a in _provider.Alarms)
            {
                clockBoard = new ndClockBoard(a);
                clockBoard.BoardClick += new ndClockBoard.BoardClickEventHandler(clockBoard_BoardClick);
                clockBoard.BoardEndbleChannged += new ndClockBoard.BoardEnableCheckedChanged(clockBoard_BoardEndbleChannged);
                // AddControl gives the board a TabIndex equal to its position, which
                // btnDelete_Click later uses as the index.
                AddControl(this.flPanel, clockBoard);
                flPanelPadding();
            }

            // The first board becomes selected, which fills the editors; with no alarms, the
            // editors and Delete stay disabled.
            if (this.flPanel.Controls.Count > 0)
            {
                this.SelectedClockBoard = this.flPanel.Controls[0] as ndClockBoard;
            }
            else
            {
                this.ndPnlRight.Enabled = false;
                this.btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// With more than five boards the 10 px left padding is removed; with five or fewer it is
        /// restored.
        /// </summary>
        private void flPanelPadding()
        {
            if (flPanel.Controls.Count > 5)
            {
                this.flPanel.Padding = new Padding(0, 0, 0, 0);
            }
            else
            {
                this.flPanel.Padding = new Padding(10, 0, 0, 0);
            }
        }

        /// <summary>
        /// 自动排列控件的tabindex
        /// </summary>
        /// <param name="parent">父控件</param>
        /// <param name="child">子控件</param>
        private void AddControl(Control parent, Control child)
        {
            // Count before the add equals the new child's index. Example: with 3 boards present,
            // the new one gets TabIndex 3 and lands at index 3.
            child.TabIndex = parent.Controls.Count;
            parent.Controls.Add(child);
        }

        /// <summary>
        /// 自动排列控件的tabindex
        /// </summary>
        /// <param name="parent">父控件</param>
        /// <param name="child">子控件</param>
        private void RemoveControl(Control parent, Control child)
        {
            // After the removal the remaining children are renumbered, so TabIndex keeps matching
            // the position. Example: removing index 1 of 0..3 turns 0,2,3 into 0,1,2.
            parent.Controls.Remove(child);
            for (int i = 0; i < parent.Controls.Count; i++)
            {
                parent.Controls[i].TabIndex = i;
            }
        }

        /// <summary>
        /// Converts a time to milliseconds since 1970-01-01 08:00, the base this pair of methods
        /// shares. Example: 1970-01-02 08:00 gives 86,400,000.
        /// </summary>
        private long WindowsToLinux(DateTime winTime)
        {
            DateTime linuxMinDateTime = DateTime.Parse("1970-01-01 08:00");
            // TotalMilliseconds is a double; Convert.ToInt64 rounds it to a whole number of
            // milliseconds.
            long msecs = Convert.ToInt64((winTime.Subtract(linuxMinDateTime)).TotalMilliseconds);
            return msecs;
        }

        /// <summary>
        /// Inverse of WindowsToLinux with the same 08:00 base. Example: 86,400,000 gives 1970-01-02
        /// 08:00.
        /// </summary>
        private DateTime LinuxToWindows(long linuxTime)
        {
            DateTime linuxMinDateTime = DateTime.Parse("1970-01-01 08:00");
            DateTime winTime = linuxMinDateTime.AddMilliseconds(linuxTime);
            return winTime;
        }

        /// <summary>
        /// Sends a board's alarm to the provider only when it carries unsaved edits; a null board
        /// is ignored.
        /// </summary>
        private void UpdateAlarm(ndClockBoard clockBord)
        {
            if (clockBord == null)
            {
                return;
            }
            AlarmInfo ai = clockBord.AlarmInfo;
            if (ai.IsEdit)
            {
                // IsEdit is cleared only when the save succeeds, so a failed save is tried again
                // at the next selection change or at close.
                if(_provider.UpdateAlarm(ai))
                {
                    ai.IsEdit = false;
                }
            }
        }

        #region Language
        /// <summary>
        /// The base implementation runs first, then each label, day button, button and the form
        /// title get their text from the language service.
        /// </summary>
        protected override void DoChangeLanguage()
        {
            base.DoChangeLanguage();
            this.lblMinute.Text = _languageService.GetString("Clock.Lable.Minute");
            this.lblHour.Text = _languageService.GetString("Clock.Lable.Hour");
            this.lblTime.Text = _languageService.GetString("Clock.Lable.Time");
            this.lblRingtone.Text = _languageService.GetString("Clock.Lable.Ring");
            this.cbTuesday.Text = _languageService.GetString("Clock.Tuesday");
            this.cbWednesday.Text = _languageService.GetString("Clock.Wednesday");
            this.cbThursday.Text = _languageService.GetString("Clock.Thursday");
            this.cbFriday.Text = _languageService.GetString("Clock.Friday");
            this.cbSatursday.Text = _languageService.GetString("Clock.Satursday");
            this.cbSunday.Text = _languageService.GetString("Clock.Sunday");
            this.cbMonday.Text = _languageService.GetString("Clock.Monday");
            this.ndLabel1.Text = _languageService.GetString("Common.Message.Way");
            this.lblSnooze.Text = _languageService.GetString("Clock.Lable.OpenClock");
            this.lblShake.Text = _languageService.GetString("Clock.Lable.Shake");
            this.lblName.Text = _languageService.GetString("Clock.Label.Name");
            this.btnAdd.Text = _languageService.GetString("Common.Button.AddConnect");
            this.btnDelete.Text = _languageService.GetString("Common.Button.Del");
            this.btn_exit.Text = _languageService.GetString("Common.Button.Exit");
            this.Text = _languageService.GetString("Clock.Text");
            this.lblRestartInfo.Text = _languageService.GetString("Clock.Message.RestartInfo");
        }
        #endregion

        #region View
        /// <summary>
        /// The setter saves the old board before the field changes, because afterwards UpdateAlarm
        /// can no longer reach it.
        /// </summary>
        private ndClockBoard SelectedClockBoard
        {
            set
            {
                if (selectedCB != null)
                {
                    UpdateAlarm(selectedCB);
                    this.selectedCB.IsOnFocus = false;//将老的置空焦点状态
                }

                // Set around SetRightPanel because filling the editors fires their change
                // handlers. Those copy values into the new AlarmInfo but must not mark it edited.
                _isChangingAlarm = true;

                selectedCB = value;//设置当前所选控件
                if (value != null)
                {
                    selectedCB.IsOnFocus = true;
                }
                // Needs selectedCB already holding the new board, since the handlers it triggers
                // write into SelectedClockBoard.
                SetRightPanel();

                _isChangingAlarm = false;
            }
            get
            {
                return selectedCB;
            }
        }

        /// <summary>
        /// 显示右侧的编辑板
        /// </summary>
        private void SetRightPanel()
        {
            // Called from the setter only, so _isChangingAlarm is always true here.
            if (SelectedClockBoard != null)
            {
                btnDelete.Enabled = true;
                ndPnlRight.Enabled = true;
                AlarmInfo ai = SelectedClockBoard.AlarmInfo;
                // An empty message shows "Alarm". TextChanged then writes that text back into the
                // alarm without marking it edited.
                txtName.Text = string.IsNullOrEmpty(ai.Message) ? "Alarm" : ai.Message;
                cbSnooze.Checked = ai.Enabled;
                numudHour.Value = ai.Hour;
                numudMinitue.Value = ai.Minutes;
                cbShake.Checked = ai.Vibrate;

                // A ring that is missing or not in the provider's URI list shows the default ring
                // instead. If the index changes, SelectedIndexChanged stores that default in the
                // alarm.
                if (!string.IsNullOrEmpty(ai.Alert))
                {
                    if (_provider.RingUris.Contains(ai.Alert))
                    {
                        dropRing.SelectedValue = ai.Alert;
                    }
                    else
                    {
                        dropRing.SelectedValue = _provider.DefalutUri;
                    }
                }
                else
                {
                    dropRing.SelectedValue = _provider.DefalutUri;
                }
                cbMonday.Checked = ai.Monday;
                cbTuesday.Checked = ai.Tuesday;
                cbWednesday.Checked = ai.Wednesday;
                cbThursday.Checked = ai.Thursday;
                cbFriday.Checked = ai.Friday;
                cbSatursday.Checked = ai.Saturday;
                cbSunday.Checked = ai.Sunday;
            }
            else
            {
                btnDelete.Enabled = false;
                cbMonday.Checked = false;
                cbThursday.Checked = false;
                cbWednesday.Checked = false;
                cbTuesday.Checked = false;
                cbFriday.Checked = false;
                cbSatursday.Checked = false;
                cbSunday.Checked = false;

                // Clears the time editors when no board is selected.
                numudHour.Value = 0;
                numudMinitue.Value = 0;

                if (dropRing.Items.Count > 0)
                {
                    dropRing.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Puts every editor back to its empty default and disables the panel and Delete;
        /// btnDelete_Click calls it with _isChangingAlarm set after the last alarm is removed.
        /// </summary>
        private void ResetUI()
        {
            ndPnlRight.Enabled = false;
            btnDelete.Enabled = false;
            cbMonday.Checked = false;
            cbTuesday.Checked = false;
            cbWednesday.Checked = false;
            cbThursday.Checked = false;
            cbFriday.Checked = false;
            cbSatursday.Checked = false;
            cbSunday.Checked = false;
            txtName.Text = string.Empty;
            dropRing.SelectedValue = _provider.DefalutUri;
            numudHour.Value = 0;
            numudMinitue.Value = 0;
            cbShake.Checked = false;
            cbSnooze.Checked = false;
        }
        #endregion

        #region Event
        //关闭控件开关状态
        private void clockBoard_BoardEndbleChannged(object sender, bool idchecked)
        {
            // Runs when a board's own enable toggle changes; idchecked is the new state.
            ndClockBoard nCb = sender as ndClockBoard;

            //判断点击的CB是不是已选择的
            if (SelectedClockBoard != nCb)
            {
                // Selecting first saves the previously selected board and makes the cbSnooze
                // handler below write into this board.
                SelectedClockBoard = nCb;
            }

            //为了日志
            AlarmInfo ai = nCb.AlarmInfo;
            if (ai != null)
            {
                ai.IsEdit = true; 
            }

            this.numudHour.Refresh();
            // If this changes cbSnooze, its handler stores Enabled in this board's alarm and, with
            // _isChangingAlarm false, marks it edited.
            this.cbSnooze.Checked = idchecked;
        }

        //左线程开关状态
        private void clockBoard_BoardClick(object sender, EventArgs e)
        {
            SelectedClockBoard = (ndClockBoard)sender;
        }

        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //左线程新增
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Keeps the editor panel disabled when nothing is selected, in case the provider
            // rejects the new alarm below.
            ndPnlRight.Enabled = SelectedClockBoard != null;
            flPanel.Focus();

            // New alarms start at 08:00, enabled, with vibrate on, the default ring and no repeat
            // days (DaysOfWeek 0).
            AlarmInfo ai = new AlarmInfo();
            ai.DaysOfWeek = 0;
            ai.Hour = 8;
            ai.Minutes = 0;
            ai.Enabled = true;
            ai.Vibrate = true;
            ai.Alert = _provider.DefalutUri;

            if (_provider.IsLePhone)//乐丰手机无此选项
            {
                ai.Vibrate = false;
            }

            ndClockBoard clockBoard = new ndClockBoard(ai);
            clockBoard.BoardClick += new ndClockBoard.BoardClickEventHandler(clockBoard_BoardClick);
            //为了响应状态的变换
            clockBoard.BoardEndbleChannged += new ndClockBoard.BoardEnableCheckedChanged(clockBoard_BoardEndbleChannged);

            // The board joins the list only after the provider accepts the alarm; on failure it is
            // dropped and the list is unchanged.
            if (_provider.AddAlarm(ai))
            {
                AddControl(this.flPanel, clockBoard);
                flPanelPadding();
                flPanel.Refresh();
                flPanel.ScrollControlIntoView(clockBoard);
                // Selecting the new board saves pending edits of the previous one and loads the
                // new values into the editors.
                SelectedClockBoard = clockBoard;
            }
        }

        //左线程删除
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (flPanel.Controls.Count > 0)
            {
                if (MessageBox.Show(_languageService.GetString("Common.Message.DeleteConfirm"), 
                    _languageService.GetString("Common.Message.Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The board is hidden before the provider call and is removed from the list
                    // only if the deletion succeeds.
                    SelectedClockBoard.Visible = false;
                    if (_provider.DeleteAlarm(SelectedClockBoard.AlarmInfo))
                    {
                        // Equals the board's index because AddControl and RemoveControl keep
                        // TabIndex in step with the position.
                        int r_index = SelectedClockBoard.TabIndex;
                        RemoveControl(flPanel, SelectedClockBoard);
                        if (flPanel.Controls.Count > 0)
                        {
                            // The deleted alarm is unselected first, so nothing is saved to it.
                            selectedCB = null;
                            // Example: deleting index 0 of three boards selects the new index 0
                            // (formerly index 1); deleting index 2 selects index 1, the board
                            // above it.
                            if (r_index == 0)
                            {
                                //若删除最上项，则设其下一项为选中
                                this.flPanel.ScrollControlIntoView(flPanel.Controls[0]);
                                SelectedClockBoard = flPanel.Controls[0] as ndClockBoard;
                            }
                            else
                            {
                                //若不是，则设其上一项为选中
                                this.flPanel.ScrollControlIntoView(flPanel.Controls[r_index - 1]);
                                SelectedClockBoard = flPanel.Controls[r_index - 1] as ndClockBoard;
                            }
                        }
                        else
                        {
                            //最后一个闹钟被删除后，UI变灰
                            // The editors are cleared without marking the deleted alarm as edited,
                            // and then nothing is selected, so nothing is saved to it.
                            _isChangingAlarm = true;
                            ResetUI();
                            _isChangingAlarm = false;
                            selectedCB = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 关闭前，处理当前编辑的闹钟
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Sends any pending edit of the selected alarm before the form goes away, then
            // detaches from the device's Connect event.
            this.UpdateAlarm(this.selectedCB);
            _adb.Connect -= android_Connect;
        }

        #region 右线程选择day
        /// <summary>
        /// Each day handler copies its button's state into the matching day flag of the selected
        /// alarm and redraws the board. It marks the alarm edited only for user changes and relies
        /// on a selected board, since the panel is disabled when none is.
        /// </summary>
        private void cbMonday_Click(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Monday = this.cbMonday.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        private void cbTuesday_Click(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Tuesday = this.cbTuesday.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        private void cbWednesday_Click(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Wednesday = this.cbWednesday.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        private void cbThursday_Click(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Thursday = this.cbThursday.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        private void cbFriday_Click(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Friday = this.cbFriday.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        private void cbSatursday_Click(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Saturday = this.cbSatursday.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        private void cbSunday_Click(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Sunday = this.cbSunday.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }
        #endregion

        #region 右线程选择铃声
        /// <summary>
        /// Skips the update when nothing is selected or no ring is bound; otherwise it stores the
        /// selected ring's URI as the alarm's Alert.
        /// </summary>
        private void dropRing_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (SelectedClockBoard != null && this.dropRing.SelectedValue != null)
            {
                SelectedClockBoard.AlarmInfo.Alert = dropRing.SelectedValue.ToString();
                SelectedClockBoard.RefreshView();
                if (!_isChangingAlarm)
                {
                    SelectedClockBoard.AlarmInfo.IsEdit = true;
                }
            }
        }
        #endregion

        #region 右线设置时间
        /// <summary>
        /// The designer range is -1 to 24, one step beyond each end of 0 to 23. Reaching 24 wraps
        /// to 0 and reaching -1 wraps to 23, which lets the spinner cycle.
        /// </summary>
        private void numudHour_ValueChanged_1(object sender, EventArgs e)
        {
            //循环处理
            if (numudHour.Value == numudHour.Maximum)
            {
                // Setting Value here raises ValueChanged again with 0. That nested call stores
                // Hour 0, and this call then stores it again.
                numudHour.Value = numudHour.Minimum + 1; 
            }
            else if (numudHour.Value == numudHour.Minimum)
            {
                numudHour.Value = numudHour.Maximum - 1;
            }

            SelectedClockBoard.AlarmInfo.Hour = Convert.ToInt32(numudHour.Value);
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        /// <summary>
        /// Same wrap as the hour, with the range -1 to 60: reaching 60 gives 0 and reaching -1
        /// gives 59.
        /// </summary>
        private void numudMinitue_ValueChanged_1(object sender, EventArgs e)
        {
            //循环处理
            if (this.numudMinitue.Value == numudMinitue.Maximum)
            {
                this.numudMinitue.Value = numudMinitue.Minimum + 1;
            }
            else if (numudMinitue.Value == numudMinitue.Minimum)
            {
                this.numudMinitue.Value = numudMinitue.Maximum - 1;
            }

            SelectedClockBoard.AlarmInfo.Minutes = Convert.ToInt32(numudMinitue.Value);
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }

        }
        #endregion

        #region 右线程触发机制
        /// <summary>
        /// 启用/关闭
        /// </summary>
        private void cbSnooze_CheckedChanged_1(object sender, EventArgs e)
        {
            // Stores the enable state. It is also reached from clockBoard_BoardEndbleChannged,
            // when a board's own toggle sets cbSnooze.
            SelectedClockBoard.AlarmInfo.Enabled = this.cbSnooze.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }

        /// <summary>
        /// 震动
        /// </summary>
        private void cbShake_CheckedChanged(object sender, EventArgs e)
        {
            SelectedClockBoard.AlarmInfo.Vibrate = this.cbShake.Checked;
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }
        #endregion

        /// <summary>
        /// 修改闹铃名称
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // The name is stored trimmed, so "  Work " becomes "Work" in the alarm while the text
            // box keeps the spaces.
            SelectedClockBoard.AlarmInfo.Message = txtName.Text.Trim();
            SelectedClockBoard.RefreshView();
            if (!_isChangingAlarm)
            {
                SelectedClockBoard.AlarmInfo.IsEdit = true;
            }
        }
        #endregion

        #region 直接填写文本之特殊处理，多次直接设置value报错,Windows描述的BUG
        //设置小时
        private void numudHour_KeyUp(object sender, KeyEventArgs e)
        {
            // j stays 0 when the text does not parse, and isWrong is already true in that case.
            int j = 0;
            bool isWrong = false;
            try   //变量尽可能的声明在try块的外部
            {
                // Empty or non-numeric text makes Convert.ToInt32 throw, and that counts as a
                // wrong entry.
                j = Convert.ToInt32(this.numudHour.Text.Trim());
            }
            catch
            {
                isWrong = true;
            }

            // Valid typed hours run from Minimum+1 to Maximum-1, that is 0 to 23. Example: typing
            // 25 gives j = 25 > 23.
            if (j > Convert.ToInt32(this.numudHour.Maximum) - 1)
            {
                isWrong = true;
            }
            else if (j < Convert.ToInt32(this.numudHour.Minimum) + 1)
            {
                isWrong = true;
            }

            // A wrong entry only starts timer1, which selects the whole text so the next keystroke
            // replaces it; Value is not changed here.
            if (isWrong)
            {
                timer1.Enabled = true;
            }
        }

       //设置分钟
        private void numudMinitue_KeyUp(object sender, KeyEventArgs e)
        {
            // Same check as numudHour_KeyUp, with valid minutes from 0 to 59; a wrong entry starts
            // timer2.
            int j = 0;
            bool isWrong = false;
            try   //变量尽可能的声明在try块的外部
            {
                j = Convert.ToInt32(this.numudMinitue.Text.Trim());
            }
            catch
            {
                isWrong = true;
            }

            if (j > Convert.ToInt32(this.numudMinitue.Maximum) - 1)
            {
                isWrong = true;
            }
            else if (j < Convert.ToInt32(this.numudMinitue.Minimum) + 1)
            {
                isWrong = true;
            }

            if (isWrong)
            {
                timer2.Enabled = true;
            }
        }

        //设置小时
        private void numudHour_Enter(object sender, EventArgs e)
        {
            // Entering the field starts the 10 ms timer, so the select-all runs on a later tick
            // rather than inside this event.
            timer1.Enabled = true;
        }

        //设置分钟
        private void numudMinitue_Enter(object sender, EventArgs e)
        {
            timer2.Enabled = true;
        }
        
        //选中小时文本
        private void timer1_Tick(object sender, EventArgs e)
        {
            // One-shot: selects all of the hour text, then disables the timer so it runs only once
            // per start.
            this.numudHour.Select(0, this.numudHour.Text.Length);
            this.timer1.Enabled = false;
        }

        //选中分钟文本
        private void timer2_Tick(object sender, EventArgs e)
        {
            // One-shot: selects all of the minute text, then disables the timer.
            this.numudMinitue.Select(0, this.numudMinitue.Text.Length);
            this.timer2.Enabled = false;
        }
        #endregion

    }
}
