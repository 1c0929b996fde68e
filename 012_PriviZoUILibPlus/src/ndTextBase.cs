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

		public enum ndButtonDateFunEnum
		{
			None = 0,
			Button1 = 1,
			Button2 = 2,
			Button3 = 3
		}
	}
}
