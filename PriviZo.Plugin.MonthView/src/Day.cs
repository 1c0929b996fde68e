/*
 * Keeps the state of one calendar day cell for an ndMonthCalendar: its date, its selection, focus
 * and visibility flags, its text alignment, colors and font, and a Region used for hit testing.
 * Callers set the flags through the properties and ask IsVisible whether a clip rectangle or a
 * point falls in the cell; Dispose frees the region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PriviZo.Plugin {
	internal class Day : IDisposable {
		#region Fields

		private ndMonthCalendar m_calendar;
		private Color m_backColor = Color.White;
		private Color m_textColor = Color.Black;
		private Font m_font;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;

		private DateTime m_date;
		private bool m_selection;
		private bool m_focused;
		private bool m_visible = true;

		private Region m_region;
		private Rectangle m_rect = new Rectangle();
		#endregion

		#region Constructors

		public Day(ndMonthCalendar calendar) {
			m_calendar = calendar;
			m_backColor = Color.White;
			m_textColor = Color.Black;
			// Only the family name comes from the calendar's font and the size is fixed at 8.25
			// points; the font is built once here, so later changes to the calendar font do not
			// reach the day.
			m_font = new Font(m_calendar.Font.FontFamily.Name, 8.25f, FontStyle.Regular);
			// The region is built from m_rect as it stands at construction, and both IsVisible
			// overloads test against it.
			m_region = new Region(m_rect);
		}
		#endregion

		#region Properties

		internal Rectangle Rect {
			get { return m_rect; }
		}
		internal DateTime Date {
			get { return m_date; }
			set { m_date = value; }
		}

		internal bool Selection {
			get { return m_selection; }
			set { m_selection = value; }
		}

		internal bool Focused {
			get { return m_focused; }
			set { m_focused = value; }
		}

		internal ContentAlignment TextAlign {
			get { return m_textAlign; }
			set { m_textAlign = value; }
		}

		internal bool Visible {
			get { return m_visible; }
			set { m_visible = value; }
		}


		#endregion

		#region Methods

		internal bool IsVisible(Rectangle clip) {
			return m_region.IsVisible(clip);
		}

		internal bool IsVisible(Point p) {
			return m_region.IsVisible(p);
		}

		#endregion

		#region IDisposable Members

		public void Dispose() {
			// Releases the region assigned in the constructor.
			this.m_region.Dispose();
		}
		#endregion
	}
}
