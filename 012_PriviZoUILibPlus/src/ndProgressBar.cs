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
	}
}
