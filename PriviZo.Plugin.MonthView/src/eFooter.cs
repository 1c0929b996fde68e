/*
 * Same footer settings as Footer, but in a public class tied to an ndMonthEvent: white background,
 * black text, an 8.25-point font in the control's font family and middle-left alignment, all
 * exposed through read-only internal properties. Dispose releases the region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	public class eFooter : IDisposable {
		#region Fields

		private ndMonthEvent m_calendar;
		private Color m_backColor;
		private Color m_foreColor;
		private Font m_font;
		private string m_text;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleLeft;
		private Region m_region;
		private Rectangle m_colorRect = new Rectangle();
		private Rectangle m_textRect = new Rectangle();
		private Rectangle m_rect = new Rectangle();
		#endregion

		#region Constructors

		public eFooter(ndMonthEvent calendar) {
			m_calendar = calendar;
			m_backColor = Color.White;
			m_foreColor = Color.Black;
			// The font is built once here, so later changes to the control's font do not reach the
			// footer.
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
		internal string Text {
			get { return m_text; }
		}

		#endregion

		#region IDisposable Members

		public void Dispose() {
			this.m_region.Dispose();
		}

		#endregion
	}
}
