/*
 * Holds display settings for the week text row of an ndMonthCalendar: white background, black
 * text, centered alignment, an 8.25-point font in the calendar's family, a list of label strings
 * with a list of rectangles, and a region for clip tests. The properties are read-only; Dispose
 * releases the region.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	internal class Week : IDisposable {
		#region Fields

		private ndMonthCalendar m_calendar;
		private Color m_backColor;
		private Color m_foreColor;
		private Font m_font;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;

		/// <summary>
		/// Texts and rectangles are kept in two separate lists, both starting empty.
		/// </summary>
		private List<string> m_weekTextList = new List<string>();
		private List<Rectangle> m_weekRectList = new List<Rectangle>();
		private Region m_region;
		private Rectangle m_rect = new Rectangle();

		#endregion

		#region Constructors

		public Week(ndMonthCalendar calendar) {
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

		#endregion

		#region Methods

		/// <summary>
		/// True when any part of clip lies inside the week region.
		/// </summary>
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
