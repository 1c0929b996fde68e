/*
 * Exports the connected device's appointments into a two-table DataSet saved to a file, and
 * imports such a file by creating one appointment per stored event row. Export writes a single
 * default "calendar" row and one "event" row per appointment. Each recurrence pattern becomes a
 * numeric repeat code with optional interval, weekday mask, week-of-month and day-of-month
 * columns. Import reads those codes back into recurrence patterns and fills in defaults for absent
 * columns. Both loops report every item through SyncProgress, let a handler stop the run through
 * Interrupt, and pump window messages between items.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using WindowsMobile;
using System.IO;

namespace MobileSyncGuide
{
    /// <summary>
    /// Implements SyncInterface for calendar data. In the event rows, repeat is 0 for a single
    /// event, 11 for daily, 21 for weekly, 22 for weekly with interval 2, 31 for monthly or
    /// nth-weekday-of-month, and 41 for yearly.
    /// </summary>
    internal class CalenderSync : SyncInterface
    {
        /// <summary>
        /// Device whose connection state gates both Export and Import; a null or disconnected
        /// device makes both return false.
        /// </summary>
        private Device mobile;

        /// <summary>
        /// After construction this holds the full path of calendar.dat inside the folder passed in.
        /// It is the file Export writes and Import reads.
        /// </summary>
        private string tmpFolder = string.Empty;

        /// <summary>
        /// Backing delegate for SyncProgress; both loops raise it once per item with one shared
        /// args object that handlers can use to stop the run.
        /// </summary>
        private EventHandler<SyncProgressEventArgs> SyncProgressEvent;

        /// <summary>
        /// Backing delegate for SyncCompleted; neither Export nor Import raises it.
        /// </summary>
        private EventHandler<SyncCompletedEventArgs> SyncCompletedEvent;

        public CalenderSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = Path.Combine(tmpFolder, "calendar.dat");
        }

        /// <summary>
        /// MethodImplOptions.Synchronized locks this instance while a handler is added or removed,
        /// so concurrent subscriptions are serialized.
        /// </summary>
        public event EventHandler<SyncProgressEventArgs> SyncProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                SyncProgressEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                SyncProgressEvent -= value;
            }
        }

        public event EventHandler<SyncCompletedEventArgs> SyncCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                SyncCompletedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                SyncCompletedEvent -= value;
            }
        }

        /// <summary>
        /// Returns true only when the device is connected, at least one appointment exists, no
        /// handler interrupted or cancelled, and serialization succeeded. Every other path returns
        /// false.
        /// </summary>
        public bool Export()
        {
            if (mobile != null && mobile.IsConnected)
            {
                // Reads every appointment on the device; an empty collection skips the export and
                // returns false, so no file is written.
                var result = AppointmentCollection.GetInstantiated().GetAllAppointment();
                if (result.Count > 0)
                {
                    // Calendar table schema; it receives exactly one row, the default calendar
                    // that every event row points to.
                    DataTable tCalendar = new DataTable("calendar");
                    tCalendar.Columns.Add("rowid", typeof(int));
                    tCalendar.Columns.Add("title", typeof(string));
                    tCalendar.Columns.Add("readonly", typeof(bool));
                    tCalendar.Columns.Add("hidden", typeof(bool));
                    tCalendar.Columns.Add("colordisplay", typeof(bool));
                    tCalendar.Columns.Add("color", typeof(string));
                    // Event table schema. Columns left unset for an appointment stay DBNull, such
                    // as interval on a single event; timezone, weekstart, repeatstart,
                    // realertbefore and orgeventid are never set. Import detects DBNull through an
                    // empty ToString result.
                    DataTable tEvent = new DataTable("event");
                    tEvent.Columns.Add("rowid", typeof(int));
                    tEvent.Columns.Add("calendarid", typeof(int));
                    tEvent.Columns.Add("title", typeof(string));
                    tEvent.Columns.Add("location", typeof(string));
                    tEvent.Columns.Add("description", typeof(string));
                    tEvent.Columns.Add("start", typeof(DateTime));
                    tEvent.Columns.Add("end", typeof(DateTime));
                    tEvent.Columns.Add("timezone", typeof(string));
                    tEvent.Columns.Add("weekstart", typeof(int));
                    tEvent.Columns.Add("allday", typeof(bool));
                    tEvent.Columns.Add("repeat", typeof(int));
                    tEvent.Columns.Add("interval", typeof(int));
                    tEvent.Columns.Add("byweek", typeof(int));
                    tEvent.Columns.Add("bymonthweek", typeof(int));
                    tEvent.Columns.Add("bymonthday", typeof(int));
                    tEvent.Columns.Add("repeatstart", typeof(DateTime));
                    tEvent.Columns.Add("repeatend", typeof(DateTime));
                    tEvent.Columns.Add("alert", typeof(bool));
                    tEvent.Columns.Add("alertbefore", typeof(int));
                    tEvent.Columns.Add("realertbefore", typeof(int));
                    tEvent.Columns.Add("orgeventid", typeof(int));
                    // Progress starts at step 0 with the appointment count as total. The same
                    // instance is advanced for every row, so handlers see Step grow from 1 to
                    // Total.
                    SyncProgressEventArgs syncEvent = new SyncProgressEventArgs(0, result.Count, string.Empty);
                    DataRow newRow = tCalendar.NewRow();
                    // The single calendar uses rowid 1, matching the calendarid written on every
                    // event row; the bool columns are given 0/1 integers.
                    newRow["rowid"] = 1;
                    newRow["title"] = "Default";
                    newRow["readonly"] = 0;
                    newRow["hidden"] = 1;
                    newRow["colordisplay"] = 1;
                    newRow["color"] = "181,0,13";
                    tCalendar.Rows.Add(newRow);
                    // Event rowids are 1-based and consecutive in enumeration order: the third
                    // appointment gets rowid 3.
                    int i = 1;
                    foreach (AppointmentItem a in result)
                    {
                        DataRow eventRow = tEvent.NewRow();
                        eventRow["rowid"] = i;
                        i++;
                        eventRow["calendarid"] = 1;
                        eventRow["title"] = a.Subject;
                        eventRow["location"] = a.Location;
                        eventRow["description"] = a.Body;
                        // Maps the recurrence type to a repeat code. Interval, weekday mask and
                        // day of month are written only when non-zero; a zero leaves the column
                        // DBNull and Import substitutes its own default.
                        switch (a.RecurrencePattern.RecurrenceType)
                        {
                            case RecurrenceType.None:
                                eventRow["repeat"] = 0;
                                break;
                            case RecurrenceType.Daily:
                                eventRow["repeat"] = 11;
                                if (a.RecurrencePattern.Interval != 0)
                                {
                                    eventRow["interval"] = a.RecurrencePattern.Interval;
                                }
                                if (a.RecurrencePattern.DayOfWeekmask != 0)
                                {
                                    eventRow["byweek"] = (int)a.RecurrencePattern.DayOfWeekmask;
                                }
                                break;
                            // An interval of exactly 2 selects code 22, any other interval 21.
                            // Import maps both back to Weekly and restores the interval from its
                            // own column.
                            case RecurrenceType.Weekly:
                                if (a.RecurrencePattern.Interval == 2)
                                {
                                    eventRow["repeat"] = 22;
                                }
                                else
                                {
                                    eventRow["repeat"] = 21;
                                }
                                if (a.RecurrencePattern.Interval != 0)
                                {
                                    eventRow["interval"] = a.RecurrencePattern.Interval;
                                }
                                if (a.RecurrencePattern.DayOfWeekmask != 0)
                                {
                                    eventRow["byweek"] = (int)a.RecurrencePattern.DayOfWeekmask;
                                }
                                break;
                            // Monthly and MonthNth share code 31 and differ only in which columns
                            // are filled: Monthly writes bymonthday, MonthNth writes bymonthweek
                            // and byweek. Import switches to MonthNth when both of the latter are
                            // present.
                            case RecurrenceType.Monthly:
                                eventRow["repeat"] = 31;
                                if (a.RecurrencePattern.Interval != 0)
                                {
                                    eventRow["interval"] = a.RecurrencePattern.Interval;
                                }
                                if (a.RecurrencePattern.DayOfMonth != 0)
                                {
                                    eventRow["bymonthday"] = a.RecurrencePattern.DayOfMonth;
                                }
                                break;
                            case RecurrenceType.MonthNth:
                                eventRow["repeat"] = 31;
                                if (a.RecurrencePattern.Interval != 0)
                                {
                                    eventRow["interval"] = a.RecurrencePattern.Interval;
                                }
                                if (a.RecurrencePattern.Instance != 0)
                                {
                                    eventRow["bymonthweek"] = a.RecurrencePattern.Instance;
                                }
                                if (a.RecurrencePattern.DayOfWeekmask != 0)
                                {
                                    eventRow["byweek"] = (int)a.RecurrencePattern.DayOfWeekmask;
                                }
                                break;
                            // Yearly stores only the day of month; Import takes the month from the
                            // start date.
                            case RecurrenceType.Yearly:
                                eventRow["repeat"] = 41;
                                if (a.RecurrencePattern.DayOfMonth != 0)
                                {
                                    eventRow["bymonthday"] = a.RecurrencePattern.DayOfMonth;
                                }
                                break;
                        }
                        // Recurring items store the first occurrence's start and end rather than
                        // the appointment's own dates. Non-recurring items force repeat back to 0.
                        if (a.IsRecurring)
                        {
                            DateTime repeatEvt = new DateTime();
                            DateTime repeatEnd = new DateTime();
                            DateTime pattedDateTime = a.RecurrencePattern.PatternStartDate.Value;
                            DateTime startedDateTime = a.RecurrencePattern.StartTime.Value;
                            // Combines the pattern's start day with the time of day from
                            // StartTime. A pattern starting on day D with StartTime 09:30:00
                            // yields D at 09:30:00, and milliseconds are dropped.
                            repeatEvt = new DateTime(pattedDateTime.Year, pattedDateTime.Month, pattedDateTime.Day, startedDateTime.Hour, startedDateTime.Minute, startedDateTime.Second);
                            // With an end date, repeatend gets the date part of the pattern end,
                            // and end combines the first occurrence's day with EndTime's time of
                            // day. If PatternEndDate is null, repeatEnd stays DateTime.MinValue.
                            if (!a.RecurrencePattern.NoEndDate)
                            {
                                if (a.RecurrencePattern.PatternEndDate != null)
                                {
                                    DateTime pattedEndDateTime = a.RecurrencePattern.PatternEndDate.Value;
                                    DateTime endedDateTime = a.RecurrencePattern.EndTime.Value;
                                    eventRow["repeatend"] = pattedEndDateTime.Date;
                                    repeatEnd = new DateTime(repeatEvt.Year, repeatEvt.Month, repeatEvt.Day, endedDateTime.Hour, endedDateTime.Minute, endedDateTime.Second);
                                }
                            }
                            else
                            {
                                // A pattern with no end date leaves repeatend DBNull and takes end
                                // from the appointment's EndDate.
                                repeatEnd = a.EndDate.Value;
                            }
                            eventRow["start"] = repeatEvt;
                            eventRow["end"] = repeatEnd;
                        }
                        else
                        {
                            eventRow["repeat"] = 0;
                            eventRow["start"] = a.StartDate.Value;
                            eventRow["end"] = a.EndDate.Value;
                        }
                        // The reminder lead time is stored in seconds, so 15 minutes becomes 900;
                        // Import divides by 60 to get minutes back.
                        eventRow["allday"] = a.AllDayEvent;
                        eventRow["alert"] = a.ReminderSet;
                        if (a.ReminderSet)
                        {
                            eventRow["alertbefore"] = a.ReminderMinutesBeforeStart * 60;
                        }
                        tEvent.Rows.Add(eventRow);
                        syncEvent.Step += 1;
                        // Looks up a localized format string by key, with a built-in default, and
                        // fills in the 1-based step and the total.
                        syncEvent.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportCalendar", "正在导出日程...({0}/{1})"), syncEvent.Step, syncEvent.Total);
                        if (SyncProgressEvent != null)
                        {
                            SyncProgressEvent(this, syncEvent);
                        }
                        // A handler sets Interrupt to abandon the export at once; nothing is
                        // written and the partly built tables are discarded.
                        if (syncEvent.Interrupt)
                        {
                            return false;
                        }
                        // Pumps pending window messages between items so the UI can repaint and
                        // process input during a long loop.
                        Application.DoEvents();
                    }
                    // Cancel is checked only after all rows are built; when it is set, no file is
                    // written and false is returned.
                    if (!syncEvent.Cancel)
                    {
                        DataSet dataSet = new DataSet("CalendarInfo");
                        dataSet.Tables.Add(tCalendar);
                        dataSet.Tables.Add(tEvent);
                        // Serialize overwrites the target file and reports errors as false instead
                        // of throwing, so a write error falls through to the final false.
                        bool result2 = Common.Serialize<DataSet>(tmpFolder, dataSet);
                        if (result2)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the device is connected, the file exists and deserializes to a
        /// DataSet with tables, every event row was saved, and no handler interrupted or cancelled.
        /// Rows saved before an interrupt stay saved.
        /// </summary>
        public bool Import()
        {
            if (mobile != null && mobile.IsConnected)
            {
                if (!File.Exists(tmpFolder))
                {
                    return false;
                }
                // Deserialize swallows read and parse errors and returns null, which the check
                // below turns into false.
                DataSet dataSet = Common.Deserialize<DataSet>(tmpFolder);
                using (dataSet)
                {
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        // Only the event table is read; the calendar table and each row's
                        // calendarid are never used here.
                        DataTable dtEvent = dataSet.Tables["event"];
                        using (dtEvent)
                        {
                            // Total is the number of stored event rows, so progress runs from 1 to
                            // that count, as during export.
                            SyncProgressEventArgs syncEvent = new SyncProgressEventArgs(0, dtEvent.Rows.Count, string.Empty);
                            foreach (DataRow row in dtEvent.Rows)
                            {
                                AppointmentItem a = AppointmentCollection.GetInstantiated().NewAppointment();
                                a.Subject = row["title"].ToString();
                                a.Location = row["location"].ToString();
                                a.Body = row["description"].ToString();
                                // A DBNull repeat skips all date handling. A repeat of 0 converts
                                // to false and takes the single-event branch; any other code
                                // converts to true.
                                if (!Convert.IsDBNull(row["repeat"]))
                                {
                                    if (Convert.ToBoolean(row["repeat"]))
                                    {
                                        double byweek = 0;
                                        a.IsRecurring = true;
                                        // Parses start and end from their string form using the
                                        // current culture; for recurring rows these hold the first
                                        // occurrence written by Export.
                                        DateTime begin = Convert.ToDateTime(row["start"].ToString());
                                        DateTime end = Convert.ToDateTime(row["end"].ToString());
                                        // The pattern start is the date part of begin, while
                                        // StartTime and EndTime keep the full values, reversing
                                        // how Export split them.
                                        a.RecurrencePattern.PatternStartDate = begin.Date;
                                        a.RecurrencePattern.StartTime = begin;
                                        a.RecurrencePattern.EndTime = end;
                                        // A code not listed falls through the switch, leaving only
                                        // the start date and times set on the pattern.
                                        switch ((int)row["repeat"])
                                        {
                                            case 11:
                                                a.RecurrencePattern.RecurrenceType = RecurrenceType.Daily;
                                                // ToString is empty for DBNull, so this tests
                                                // whether Export stored a value; a missing interval
                                                // defaults to 1.
                                                if (row["interval"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.Interval = Convert.ToInt64(row["interval"]);
                                                }
                                                else
                                                {
                                                    a.RecurrencePattern.Interval = 1;
                                                }
                                                // Daily copies a stored weekday mask but has no
                                                // fallback, unlike the weekly cases below.
                                                if (row["byweek"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)Convert.ToInt32(row["byweek"]);
                                                }
                                                break;
                                            case 21:
                                                a.RecurrencePattern.RecurrenceType = RecurrenceType.Weekly;
                                                if (row["interval"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.Interval = Convert.ToInt64(row["interval"]);
                                                }
                                                else
                                                {
                                                    a.RecurrencePattern.Interval = 1;
                                                }
                                                // Weekly uses a stored mask or builds one from the
                                                // first occurrence's span.
                                                if (row["byweek"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)Convert.ToInt32(row["byweek"]);
                                                }
                                                else
                                                {
                                                    // Sets one bit per calendar day from begin through
                                                    // end, with Sunday as bit 0. A Friday begin and a
                                                    // Sunday end give 32 + 64 + 1 = 97. A span covering
                                                    // all seven weekdays gives 127; a longer one repeats
                                                    // a weekday and exceeds 127, which is clamped.
                                                    if (end > begin)
                                                    {
                                                        DateTime dtEnd = begin;
                                                        while (dtEnd.Date <= end.Date)
                                                        {
                                                            byweek += Math.Pow(2, (int)dtEnd.DayOfWeek);
                                                            dtEnd = dtEnd.AddDays(1);
                                                        }
                                                        if (byweek > 127)
                                                        {
                                                            byweek = 127;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // When end is not after begin, only begin's weekday
                                                        // bit is set; Wednesday gives 8.
                                                        byweek = Math.Pow(2, (int)begin.DayOfWeek);
                                                    }
                                                    a.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)((int)byweek);
                                                }
                                                break;
                                            // Same handling as code 21; the stored interval is
                                            // restored, defaulting to 1 if absent.
                                            case 22:
                                                a.RecurrencePattern.RecurrenceType = RecurrenceType.Weekly;
                                                if (row["interval"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.Interval = Convert.ToInt64(row["interval"]);
                                                }
                                                else
                                                {
                                                    a.RecurrencePattern.Interval = 1;
                                                }
                                                if (row["byweek"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)Convert.ToInt32(row["byweek"]);
                                                }
                                                else
                                                {
                                                    if (end > begin)
                                                    {
                                                        DateTime dtEnd = begin;
                                                        while (dtEnd.Date <= end.Date)
                                                        {
                                                            byweek += Math.Pow(2, (int)dtEnd.DayOfWeek);
                                                            dtEnd = dtEnd.AddDays(1);
                                                        }
                                                        if (byweek > 127)
                                                        {
                                                            byweek = 127;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        byweek = Math.Pow(2, (int)begin.DayOfWeek);
                                                    }
                                                    a.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)Convert.ToInt32(byweek);
                                                }
                                                break;
                                            case 31:
                                                a.RecurrencePattern.RecurrenceType = RecurrenceType.Monthly;
                                                if (row["interval"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.Interval = Convert.ToInt64(row["interval"]);
                                                }
                                                else
                                                {
                                                    a.RecurrencePattern.Interval = 1;
                                                }
                                                // Monthly takes the stored day of month or, if none
                                                // was stored, the day of begin.
                                                if (row["bymonthday"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.DayOfMonth = Convert.ToInt64(row["bymonthday"]);
                                                }
                                                else
                                                {
                                                    a.RecurrencePattern.DayOfMonth = begin.Day;
                                                }
                                                // Both bymonthweek and byweek present means the item
                                                // was exported as MonthNth, so the type is switched
                                                // and both values are applied.
                                                if (row["bymonthweek"].ToString().Length > 0 && row["byweek"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.RecurrenceType = RecurrenceType.MonthNth;
                                                    a.RecurrencePattern.Instance = Convert.ToInt64(row["bymonthweek"]);
                                                    a.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)Convert.ToInt32(row["byweek"]);
                                                }
                                                break;
                                            case 41:
                                                a.RecurrencePattern.RecurrenceType = RecurrenceType.Yearly;
                                                // The month always comes from begin, since Export
                                                // stores no month column.
                                                a.RecurrencePattern.MonthOfYear = begin.Month;
                                                if (row["bymonthday"].ToString().Length > 0)
                                                {
                                                    a.RecurrencePattern.DayOfMonth = Convert.ToInt64(row["bymonthday"]);
                                                }
                                                else
                                                {
                                                    a.RecurrencePattern.DayOfMonth = begin.Day;
                                                }
                                                break;
                                        }
                                        // A stored repeatend other than DateTime.MinValue becomes
                                        // the pattern end date. MinValue sets the appointment's
                                        // EndDate from end instead, and DBNull sets neither.
                                        if (!Convert.IsDBNull(row["repeatend"]))
                                        {
                                            if (Convert.ToDateTime(row["repeatend"].ToString()) != DateTime.MinValue)
                                            {
                                                a.RecurrencePattern.NoEndDate = false;
                                                a.RecurrencePattern.PatternEndDate = Convert.ToDateTime(row["repeatend"].ToString());
                                            }
                                            else
                                            {
                                                a.EndDate = Convert.ToDateTime(row["end"].ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-recurring rows (repeat 0) set start and end directly
                                        // on the appointment.
                                        a.StartDate = Convert.ToDateTime(row["start"].ToString());
                                        a.EndDate = Convert.ToDateTime(row["end"].ToString());
                                    }
                                }
                                // allday and alert are converted without a DBNull check, so they
                                // must hold values in every row; Export always writes both.
                                a.AllDayEvent = Convert.ToBoolean(row["allday"]);
                                if (Convert.ToBoolean(row["alert"]))
                                {
                                    a.ReminderSet = true;
                                    // Integer division turns stored seconds into whole minutes, so
                                    // 930 gives 15; Math.Abs turns a negative result positive.
                                    a.ReminderMinutesBeforeStart = Math.Abs(Convert.ToInt32(row["alertbefore"]) / 60);
                                }
                                // Saves before reporting progress, so an interrupt after row n
                                // leaves n rows written.
                                a.Save();
                                syncEvent.Step += 1;
                                syncEvent.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportCalendar", "正在写入日程...({0}/{1})"), syncEvent.Step, syncEvent.Total);
                                if (SyncProgressEvent != null)
                                {
                                    SyncProgressEvent(this, syncEvent);
                                }
                                if (syncEvent.Interrupt)
                                {
                                    return false;
                                }
                                Application.DoEvents();
                            }
                            // Cancel is checked only after the loop, so a cancelled import has
                            // still saved every row but returns false.
                            if (!syncEvent.Cancel)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
