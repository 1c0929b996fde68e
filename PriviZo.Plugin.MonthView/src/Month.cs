/*
 * Holds the layout and selection state of an ndMonthCalendar month grid: colors and font, a fixed
 * array of Day cells, the focused cell index, the selection rectangle and list of selected dates,
 * mouse tracking data, cell size and padding, and whether trailing dates of the neighbouring
 * months are shown. The properties here are read-only, and IsVisible tests a clip rectangle
 * against the grid region.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	internal partial class Month : IDisposable {
		#region Fields

		private ndMonthCalendar m_calendar;

		private Color m_backColor;
		private Color m_foreColor;
		private Font m_font;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
		/// <summary>
		/// 42 cells are six weeks of seven days, enough for any month: a month whose first day
		/// falls on the last weekday needs 6 leading cells plus 31 days, 37 in all. The entries
		/// start null.
		/// </summary>
		private Day[] m_days = new Day[42];

		private Region m_region;
		private int focusedIndex;

		private Rectangle m_rect = new Rectangle();

		private Point oldMouseLocation = new Point();

		private Rectangle m_SelectionRect = new Rectangle();
		private bool isSelectEmpty;

		private List<DateTime> dateSelectionList = new List<DateTime>();

		private bool isMouseDown = false;

		private int selectionStart;

		private int cellWidth;
		private int cellHeight;
		private int paddingX;
		private int paddingY;

		private bool m_trailingSmallerDateVisiable = true;
		private bool m_trailingLagerDateVisiable = true;

		#endregion

		#region Constructors

		public Month(ndMonthCalendar calendar) {
			m_calendar = calendar;
			m_backColor = Color.White;
			m_foreColor = Color.Black;
			m_font = new Font(m_calendar.Font.FontFamily.Name, 8.25f, FontStyle.Regular);
		}
		#endregion

		#region Properties

		public Color BackColor {
			get { return m_backColor; }
		}
		public Color ForeColor {
			get { return m_foreColor; }
		}
		public Font Font {
			get { return m_font; }
		}
		public ContentAlignment TextAlign {
			get { return m_textAlign; }
		}
		public bool TrailingSmallerDateVisiable {
			get { return m_trailingSmallerDateVisiable; }
		}
		public bool TrailingLagerDateVisiable {
			get { return m_trailingLagerDateVisiable; }
		}

		#endregion

		#region Methods

		internal bool IsVisible(Rectangle clip) {
			return m_region.IsVisible(clip);
		}
		#endregion

	}
}
