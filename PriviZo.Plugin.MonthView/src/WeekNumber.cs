/*
 * Holds the week-number column settings of an ndMonthCalendar: white background, black text,
 * centered alignment, an 8.25-point font in the calendar's family, and lists of numbers and their
 * rectangles. Dispose releases the region.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	internal class WeekNumber : IDisposable {
		#region Fields

		private ndMonthCalendar m_calendar;
		/// <summary>
		/// Unlike Footer and Week, the colors here come only from field initializers, not from the
		/// constructor.
		/// </summary>
		private Color m_backColor = Color.White;
		private Color m_foreColor = Color.Black;
		private Font m_font;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;

		private List<int> m_weekNumberList = new List<int>();
		private List<Rectangle> m_weekNumberRectList = new List<Rectangle>();

		private Region m_region;
		private Rectangle m_rect = new Rectangle();

		#endregion

		#region Constructors

		public WeekNumber(ndMonthCalendar calendar) {
			m_calendar = calendar;
			m_font = new Font(m_calendar.Font.FontFamily.Name, 8.25f, FontStyle.Regular);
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
		internal ContentAlignment TextAlign {
			get { return m_textAlign; }
		}
		/// <summary>
		/// AsReadOnly returns a wrapper over the live list, so callers see later additions but
		/// cannot add, remove or replace numbers.
		/// </summary>
		internal ReadOnlyCollection<int> WeekNumberList {
			get { return m_weekNumberList.AsReadOnly(); }
		}
		#endregion

		#region IDisposable Members

		public void Dispose() {
			this.m_region.Dispose();
		}
		#endregion
	}
}
