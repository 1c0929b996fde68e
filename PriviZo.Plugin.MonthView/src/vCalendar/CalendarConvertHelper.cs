/*
 * Declares an internal class with nothing but an empty public constructor.
 */
using PriviZo.Plugin;
using PriviZo.Plugin.vCalendar;

namespace PriviZo.Plugin.vCalendar 
{
	internal class CalendarConvertHelper
	{		
		public CalendarConvertHelper()
		{			
		}		
	}//CalendarConvertHelper
}
