/*
 * Describes one scheduled entry for the calendar controls: name, text, start and end times,
 * all-day and read-only flags, its own font, colors and text alignment, and a Tag for caller data.
 * Each constructor chains down to the six-argument one, filling missing values with empty strings,
 * false flags and a half-hour slot starting now. Internal fields hold layout data for drawing (a
 * sort index, conflict indexes, and per-date rectangles and conflict counts), and IsInOneDay
 * reports whether the entry starts and ends on the same calendar date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    [Serializable]
    public partial class ndScheduleListItem : IDisposable
    {
        #region Fields

        private string m_name = string.Empty;
        private string m_text = string.Empty;
        private bool m_allDay = false;
        /// <summary>
        /// Each DateTime.Now is read separately, so the default end is half an hour after the start
        /// only to within a few ticks; every constructor overwrites both values anyway.
        /// </summary>
        private DateTime m_startDate = DateTime.Now;
        private DateTime m_endDate = DateTime.Now.AddHours(0.50);
        private ContentAlignment m_textAlign = ContentAlignment.TopLeft;
        private bool m_readonly = false;
        private Font m_font = new Font("Arial", 8.0f);
        private Color m_backColor = Color.White;
        private Color m_foreColor = Color.Black;
        private Color m_borderColor = Color.Blue;

        private object m_tag = null;

        /// <summary>
        /// Layout state kept per item but left out of the public surface; SortIndex starts at 0 and
        /// the collections start empty.
        /// </summary>
        internal int SortIndex = 0;
        internal List<int> ConflictIndexList = new List<int>();
        internal Dictionary<DateTime, Rectangle> DateRectDic = new Dictionary<DateTime, Rectangle>();
        internal Dictionary<DateTime, int> DateConflictDic = new Dictionary<DateTime, int>();
        #endregion

        #region Properties

        /// <summary>
        /// Category groups these properties under ScheduleListItem in a property grid; the
        /// Browsable(false) attributes below hide IsInOneDay, the dates and Tag from it.
        /// </summary>
        [Category("ScheduleListItem")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [Category("ScheduleListItem")]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        [Category("ScheduleListItem")]
        public bool AllDay
        {
            get { return m_allDay; }
            set { m_allDay = value; }
        }

        [Category("ScheduleListItem")]
        public bool Readonly
        {
            get { return m_readonly; }
            set { m_readonly = value; }
        }

        [Category("ScheduleListItem")]
        public ContentAlignment TextAlign
        {
            get { return m_textAlign; }
            set { m_textAlign = value; }
        }
        [Category("ScheduleListItem")]
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        [Category("ScheduleListItem")]
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        [Category("ScheduleListItem")]
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        [Category("ScheduleListItem")]
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        [Browsable(false)]
        public bool IsInOneDay
        {
            // Compares only the date parts: 09:00 to 17:00 on one day gives true, but 23:30 to
            // 00:30 the next day gives false, as does an entry ending exactly at the following
            // midnight.
            get { return m_startDate.Date == m_endDate.Date; }
        }

        [Browsable(false)]
        public DateTime StartDate
        {
            get { return m_startDate; }
            // Neither date setter looks at the other date, so an EndDate earlier than StartDate is
            // not rejected here.
            set { m_startDate = value; }
        }

        [Browsable(false)]
        public DateTime EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        [Browsable(false)]
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        #endregion

        #region Constructors

        public ndScheduleListItem()
            : this(string.Empty)
        {
        }

        public ndScheduleListItem(string text)
            : this(string.Empty, text)
        {
        }

        public ndScheduleListItem(string name, string text)
            : this(name, text, false)
        {
        }

        /// <summary>
        /// DateTime.Now is evaluated twice here, giving a half-hour span from the moment of
        /// construction.
        /// </summary>
        public ndScheduleListItem(string name, string text, bool allDay)
            : this(name, text, allDay, DateTime.Now, DateTime.Now.AddHours(0.5))
        {
        }

        public ndScheduleListItem(string name, string text, DateTime start, DateTime end)
            : this(name, text, false, start, end)
        {
        }

        public ndScheduleListItem(string name, string text, bool allDay, DateTime start, DateTime end)
            : this(name, text, allDay, start, end, false)
        {
        }

        public ndScheduleListItem(string name, string text, bool allDay, DateTime start, DateTime end, bool isReadonly)
        {
            m_name = name;
            m_text = text;
            m_allDay = allDay;
            m_startDate = start;
            m_endDate = end;
            m_readonly = isReadonly;
        }
        #endregion
    }
}
