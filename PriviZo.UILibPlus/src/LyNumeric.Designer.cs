using System.Windows.Forms;
using System.Diagnostics;

namespace PriviZo.UILibPlus
{
	public class LyNumeric
	{
		#region Windows 表單設計工具程式碼

		[DebuggerNonUserCode()]
		public LyNumeric() : base()
		{
		}
		#endregion

		static LyNumeric()
		{
		}
	}
}
