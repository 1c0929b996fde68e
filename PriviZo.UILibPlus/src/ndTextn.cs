using System;
using System.Globalization;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
	public partial class ndTextn
	{
		/// <summary>
		/// Only a number gets in: digits, one decimal point when decimals are allowed (and the
		/// point is not barred), no more decimals than ndDecimalCount, and a leading minus when
		/// negatives are allowed.
		/// </summary>
		private void nText_KeyPress(object sender, KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			if (char.IsControl(c))
			{
				return;
			}
			string text = this.Text;
			int point = text.IndexOf('.');
			int after = text.Length - this.SelectionStart - m_TextBox.SelectionLength;
			bool ok;
			if (char.IsDigit(c))
			{
				ok = text.Length - m_TextBox.SelectionLength < m_MaxLength
					&& (point < 0 || this.SelectionStart <= point || text.Length - point - 1 - m_TextBox.SelectionLength < m_DecCount);
			}
			else if (c == '.')
			{
				ok = m_DecCount > 0 && m_KeysFunType != NotKeyInCodeEnum.DotNot && point < 0 && after <= m_DecCount;
			}
			else if (c == '-')
			{
				ok = m_Minus && this.SelectionStart == 0 && text.IndexOf('-') < 0;
			}
			else
			{
				ok = false;
			}
			e.Handled = !ok;
		}

		private void nText_TextChanged(object sender, EventArgs e)
		{
			double value;
			if (double.TryParse(this.Text.Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				m_TextBind = value;
			}
			else if (this.Text.Length == 0)
			{
				m_TextBind = 0d;
			}
		}

		private void nText_GotFocus(object sender, EventArgs e)
		{
			if (m_SelMark)
			{
				this.SelectAll();
			}
		}

		private void nText_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = this.AutoTab(e.KeyCode, (int)m_AutoTab);
		}
	}
}
