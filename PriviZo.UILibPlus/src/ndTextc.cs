/*
 * Handlers for the text box that cap its length at m_MaxLength, hand keys to AutoTab, select all
 * on focus when m_SelMark is set, and copy the text to m_TextBind on leaving.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
	public partial class ndTextc
	{
		private void ndTextc_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = this.AutoTab(e.KeyCode, (int)m_AutoTab);
		}

		/// <summary>
		/// No more characters once the text holds ndMaxLength.
		/// </summary>
		private void ndTextc_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Typing replaces the selection, so its length is subtracted: with 10 of 10 characters
			// and 3 selected, a key still gets in.
			if (!char.IsControl(e.KeyChar) && m_TextBox.TextLength - m_TextBox.SelectionLength >= m_MaxLength)
			{
				e.Handled = true;
			}
		}

		private void ndTextc_GotFocus(object sender, EventArgs e)
		{
			if (m_SelMark)
			{
				this.SelectAll();
			}
		}

		private void ndTextc_LostFocus(object sender, EventArgs e)
		{
			m_TextBind = this.Text;
		}

		/// <summary>
		/// Pasted text is cut to ndMaxLength.
		/// </summary>
		private void ndTextc_TextChanged(object sender, EventArgs e)
		{
			if (this.Text.Length > m_MaxLength)
			{
				this.Text = this.Text.Substring(0, m_MaxLength);
			}
		}
	}
}
