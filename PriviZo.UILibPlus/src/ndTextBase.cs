/*
 * Wraps a borderless TextBox, three optional custom buttons and a "..." button in one user
 * control. InitializeComponent creates these children and re-raises the text box's events with
 * this control as the sender. The button properties and BorderStyle call the resize handler, which
 * places the visible buttons right to left and gives the text box the remaining width. A custom
 * button click stores that button's Name before raising ndButtonClick. OnPaint draws the border
 * chosen by BorderStyle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
	public partial class ndTextBase
	{
		/// <summary>
		/// FixedLine adds a line style beyond the standard TextBox border choices.
		/// </summary>
		public enum ndBorderStyle
		{
			None = 0,
			FixedSingle = 1,
			Fixed3D = 2,
			FixedLine = 3
		}

		public delegate void GotFocusEventHandler(object sender, EventArgs e);
		public delegate void KeyDownEventHandler(object sender, KeyEventArgs e);
		public delegate void KeyPressEventHandler(object sender, KeyPressEventArgs e);
		public delegate void KeyUpEventHandler(object sender, KeyEventArgs e);
		public delegate void LostFocusEventHandler(object sender, EventArgs e);
		public delegate void MouseDownEventHandler(object sender, MouseEventArgs e);
		public delegate void TextChangedEventHandler(object sender, EventArgs e);
		public delegate void ValidatedEventHandler(object sender, EventArgs e);
		public delegate void ValidatingEventHandler(object sender, CancelEventArgs e);
		public delegate void VisibleChangedEventHandler(object sender, EventArgs e);
		public delegate void DoubleClickEventHandler(object sender, EventArgs e);
		public delegate void ndButtonClickEventHandler(object sender, EventArgs e);
		public delegate void ndButtonMoreClickEventHandler(object sender, EventArgs e);

		/// <summary>
		/// The inner text box and buttons; the text box's events are raised again as this
		/// control's own.
		/// </summary>
		private void InitializeComponent()
		{
			this._m_TextBox = new System.Windows.Forms.TextBox();
			this._m_Button1 = new System.Windows.Forms.Button();
			this._m_Button2 = new System.Windows.Forms.Button();
			this._m_Button3 = new System.Windows.Forms.Button();
			this._m_ButtonMore = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this._m_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._m_TextBox.GotFocus += (s, e) => GotFocus?.Invoke(this, e);
			this._m_TextBox.LostFocus += (s, e) => LostFocus?.Invoke(this, e);
			this._m_TextBox.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
			this._m_TextBox.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
			this._m_TextBox.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
			this._m_TextBox.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
			this._m_TextBox.TextChanged += (s, e) => TextChanged?.Invoke(this, e);
			this._m_TextBox.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
			foreach (Button button in new Button[] { this._m_Button1, this._m_Button2, this._m_Button3 })
			{
				button.Visible = false;
				button.Click += this.m_Button_Click;
				this.Controls.Add(button);
			}
			this._m_Button1.Name = "button1";
			this._m_Button2.Name = "button2";
			this._m_Button3.Name = "button3";
			this._m_ButtonMore.Visible = false;
			this._m_ButtonMore.Text = "...";
			this._m_ButtonMore.Click += (s, e) => ndButtonMoreClick?.Invoke(this, e);
			this.Controls.Add(this._m_ButtonMore);
			this.Controls.Add(this._m_TextBox);
			this.Size = new Size(120, 21);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Moves the focus on when the key is one of the auto-tab keys (Enter 1, Up 2, Down 4)
		/// flagged in autoTab; Up goes back. Returns whether it moved.
		/// </summary>
		protected bool AutoTab(Keys key, int autoTab)
		{
			// Each key maps to one bit. With autoTab 5 (Enter and Down), Up gives flag 2, and 5 &
			// 2 = 0, so nothing moves.
			int flag = key == Keys.Enter ? 1 : key == Keys.Up ? 2 : key == Keys.Down ? 4 : 0;
			if (flag == 0 || (autoTab & flag) == 0 || this.Parent == null)
			{
				return false;
			}
			// Focus goes backward only for Up. It visits only tab-stop controls, looks inside
			// nested containers and wraps at the ends.
			return this.Parent.SelectNextControl(this, key != Keys.Up, true, true, true);
		}

		private void m_Button_Click(object sender, EventArgs e)
		{
			// The Names "button1" to "button3" set in InitializeComponent are what ndClickButton
			// returns. It is set before the event so that handlers can read it.
			m_ndClickButton = ((Button)sender).Name;
			ndButtonClick?.Invoke(this, e);
		}

		private void ndTextBase_GotFocus(object sender, EventArgs e)
		{
			// Focus given to the outer control is passed on to the inner text box.
			m_TextBox.Focus();
		}

		private void m_TextBox_Validated(object sender, EventArgs e)
		{
			Validated?.Invoke(this, e);
		}

		private void m_TextBox_Validating(object sender, CancelEventArgs e)
		{
			Validating?.Invoke(this, e);
		}

		private void ndTextBase_VisibleChanged(object sender, EventArgs e)
		{
			VisibleChanged?.Invoke(this, e);
		}

		/// <summary>
		/// The buttons in use stand square at the right, in order; the text box takes the rest
		/// inside the border.
		/// </summary>
		private void ndTextBase_Resize(object sender, EventArgs e)
		{
			// The constructor subscribes this handler before InitializeComponent creates the text
			// box, so an early call must do nothing.
			if (m_TextBox == null)
			{
				return;
			}
			int side = m_ndBorderStyle == ndBorderStyle.None ? 0 : 2;
			int size = this.Height - 2 * side;
			int right = this.Width - side;
			// The arrays run from the rightmost slot. At 120×21 with a border: side 2, size 17 and
			// right 118. If "..." and button1 are used, they land at x 101 and x 84, and the text
			// box gets x 3 and width 81.
			Button[] buttons = { m_ButtonMore, m_Button3, m_Button2, m_Button1 };
			bool[] used = { m_ndButtonMore, m_ndButton3, m_ndButton2, m_ndButton1 };
			Image[] images = { null, m_ndButtonImg3, m_ndButtonImg2, m_ndButtonImg1 };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Visible = used[i];
				// A null custom image keeps whatever image the button already has.
				buttons[i].Image = images[i] ?? buttons[i].Image;
				if (used[i])
				{
					right -= size;
					buttons[i].Bounds = new Rectangle(right, side, size, size);
				}
			}
			// The text box keeps its own height and is centred vertically within the button
			// height.
			m_TextBox.Bounds = new Rectangle(side + 1, side + (size - m_TextBox.Height) / 2, right - side - 1, m_TextBox.Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle border = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			// None draws no border. FixedLine draws only a bottom line in ndBRColor1.
			switch (m_ndBorderStyle)
			{
				case ndBorderStyle.FixedSingle:
					ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
					break;
				case ndBorderStyle.Fixed3D:
					ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Sunken);
					break;
				case ndBorderStyle.FixedLine:
					using (Pen outer = new Pen(m_ndBRColor1))
					{
						e.Graphics.DrawLine(outer, 0, border.Bottom, border.Right, border.Bottom);
					}
					break;
			}
		}

		public enum ndButtonDateFunEnum
		{
			None = 0,
			Button1 = 1,
			Button2 = 2,
			Button3 = 3
		}
	}
}
