/*
 * Defines the event argument types for changes to the calendar's first displayed date, its number
 * of displayed days and its selection range. The first two carry the old value, a settable new
 * value and a settable Cancel flag, which a handler may write and the code raising the event can
 * read back once handlers return; the third carries a settable start and end.
 */
using System;


namespace PriviZo.Plugin {
	public class FirstDateChangedEventArgs : EventArgs {
		private DateTime oldFirstDate;
		private DateTime newFirstDate;
		private bool cancel;

		public DateTime OldFirstDate {
			get { return oldFirstDate; }
		}

		public DateTime NewFirstDate {
			get { return newFirstDate; }
			set { newFirstDate = value; }
		}

		public bool Cancel {
			get { return cancel; }
			set { cancel = value; }
		}

		/// <summary>
		/// Leaves every field at its default: DateTime.MinValue dates and Cancel false.
		/// </summary>
		public FirstDateChangedEventArgs() {
		}

		public FirstDateChangedEventArgs(DateTime oldDate, DateTime newDate) {
			oldFirstDate = oldDate;
			newFirstDate = newDate;
			cancel = false;
		}
	}

	public class DisplayDaysChangedEventArgs : EventArgs {
		private int oldDisplayDays;
		private int newDisplayDays;
		private DateTime firstDate;
		private bool cancel;

		public int OldDisplayDays {
			get { return oldDisplayDays; }
		}

		public int NewDisplayDays {
			get { return newDisplayDays; }
			set { newDisplayDays = value; }
		}

		public DateTime FirstDate {
			get { return firstDate; }
		}

		public bool Cancel {
			get { return cancel; }
			set { cancel = value; }
		}

		/// <summary>
		/// Leaves both day counts at 0, FirstDate at DateTime.MinValue and Cancel false.
		/// </summary>
		public DisplayDaysChangedEventArgs() {
		}

		public DisplayDaysChangedEventArgs(DateTime firstDate, int oldDays, int newDays) {
			this.firstDate = firstDate;
			oldDisplayDays = oldDays;
			newDisplayDays = newDays;
			cancel = false;
		}

	}

	public class SelectionRangeChangedEventArgs : EventArgs {
		private DateTime start;
		private DateTime end;

		public DateTime Start {
			get { return start; }
			set { start = value; }
		}

		public DateTime End {
			get { return end; }
			set { end = value; }
		}

		public SelectionRangeChangedEventArgs() {
		}

		public SelectionRangeChangedEventArgs(DateTime start, DateTime end) {
			this.start = start;
			this.end = end;
		}
	}
}
