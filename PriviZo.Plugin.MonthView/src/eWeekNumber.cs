/*
 * Holds the week-number column settings of an ndMonthEvent control: white background, black text,
 * centered alignment, an 8.25-point font in the control's family, lists of week numbers, their
 * rectangles and images, and a region. The settings are exposed read-only and Dispose releases the
 * region.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	public class eWeekNumber : IDisposable {
		#region Fields

		private ndMonthEvent m_calendar;
		private Color m_backColor = Color.White;
		private Color m_fontColor = Color.Black;
		private Font m_font;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;

		private List<int> m_weekNumberList = new List<int>();
		private List<Rectangle> m_weekNumberRectList = new List<Rectangle>();

		private List<Image> m_listImage = new List<Image>();

		private Region m_region;
		private Rectangle m_rect = new Rectangle();

		#endregion

		#region Constructors

		public eWeekNumber(ndMonthEvent calendar) {
			m_calendar = calendar;
			m_font = new Font(m_calendar.Font.FontFamily.Name, 8.25f, FontStyle.Regular);
		}


		#endregion

		#region Properties

		internal Color BackColor {
			get { return m_backColor; }
		}
		internal Color ForeColor {
			get { return m_fontColor; }
		}
		internal Font Font {
			get { return m_font; }
		}
		internal ContentAlignment TextAlign {
			get { return m_textAlign; }
		}
		/// <summary>
		/// A read-only view over the live list: it reflects later changes, but callers cannot
		/// modify it through it.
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
