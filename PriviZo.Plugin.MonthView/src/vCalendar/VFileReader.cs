/*
 * Declares a public class with nothing but an empty public constructor.
 */
namespace PriviZo.Plugin.vCalendar
{
	public class VFileReader
	{
		public VFileReader()
		{
		}
	}
}
