using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// One alarm in the alarm window's list: its time, name and days, with an on/off switch.
    /// Clicking the board raises BoardClick; flipping the switch raises BoardEndbleChannged.
    /// </summary>
    public class ndClockBoard : UserControl
    {
        public delegate void BoardClickEventHandler(object sender, EventArgs e);
        public delegate void BoardEnableCheckedChanged(object sender, bool @checked);

        public event BoardClickEventHandler BoardClick;
        public event BoardEnableCheckedChanged BoardEndbleChannged;

        private readonly AlarmInfo alarmInfo;
        private readonly Label lblTime = new Label();
        private readonly Label lblInfo = new Label();
        private readonly CheckBox cbEnable = new CheckBox();
        /// <summary>
        /// True only while RefreshView copies the alarm into the controls, so setting
        /// cbEnable.Checked there is not reported as a user flip.
        /// </summary>
        private bool refreshing;
        private bool isOnFocus;

        public ndClockBoard(AlarmInfo alarmInfo)
        {
            this.alarmInfo = alarmInfo;
            this.Size = new Size(200, 56);
            this.Margin = new Padding(0, 2, 0, 2);
            lblTime.Font = new Font(this.Font.FontFamily, 16f, FontStyle.Bold);
            lblTime.Bounds = new Rectangle(6, 4, 90, 28);
            lblInfo.Bounds = new Rectangle(6, 32, 150, 20);
            cbEnable.Bounds = new Rectangle(160, 16, 36, 24);
            cbEnable.CheckedChanged += (s, e) =>
            {
                if (!refreshing)
                {
                    BoardEndbleChannged?.Invoke(this, cbEnable.Checked);
                }
            };
            // The board and both labels raise BoardClick, but the switch does not, so flipping it
            // never also selects the board.
            foreach (Control part in new Control[] { lblTime, lblInfo, this })
            {
                part.Click += (s, e) => BoardClick?.Invoke(this, e);
            }
            this.Controls.AddRange(new Control[] { lblTime, lblInfo, cbEnable });
            RefreshView();
        }

        public AlarmInfo AlarmInfo
        {
            get { return alarmInfo; }
        }

        public bool IsOnFocus
        {
            set
            {
                isOnFocus = value;
                // The highlight colour marks the focused board; clearing focus returns to the
                // system control colour.
                this.BackColor = value ? Color.FromArgb(200, 220, 245) : SystemColors.Control;
            }
            get { return isOnFocus; }
        }

        /// <summary>
        /// Shows the alarm as it is now, without raising BoardEndbleChannged.
        /// </summary>
        public void RefreshView()
        {
            refreshing = true;
            // Hour 7 and Minutes 5 show as "07:05".
            lblTime.Text = string.Format("{0:00}:{1:00}", alarmInfo.Hour, alarmInfo.Minutes);
            string days = "";
            // Bit i of DaysOfWeek is one day with bit 0 Monday. For example, 0x41 (bits 0 and 6)
            // lists Monday, then Sunday.
            for (int i = 0; i < 7; i++)
            {
                if ((alarmInfo.DaysOfWeek & (1 << i)) != 0)
                {
                    // Bit 0 is Monday; the culture's names start on Sunday.
                    days += CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[(i + 1) % 7] + " ";
                }
            }
            // A null message shows as empty, and Trim drops the space left after the last day.
            lblInfo.Text = (alarmInfo.Message ?? "") + "  " + days.Trim();
            cbEnable.Checked = alarmInfo.Enabled;
            refreshing = false;
        }
    }
}
