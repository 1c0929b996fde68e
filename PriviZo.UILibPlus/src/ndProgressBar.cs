/*
 * Draws a progress bar whose filled width is the share of Value between Minimum and Maximum. Over
 * it go an optional highlight line and either a percentage or StateText. The alias properties pass
 * straight through to Value or to the standard BackgroundImage, Dock, Margin and Padding. Setting
 * ndImage, like the setters of the other visual properties, calls Invalidate so that OnPaint
 * redraws with the new state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
	public partial class ndProgressBar
	{
		/// <summary>
		/// Each handler receives the new long value only, not the sender or event args.
		/// </summary>
		public delegate void ValueChangedHandler(long value);
		public delegate void MinChangedHandler(long value);
		public delegate void MaxChangedHandler(long value);

		public enum Styles
		{
			Native
		}

		private Image m_ndImage;
		private PriviZo.AutoScale.AlignStyle m_ndRight;

		public Styles Style { get; set; }

		/// <summary>
		/// The bar's position: the same value as Value.
		/// </summary>
		public long Position
		{
			get { return this.Value; }
			set { this.Value = value; }
		}

		public long ndPosition
		{
			get { return this.Value; }
			set { this.Value = value; }
		}

		public Image ndBackImage
		{
			get { return this.BackgroundImage; }
			set { this.BackgroundImage = value; }
		}

		/// <summary>
		/// Drawn stretched over the done part of the bar in place of ProgressColor.
		/// </summary>
		public Image ndImage
		{
			get { return m_ndImage; }
			set { m_ndImage = value; this.Invalidate(); }
		}

		public DockStyle ndDockStyle
		{
			get { return this.Dock; }
			set { this.Dock = value; }
		}

		public Padding ndMargins
		{
			get { return this.Margin; }
			set { this.Margin = value; }
		}

		public Padding ndPadding
		{
			get { return this.Padding; }
			set { this.Padding = value; }
		}

		public PriviZo.AutoScale.AlignStyle ndRight
		{
			get { return m_ndRight; }
			set { m_ndRight = value; }
		}

		private void InitializeComponent()
		{
			this.Size = new Size(200, 16);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle all = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			long range = mMaxValue - mMinValue;
			// A range of zero or less gives a share of 0. Example: Minimum 0, Maximum 200 and
			// Value 50 give 50 / 200 = 0.25.
			float part = range <= 0 ? 0f : (float)(mValue - mMinValue) / range;
			// The share is kept within 0 to 1, so Value 250 against Maximum 200 (1.25) paints a
			// full bar and never overflows it.
			part = part < 0f ? 0f : (part > 1f ? 1f : part);
			// The filled width is the full Width times the share, so 0.25 on a 200-pixel bar gives
			// 50.
			Rectangle done = new Rectangle(0, 0, (int)(this.Width * part), this.Height);

			// While a BackgroundImage is set, the solid fill is skipped so the image stays
			// visible.
			if (this.BackgroundImage == null)
			{
				using (Brush back = new SolidBrush(mBackgroundColor))
				{
					g.FillRectangle(back, all);
				}
			}
			if (done.Width > 0)
			{
				if (m_ndImage != null)
				{
					g.DrawImage(m_ndImage, done);
				}
				else
				{
					using (Brush bar = new SolidBrush(mProgressColor))
					{
						g.FillRectangle(bar, done);
					}
				}
				// The highlight is a single line at y = 1 across the filled part, drawn at alpha
				// 120 over either the image or the colour.
				using (Pen light = new Pen(Color.FromArgb(120, mHighlightColor)))
				{
					g.DrawLine(light, 0, 1, done.Width - 1, 1);
				}
			}

			// The cast truncates, so a share of 0.999 shows "99%" rather than "100%".
			string text = mAutoProgressText ? string.Format("{0}%", (int)(part * 100)) : mStateText;
			if (!string.IsNullOrEmpty(text))
			{
				// With no progress yet, the text uses the whole bar even when AutoProgressCenter
				// is on.
				Rectangle area = mAutoProgressCenter && done.Width > 0 ? done : all;
				GraphicSupport.WriteText(g, text, this.Font, this.Enabled, mStateTextTextAlign, this.ForeColor, area.X, area.Y, area.Width, area.Height);
			}
		}
	}
}
