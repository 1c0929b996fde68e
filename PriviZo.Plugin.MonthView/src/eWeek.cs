/*
 * Holds the week label row settings of an ndMonthEvent control: light cyan background, black text,
 * centered alignment, an 8.25-point font in the control's family, lists of texts and rectangles,
 * and a region. IsVisible tests a clip rectangle against that region and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	public class eWeek : IDisposable {
		#region Fields

		private ndMonthEvent m_calendar;
		private Color m_backColor = Color.LightCyan;
		private Color m_fontColor = Color.Black;
		private Font m_font;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
		private List<string> m_weekTextList = new List<string>();
		private List<Rectangle> m_weekRectList = new List<Rectangle>();
		private Region m_region;
		private Rectangle m_rect = new Rectangle();

		#endregion

		internal bool IsVisible(Rectangle clip) {
			return m_region.IsVisible(clip);
		}

		#region Constructors

		public eWeek(ndMonthEvent calendar) {
			m_calendar = calendar;
			m_font = new Font(m_calendar.Font.FontFamily.Name, 8.25f, FontStyle.Regular);
		}
		#endregion

		#region Properties

		public Color BackColor {
			get { return m_backColor; }
		}
		/// <summary>
		/// ForeColor is backed by m_fontColor; there is no separate foreground field.
		/// </summary>
		public Color ForeColor {
			get { return m_fontColor; }
		}
		public Font Font {
			get { return m_font; }
		}
		public ContentAlignment TextAlign {
			get { return m_textAlign; }
		}

		#endregion

		#region IDisposable Members

		public void Dispose() {
			this.m_region.Dispose();
		}
		#endregion
	}
}
