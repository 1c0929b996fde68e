/*
 * Holds the appearance and navigation state of an ndMonthCalendar header: colors, a bold font,
 * caption text and date string, flags for showing the year and month selectors, and a rectangle
 * plus ButtonState for each of four previous/next buttons. The properties are read-only, IsVisible
 * tests a clip rectangle against the header region, and Dispose releases that region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	internal class Header : IDisposable {
		#region Fields

		private ndMonthCalendar m_calendar;
		/// <summary>
		/// These system caption colors are only initial values; the constructor replaces them with
		/// RGB (0, 84, 227) and white.
		/// </summary>
		private Color m_backColor = SystemColors.ActiveCaption;
		private Color m_foreColor = SystemColors.ActiveCaptionText;
		private Font m_font;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
		private bool m_yearSelector = true;
		private bool m_monthSelector = true;

		private string m_text;
		private string m_dateString;
		private Region m_region;

		private Rectangle m_prevYearBtnRect = new Rectangle();
		private Rectangle m_nextYearBtnRect = new Rectangle();
		/// <summary>
		/// Each navigation button starts in ButtonState.Flat.
		/// </summary>
		private ButtonState m_prevYearBtnState = ButtonState.Flat;
		private ButtonState m_nextYearBtnState = ButtonState.Flat;

		private Rectangle m_prevBtnRect = new Rectangle();
		private Rectangle m_nextBtnRect = new Rectangle();
		private ButtonState m_prevBtnState = ButtonState.Flat;
		private ButtonState m_nextBtnState = ButtonState.Flat;

		private Rectangle m_textRect = new Rectangle();
		private Rectangle m_rect = new Rectangle();

		private bool isMouseDown = false;
		#endregion

		#region Constructors

		public Header(ndMonthCalendar calendar) {
			m_calendar = calendar;
			m_backColor = Color.FromArgb(0, 84, 227);
			m_foreColor = Color.White;
			// Bold and fixed at 8.25 points; only the family name follows the calendar font.
			m_font = new Font(m_calendar.Font.FontFamily.Name, 8.25f, FontStyle.Bold);
		}
		#endregion

		#region Properties

		internal Color BackColor {
			get { return m_backColor; }
		}
		internal Color ForeColor {
			get { return m_foreColor; }
		}
		internal Font Font {
			get { return m_font; }
		}
		internal string Text {
			get { return m_text; }
		}
		internal string DateString {
			get { return m_dateString; }
		}
		internal ContentAlignment TextAlign {
			get { return m_textAlign; }
		}
		internal bool YearSelector {
			get { return m_yearSelector; }
		}
		internal bool MonthSelector {
			get { return m_monthSelector; }
		}


		#endregion

		#region Methods

		internal bool IsVisible(Rectangle clip) {
			return m_region.IsVisible(clip);
		}
		#endregion

		#region IDisposable Members

		public void Dispose() {
			this.m_region.Dispose();
		}

		#endregion
	}
}
