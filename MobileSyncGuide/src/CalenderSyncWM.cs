/*
 * Copies the calendar of a connected Windows Mobile device into one serialized DataTable file, and
 * writes that file's rows back to the device as appointments. The constructor fixes the file path,
 * and CalenderTable defines the column layout that both directions share. Export reads every
 * device appointment into rows and serializes the table; Import deserializes it and saves each row
 * as a new appointment item. Both directions raise SyncProgress once per item, let a handler stop
 * the run through Interrupt or Cancel, and pump the message loop so the window keeps responding.
 * Import also appends a count summary to the caller's info string.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Management;
using System.Linq;
using System.Text;
using WindowsMobile;


namespace MobileSyncGuide
{
    /// <summary>
    /// Calendar synchronization / WindowsMobile
    /// </summary>
    public class CalenderSyncWM : SyncInterface
    {
        #region members

        #region private
        /// <summary>
        /// Mobile device connection is successful
        /// </summary>
        private WindowsMobile.Device mobile = null;

        /// <summary>
        /// Calendar information file path
        /// </summary>
        private string tmpFolder = string.Empty; 
        #endregion

        #region events
        /// <summary>
        /// Sync progress event
        /// </summary>
        public event EventHandler<SyncProgressEventArgs> SyncProgress;

        /// <summary>
        /// Sync complete event
        /// </summary>
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted; 
        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mobile">Mobile device，WindowsMobile.Device object instance</param>
        /// <param name="tmpFolder">Folder holding the calendar file</param>
        public CalenderSyncWM(WindowsMobile.Device mobile, string tmpFolder)
        {
            // The device is stored as given and not checked here; if it is null or disconnected,
            // Export and Import do nothing and return false.
            this.mobile = mobile;
            // The field named tmpFolder holds the full path of the data file, not a folder: the
            // given folder joined with a fixed file name. Export and Import of one instance
            // therefore write and read the same file.
            this.tmpFolder = Path.Combine(tmpFolder, "calendar.dat");
        }

        #endregion

        #region CalenderDataTable

        /// <summary>
        /// Builds the empty schema that serves as the file format. Export fills rows of this shape,
        /// and Import reads the columns back by these exact names and casts them to these types.
        /// Keep each name spelled exactly as here and each type unchanged, or files written earlier
        /// stop matching.
        /// </summary>
        private DataTable CalenderTable()
        {
            DataTable table = new DataTable();
            table.TableName = "CalenderRecord";
            // ItemID holds the key of the appointment in the device collection; Import uses it
            // only to reuse an ID that the device already holds.
            table.Columns.Add("ItemID", Type.GetType("System.Int64"));//ItemID
            table.Columns.Add("Subjict", Type.GetType("System.String"));//Subjict
            table.Columns.Add("Location", Type.GetType("System.String"));//Location
            table.Columns.Add("StartTime", Type.GetType("System.DateTime"));//StartTime
            table.Columns.Add("EndTime", Type.GetType("System.DateTime"));//EndTime
            // The flag columns AllDayEvent, IsRecurring, NoEndDate and ReminderSet store booleans
            // as 0 or 1 through Convert.ToInt32. Import turns them back with Convert.ToBoolean,
            // where any nonzero value counts as true.
            table.Columns.Add("AllDayEvent", Type.GetType("System.Int32"));//AllDayEvent
            table.Columns.Add("IsRecurring", Type.GetType("System.Int32"));//IsRecurring
            table.Columns.Add("NoEndDate", Type.GetType("System.Int32"));//NoEndDate            
            // RecurrenceType stores the recurrence enum as its integer value, so the numbers of
            // that enum must stay stable for saved files to read back correctly.
            table.Columns.Add("RecurrenceType", Type.GetType("System.Int32"));//RecurrenceType
            table.Columns.Add("ReminderSet", Type.GetType("System.Int32"));//ReminderSet
            // Reminder holds the minutes before start and stays DBNull unless the appointment has
            // a reminder set.
            table.Columns.Add("Reminder", Type.GetType("System.Int32"));//Reminder
            table.Columns.Add("BusyStatus", Type.GetType("System.Int32"));//BusyStatus
            table.Columns.Add("Sensitivity", Type.GetType("System.Int32"));//Sensitivity
            table.Columns.Add("Categorices", Type.GetType("System.String"));//Categorices
            table.Columns.Add("Recipients", Type.GetType("System.String"));//Recipients
            table.Columns.Add("Body", Type.GetType("System.String"));//Body
            // Interval through MonthOfYear are filled only for the fields that the Export switch
            // copies for the item's recurrence type; the others stay DBNull. Import detects DBNull
            // by its empty ToString text.
            table.Columns.Add("Interval", Type.GetType("System.Int64"));//Interval
            table.Columns.Add("Instance", Type.GetType("System.Int64"));//Instance            
            table.Columns.Add("DayOfWeek", Type.GetType("System.Int32"));//DayOfWeek
            table.Columns.Add("DayOfMonth", Type.GetType("System.Int64"));//DayOfMonth
            table.Columns.Add("MonthOfYear", Type.GetType("System.Int64"));//MonthOfYear

            return table;
        }

        #endregion

        #region Export

        /// <summary>
        /// Copy（Backup）information to file。
        /// </summary>  
        public bool Export()
        {
            
                // Without a connected device nothing is read and false is returned, the same
                // result as a failed write.
                if (mobile != null && mobile.IsConnected)
                {

                    // These two locals live across the whole loop. Each recurring item overwrites
                    // startDate, but endDate changes only when an end value is found. A recurring
                    // item with an end date but neither PatternEndDate nor EndDate keeps the
                    // endDate of the previous recurring item, or this initial value if none came
                    // before.
                    DateTime startDate = Convert.ToDateTime("1900-01-01");

                    DateTime endDate = Convert.ToDateTime("3000-12-31");

                    // The collection is cleared and then reloaded, with IsBatchAdd switched on
                    // only around GetAllAppointment, so the rows come from this load alone and not
                    // from entries left by an earlier call. Import repeats the same sequence.
                    AppointmentCollection appuntCollection = AppointmentCollection.GetInstantiated();
                    appuntCollection.Clear();
                    appuntCollection.IsBatchAdd = true;
                    appuntCollection.GetAllAppointment(true);
                    appuntCollection.IsBatchAdd = false;

                    DataTable dt = new DataTable();
                    dt = this.CalenderTable();

                    // An empty calendar skips both the loop and the write, so false is returned
                    // and any file from an earlier export is left untouched.
                    if (appuntCollection.Count > 0)
                    {

                        // Step starts at 0 and Total is the appointment count, and Step rises
                        // after each row is added. With 40 appointments the reports run 1/40
                        // through 40/40. The same object is reused for every report, so flags set
                        // by a handler persist.
                        SyncProgressEventArgs progressEvent = new SyncProgressEventArgs(0, appuntCollection.Count, string.Empty);

                        // Each entry is a key/value pair: the key becomes ItemID, and the value is
                        // the appointment whose fields fill the row.
                        foreach (var app in appuntCollection)
                        {

                            DataRow dr = dt.NewRow();
                            dr["ItemID"] = app.Key;
                            dr["Subjict"] = app.Value.Subject;
                            dr["Location"] = app.Value.Location;
                            // A recurring item takes its start and end from its recurrence
                            // pattern, so its row spans the whole series. A non-recurring row
                            // copies the item's own start and end.
                            if (app.Value.IsRecurring)
                            {
                                DateTime begindate = app.Value.RecurrencePattern.PatternStartDate.Value;
                                DateTime begintime = app.Value.RecurrencePattern.StartTime.Value;
                                // The date comes from PatternStartDate and the time of day from
                                // StartTime; fractions of a second are dropped. For example, a
                                // pattern starting on day D with StartTime 08:15:30.500 gives D at
                                // 08:15:30.
                                startDate = new DateTime(begindate.Year, begindate.Month, begindate.Day, begintime.Hour, begintime.Minute, begintime.Second);

                                // For a series with an end date the pattern's end is preferred. An
                                // open-ended series falls to the else branch and uses the item's
                                // own EndDate.
                                if (!app.Value.RecurrencePattern.NoEndDate)
                                {
                                    // If PatternEndDate is null, the item's own EndDate is used.
                                    if (app.Value.RecurrencePattern.PatternEndDate != null)
                                    {
                                        DateTime enddate = app.Value.RecurrencePattern.PatternEndDate.Value;
                                        DateTime endtime = app.Value.RecurrencePattern.EndTime.Value;
                                        // Like the start, the series end joins the date of
                                        // PatternEndDate with the time of EndTime. Import splits
                                        // it again: PatternEndDate gets the date part and EndTime
                                        // the full value.
                                        endDate = new DateTime(enddate.Year, enddate.Month, enddate.Day, endtime.Hour, endtime.Minute, endtime.Second);
                                    }
                                    else if (app.Value.EndDate != null)
                                    {
                                        endDate = app.Value.EndDate.Value;
                                    }

                                }
                                else
                                {

                                    // For an open-ended series the item's EndDate is stored as the
                                    // end. Import, seeing NoEndDate set, writes it back to both
                                    // EndDate and the pattern's EndTime.
                                    endDate = app.Value.EndDate.Value;
                                }
                                dr["StartTime"] = startDate;
                                dr["EndTime"] = endDate;
                                // Non-recurring entries store -1. Import leaves it out, and no
                                // switch case matches it.
                                dr["RecurrenceType"] = Convert.ToInt32(app.Value.RecurrencePattern.RecurrenceType);


                            }
                            else
                            {
                                // Non-recurring rows keep the item's own start and end exactly as
                                // the device reports them.
                                dr["StartTime"] = app.Value.StartDate.Value;
                                dr["EndTime"] = app.Value.EndDate.Value;
                                dr["RecurrenceType"] = -1;
                            }


                            dr["AllDayEvent"] = Convert.ToInt32(app.Value.AllDayEvent);
                            dr["IsRecurring"] = Convert.ToInt32(app.Value.IsRecurring);
                            // NoEndDate is read from the pattern of every item, recurring or not,
                            // so the column holds a value in all rows.
                            dr["NoEndDate"] = Convert.ToInt32(app.Value.RecurrencePattern.NoEndDate);

                            // Only the pattern fields that apply to each type are copied, and any
                            // type without a case leaves those columns DBNull. DayOfWeekmask is
                            // stored only when some day bit is set, so an empty mask stays DBNull
                            // and Import leaves the new item's mask unchanged.
                            switch (app.Value.RecurrencePattern.RecurrenceType)
                            {
                                case RecurrenceType.DAILY:
                                    if ((app.Value.RecurrencePattern.Interval).ToString() != string.Empty)
                                    {
                                        dr["Interval"] = app.Value.RecurrencePattern.Interval;
                                    }
                                    if (app.Value.RecurrencePattern.DayOfWeekmask != 0)
                                    {
                                        dr["DayOfWeek"] = (int)app.Value.RecurrencePattern.DayOfWeekmask;
                                    }
                                    break;
                                case RecurrenceType.WEEKLY:
                                    // WEEKLY is the one case that stores Interval only when it is
                                    // nonzero. An interval of 0 stays DBNull, and Import then
                                    // leaves the interval of the new item alone.
                                    if (app.Value.RecurrencePattern.Interval != 0)
                                    {
                                        dr["Interval"] = app.Value.RecurrencePattern.Interval;

                                    }
                                    if (app.Value.RecurrencePattern.DayOfWeekmask != 0)
                                    {
                                        dr["DayOfWeek"] = (int)app.Value.RecurrencePattern.DayOfWeekmask;
                                    }
                                    break;
                                case RecurrenceType.MONTHLY:
                                    if ((app.Value.RecurrencePattern.Interval).ToString() != string.Empty)
                                    {
                                        dr["Interval"] = app.Value.RecurrencePattern.Interval;
                                    }
                                    if (app.Value.RecurrencePattern.DayOfWeekmask != 0)
                                    {
                                        dr["DayOfWeek"] = (int)app.Value.RecurrencePattern.DayOfWeekmask;
                                    }
                                    if ((app.Value.RecurrencePattern.DayOfMonth).ToString() != string.Empty)
                                    {
                                        dr["DayOfMonth"] = app.Value.RecurrencePattern.DayOfMonth;
                                    }

                                    break;
                                case RecurrenceType.YEARLY_NTH_DAY:
                                    if ((app.Value.RecurrencePattern.Interval).ToString() != string.Empty)
                                    {
                                        dr["Interval"] = app.Value.RecurrencePattern.Interval;

                                    }
                                    if ((app.Value.RecurrencePattern.Instance).ToString() != string.Empty)
                                    {
                                        dr["Instance"] = app.Value.RecurrencePattern.Instance;
                                    }
                                    if (app.Value.RecurrencePattern.DayOfWeekmask != 0)
                                    {
                                        dr["DayOfWeek"] = (int)app.Value.RecurrencePattern.DayOfWeekmask;
                                    }
                                    break;
                                // YEARLY rows carry DayOfMonth and MonthOfYear but no Interval, so
                                // Import never sets Interval for this type.
                                case RecurrenceType.YEARLY:

                                    if ((app.Value.RecurrencePattern.DayOfMonth).ToString() != string.Empty)
                                    {
                                        dr["DayOfMonth"] = app.Value.RecurrencePattern.DayOfMonth;
                                    }
                                    if ((app.Value.RecurrencePattern.MonthOfYear).ToString() != string.Empty)
                                    {
                                        dr["MonthOfYear"] = app.Value.RecurrencePattern.MonthOfYear;
                                    }
                                    break;
                                case RecurrenceType.EVERY_WEEKDAY:
                                    if ((app.Value.RecurrencePattern.Interval).ToString() != string.Empty)
                                    {
                                        dr["Interval"] = app.Value.RecurrencePattern.Interval;

                                    }
                                    if (app.Value.RecurrencePattern.DayOfWeekmask != 0)
                                    {
                                        dr["DayOfWeek"] = (int)app.Value.RecurrencePattern.DayOfWeekmask;
                                    }
                                    if ((app.Value.RecurrencePattern.DayOfMonth).ToString() != string.Empty)
                                    {
                                        dr["DayOfMonth"] = app.Value.RecurrencePattern.DayOfMonth;
                                    }
                                    if (app.Value.RecurrencePattern.MonthOfYear.ToString() != string.Empty)
                                    {
                                        dr["MonthOfYear"] = app.Value.RecurrencePattern.MonthOfYear;
                                    }

                                    break;
                                case RecurrenceType.NONE:
                                    break;
                            }

                            // The ReminderSet flag is stored for every row, but the minutes only
                            // when it is set. Import reads Reminder only when the flag is nonzero,
                            // so it never converts a DBNull there.
                            dr["ReminderSet"] = Convert.ToInt32(app.Value.ReminderSet);
                            // BusyStatus and Sensitivity are stored as enum integers, and Import
                            // casts them straight back to olBusyStatus and olSensitivity, so those
                            // numbers must not change.
                            dr["BusyStatus"] = (int)app.Value.BusyStatus;

                            if (app.Value.ReminderSet)
                            {
                                dr["Reminder"] = app.Value.ReminderMinutesBeforeStart;
                            }

                            dr["Sensitivity"] = (int)app.Value.Sensitivity;
                            // Text fields are copied as they are. Import skips empty ones, so the
                            // new item keeps its own defaults for those fields.
                            dr["Categorices"] = app.Value.Categories;
                            dr["Recipients"] = app.Value.Recipients;
                            dr["Body"] = app.Value.Body;
                            dt.Rows.Add(dr);
                            
                            
                                // Interrupt from a handler ends Export at once with false. The
                                // rows gathered so far are discarded and no file is written.
                                progressEvent.Step += 1;                            
                                progressEvent.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportCalendar", "正在读取日程...({0}/{1})"), progressEvent.Step, progressEvent.Total);
                                if (SyncProgress != null) SyncProgress(this, progressEvent);
                                if (progressEvent.Interrupt) {
                                    return false;                                
                                }
                                // DoEvents processes pending window messages, so the progress
                                // display repaints and a stop request can be handled in the middle
                                // of the loop. UI handlers may run while this method is still
                                // inside the loop.
                                Application.DoEvents();
                            
                        }

                        // Cancel works differently from Interrupt: the loop has already finished,
                        // and only the file write is skipped before false is returned.
                        if (!progressEvent.Cancel)
                        {
                            // The result of Common.Serialize decides the return value: a failed
                            // write gives false.
                            bool success = Common.Serialize<System.Data.DataTable>(this.tmpFolder, dt);
                            if (success)
                            {
                                return true;
                            }
                        }
                    }

                }
           
            return false;
        }

        #endregion

        #region Import

        /// <summary>
        /// Reading information from file to paste
        /// </summary>
        /// <param name="info">Obtain the results for each in-process</param>
        public bool Import(ref string info)
        {
            
                // Without a connected device, Import returns false and leaves info unchanged.
                if (mobile != null && mobile.IsConnected)
                {
                    int success = 0;
                    int count = 0;

                    // A missing file is reported as zero items in the same four-part shape as a
                    // normal run: the localized label followed by -0-0-0|. Import then returns
                    // false.
                    if (!File.Exists(this.tmpFolder))
                    {
                        count = 0;
                        string strSuccess = string.Format( LanguageManager.GetInstance().GetString("SyncCalendar.Text", "日程")+"-{0}-{1}-", success, count);
                        string strCount = string.Empty;

                        strCount = string.Format("{0}|", count);

                        info += strSuccess + strCount;

                        return false;
                    }

                    // The whole table is read back at once, and its columns must match the ones
                    // built by CalenderTable.
                    DataTable dt = Common.Deserialize<System.Data.DataTable>(this.tmpFolder);

                    // The device collection is reloaded here only so that ContainsKey can check
                    // saved IDs against the items currently on the device.
                    AppointmentCollection appuntCollection = AppointmentCollection.GetInstantiated();
                    appuntCollection.Clear();
                    appuntCollection.IsBatchAdd = true;
                    appuntCollection.GetAllAppointment(true);
                    appuntCollection.IsBatchAdd = false;

                    

                    // The using block disposes the deserialized table when it ends, including on
                    // the early return taken when Interrupt is set.
                    using (DataTable dataTable = dt)
                    {

                        // Total is the number of file rows, and Step counts every row whether or
                        // not it saved.
                        SyncProgressEventArgs progressEvent = new SyncProgressEventArgs(0, dt.Rows.Count, string.Empty);

                        foreach (DataRow dr in dt.Rows)
                        {

                            #region Import
                            // Each row is built and saved inside its own try. Any exception, such
                            // as a bad cast, a missing value or a failing Save, counts that row as
                            // failed and moves on instead of ending the import.
                            try
                            {
                                // NewAppointment supplies a fresh item for every row; no existing
                                // device item is looked up or edited here.
                                AppointmentItem appItem = appuntCollection.NewAppointment();

                                // The saved ID is reused only when the device already holds an
                                // item with that key. Any other row keeps the ID that
                                // NewAppointment assigned.
                                if (!string.IsNullOrEmpty(dr["ItemID"].ToString()) && appuntCollection.ContainsKey(Convert.ToInt64(dr["ItemID"].ToString())))
                                {
                                    appItem.ItemID = Convert.ToInt64(dr["ItemID"].ToString());
                                }

                                appItem.Subject = dr["Subjict"].ToString();

                                appItem.Location = dr["Location"].ToString();

                                // This mirrors Export: for a recurring row, StartTime and EndTime
                                // hold the series start and end, and they are split back into the
                                // pattern's date and time fields.
                                if (Convert.ToBoolean(dr["IsRecurring"]))
                                {
                                    appItem.IsRecurring = true;
                                    // PatternStartDate gets only the date and StartTime the full
                                    // value, and the item's StartDate is set to that same full
                                    // value so that the item and the pattern agree.
                                    appItem.RecurrencePattern.PatternStartDate = Convert.ToDateTime(dr["StartTime"].ToString()).Date;
                                    appItem.RecurrencePattern.StartTime = Convert.ToDateTime(dr["StartTime"].ToString());
                                    appItem.StartDate = appItem.RecurrencePattern.StartTime;
                                    // When NoEndDate is DBNull, neither end branch runs, and the
                                    // recurring item keeps whatever end values a new item starts
                                    // with.
                                    if (!Convert.IsDBNull(dr["NoEndDate"]))
                                    {
                                        if (!Convert.ToBoolean(dr["NoEndDate"]))
                                        {
                                            appItem.RecurrencePattern.NoEndDate = false;
                                            appItem.RecurrencePattern.PatternEndDate = Convert.ToDateTime(dr["EndTime"].ToString()).Date;
                                            appItem.RecurrencePattern.EndTime = Convert.ToDateTime(dr["EndTime"].ToString());
                                        }
                                        else
                                        {
                                            // An open-ended series gets the stored end as the
                                            // item's EndDate, and the pattern's EndTime is set to
                                            // match it.
                                            appItem.RecurrencePattern.NoEndDate = true;
                                            appItem.EndDate = Convert.ToDateTime(dr["EndTime"].ToString());
                                            appItem.RecurrencePattern.EndTime = appItem.EndDate;
                                        }
                                    }
                                               
                                }
                                else
                                {
                                    // A non-recurring row sets only the item's own dates;
                                    // recurrence fields keep their defaults.
                                    appItem.StartDate = Convert.ToDateTime(dr["StartTime"].ToString());
                                    appItem.EndDate = Convert.ToDateTime(dr["EndTime"].ToString());
                                }

                                appItem.AllDayEvent = Convert.ToBoolean(dr["AllDayEvent"]);

                                // A reminder is applied only when the flag is nonzero. A zero flag
                                // leaves the new item's reminder setting at its default instead of
                                // clearing it.
                                if (Convert.ToBoolean(dr["ReminderSet"]))
                                {
                                    appItem.ReminderSet = true;
                                    appItem.ReminderMinutesBeforeStart = Convert.ToInt32(dr["Reminder"].ToString());
                                }

                                // Only a recurring row has a type: the -1 of the others is left out.
                                if (appItem.IsRecurring && dr["RecurrenceType"].ToString() != string.Empty)
                                {
                                    appItem.RecurrencePattern.RecurrenceType = (RecurrenceType)Convert.ToInt32(dr["RecurrenceType"].ToString());
                                }

                                // The switch reads the type from the row, not from the item. It
                                // unboxes the stored Int32 straight to the enum, so a DBNull here
                                // throws and the row counts as failed.
                                switch ((RecurrenceType)dr["RecurrenceType"])
                                {
                                    case RecurrenceType.DAILY:
                                        // Each pattern field is copied only when the row holds a
                                        // value, which DBNull's empty text reveals. The long casts
                                        // rely on the Int64 column types that CalenderTable gives
                                        // Interval, Instance, DayOfMonth and MonthOfYear.
                                        if (dr["Interval"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.Interval = (long)dr["Interval"];
                                        }
                                        if (dr["DayOfWeek"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)dr["DayOfWeek"];
                                        }
                                        break;
                                    case RecurrenceType.WEEKLY:
                                        if (dr["Interval"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.Interval = (long)dr["Interval"];
                                        }
                                        if (dr["DayOfWeek"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)dr["DayOfWeek"];
                                        }
                                        break;
                                    case RecurrenceType.MONTHLY:
                                        if (dr["Interval"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.Interval = (long)dr["Interval"];
                                        }
                                        if (dr["DayOfWeek"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)dr["DayOfWeek"];
                                        }
                                        if (dr["DayOfMonth"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfMonth = (long)dr["DayOfMonth"];
                                        }

                                        break;
                                    case RecurrenceType.YEARLY_NTH_DAY:
                                        if (dr["Interval"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.Interval = (long)dr["Interval"];
                                        }
                                        if (dr["Instance"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.Instance = (long)dr["Instance"];
                                        }
                                        if (dr["DayOfWeek"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)dr["DayOfWeek"];
                                        }
                                        break;
                                    case RecurrenceType.YEARLY:

                                        if (dr["DayOfMonth"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfMonth = (long)dr["DayOfMonth"];
                                        }
                                        if (dr["MonthOfYear"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.MonthOfYear = (long)dr["MonthOfYear"];
                                        }
                                        break;
                                    case RecurrenceType.EVERY_WEEKDAY:
                                        if (dr["Interval"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.Interval = (long)dr["Interval"];
                                        }
                                        if (dr["DayOfWeek"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)dr["DayOfWeek"];
                                        }
                                        if (dr["DayOfMonth"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.DayOfMonth = (long)dr["DayOfMonth"];
                                        }
                                        if (dr["MonthOfYear"].ToString().Length > 0)
                                        {
                                            appItem.RecurrencePattern.MonthOfYear = (long)dr["MonthOfYear"];
                                        }
                                        break;
                                    case RecurrenceType.NONE:
                                        break;
                                }

                                // BusyStatus and Sensitivity pass through ToString and
                                // Convert.ToInt32, so an empty value here throws and the row
                                // counts as failed.
                                int iBusyStatus = Convert.ToInt32(dr["BusyStatus"].ToString());
                                olBusyStatus busystatus = (olBusyStatus)iBusyStatus;
                                appItem.BusyStatus = busystatus;

                                int iSensitivity = Convert.ToInt32(dr["Sensitivity"].ToString());
                                olSensitivity Sensitivity = (olSensitivity)iSensitivity;
                                appItem.Sensitivity = Sensitivity;

                                if (dr["Categorices"].ToString().Length > 0)
                                {
                                    appItem.Categories = dr["Categorices"].ToString();
                                }
                                if (dr["Recipients"].ToString().Length > 0)
                                {
                                    appItem.Recipients = dr["Recipients"].ToString();
                                }
                                if (dr["Body"].ToString().Length > 0)
                                {
                                    appItem.Body = dr["Body"].ToString();
                                }

                                // Save is the only write to the device. A row that throws before
                                // this point leaves nothing on the device for that row.
                                appItem.Save();
                            }
                            catch
                            {
                                // count tallies failed rows only, and it feeds the summary
                                // computed after the loop.
                                count += 1;
                            }
                            #endregion
                                // Step rises for every row, whether it saved or failed, so the
                                // progress reaches Total even when rows fail.
                                progressEvent.Step += 1;
                                progressEvent.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportCalendar", "正在写入日程...({0}/{1})"), progressEvent.Step, progressEvent.Total);
                                if (SyncProgress != null) SyncProgress(this, progressEvent);
                                if (progressEvent.Interrupt)
                                {
                                    // Interrupt returns false without appending to info, although
                                    // the rows already saved stay on the device.
                                    return false;
                                }
                                Application.DoEvents();

                        }

                        // On Cancel every row has already been attempted and saved; only the
                        // summary is skipped, and false is returned.
                        if (!progressEvent.Cancel)
                        {
                            // Successes are derived as the total minus the failures: 25 rows with
                            // 3 failures gives 22.
                            success = progressEvent.Total - count;

                            // The entry is the localized label followed by -total-success-failed|.
                            // With 25 rows and 3 failures it ends in -25-22-3|. It is appended to
                            // info rather than replacing it, so one string can gather several
                            // entries.
                            string strSuccess = string.Format(LanguageManager.GetInstance().GetString("SyncCalendar.Text", "日程") + "-{0}-{1}-", progressEvent.Total, success);
                            string strCount = string.Empty;

                            strCount = string.Format("{0}|", count);

                            info += strSuccess + strCount;

                            return true;
                        }
                    }
                }

            // This point is reached when no device is connected or after a Cancel.
            return false;
        }

        #endregion

    }
}
