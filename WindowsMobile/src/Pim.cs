using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsMobile
{
    /// <summary>
    /// The calendar, tasks, call log and programs of the device, kept by the agent as records:
    /// a record is a byte array of texts, one a field; a Find function answers with the records,
    /// a Work function takes one (or, for the call log, several) and answers with its id.
    /// Times are written yyyy-MM-dd HH:mm:ss ("" for none), flags 1 or 0, kinds as numbers.
    /// </summary>
    internal static class Records
    {
        /// <summary>
        /// Sends the function with no payload and splits the reply into records, each a byte array
        /// of strings read until it runs out. An empty reply gives an empty list, and a record with
        /// no cells gives an empty array. Cells are used by position, so the agent's field order is
        /// the contract.
        /// </summary>
        public static List<string[]> Find(Function function)
        {
            List<string[]> rows = new List<string[]>();
            byte[] reply = Device.Instance.Command.Invoke(function, null, true);
            ByteReader reader = new ByteReader(ref reply);
            while (!reader.IsEnd)
            {
                byte[] record = reader.ReadByteArray();
                ByteReader cells = new ByteReader(ref record);
                List<string> row = new List<string>();
                while (!cells.IsEnd)
                {
                    row.Add(cells.ReadString());
                }
                rows.Add(row.ToArray());
            }
            return rows;
        }

        /// <summary>
        /// Each row goes out as one byte array of string cells, and all rows go in one request. The
        /// first four reply bytes are read as the id; a reply that is null or shorter than four
        /// bytes yields 0.
        /// </summary>
        public static int Save(Function function, params string[][] rows)
        {
            ByteWriter writer = new ByteWriter();
            foreach (string[] row in rows)
            {
                ByteWriter cells = new ByteWriter();
                foreach (string cell in row)
                {
                    // A null cell is sent as "" so every later field keeps its position; the
                    // reader indexes cells by number.
                    cells.Write(cell ?? string.Empty);
                }
                writer.Write(cells.Buffer);
            }
            byte[] reply = Device.Instance.Command.Invoke(function, writer.Buffer);
            // BitConverter uses the machine's byte order, so the reply bytes 2A 00 00 00 give 42
            // on a little-endian machine.
            return reply != null && reply.Length >= 4 ? BitConverter.ToInt32(reply, 0) : 0;
        }

        public static string Time(DateTime? time)
        {
            // The invariant culture and the 24-hour HH keep the text the same whatever the PC's
            // culture; null becomes "".
            return time.HasValue ? time.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : string.Empty;
        }

        public static DateTime? Time(string text)
        {
            // "" reads back as null. Any other text that does not parse throws FormatException.
            return text.Length > 0 ? DateTime.Parse(text, CultureInfo.InvariantCulture) : (DateTime?)null;
        }

        public static string Flag(bool value)
        {
            return value ? "1" : "0";
        }
    }

    /// <summary>
    /// How an item repeats; the calendar's two readers name the same kinds in two ways.
    /// </summary>
    public enum RecurrenceType
    {
        /// <summary>
        /// Paired names share one value, so both spellings cast to the same number. ToString on
        /// such a value may return either name. MonthNth, YEARLY_NTH_DAY and EVERY_WEEKDAY have
        /// only one name each.
        /// </summary>
        None = 0,
        NONE = None,
        Daily = 1,
        DAILY = Daily,
        Weekly = 2,
        WEEKLY = Weekly,
        Monthly = 3,
        MONTHLY = Monthly,
        MonthNth = 4,
        Yearly = 5,
        YEARLY = Yearly,
        YEARLY_NTH_DAY = 6,
        EVERY_WEEKDAY = 7,
    }

    /// <summary>
    /// Bits combine, so Monday, Wednesday and Friday give 2 + 8 + 32 = 42.
    /// </summary>
    [Flags]
    public enum OlDaysOfWeek
    {
        olSunday = 1,
        olMonday = 2,
        olTuesday = 4,
        olWednesday = 8,
        olThursday = 16,
        olFriday = 32,
        olSaturday = 64,
    }

    /// <summary>
    /// Sent as the ordinal, 0 to 3.
    /// </summary>
    public enum olBusyStatus
    {
        olFree,
        olTentative,
        olBusy,
        olOutOfOffice,
    }

    public enum OlSensitivity
    {
        olNormal,
        olPersonal,
        olPrivate,
        olConfidential,
    }

    public enum OlImportance
    {
        olImportanceLow,
        olImportanceNormal,
        olImportanceHigh,
    }

    public class RecurrencePattern
    {
        public RecurrenceType RecurrenceType;
        public long Interval;
        public long DayOfMonth;
        public long Instance;
        public long MonthOfYear;
        public OlDaysOfWeek DayOfWeekmask;
        public DateTime? PatternStartDate;
        public DateTime? StartTime;
        public DateTime? EndTime;
        public DateTime? PatternEndDate;
        public bool NoEndDate = true;

        /// <summary>
        /// Always 11 cells, in the order From reads them at at..at+10; changing one side means
        /// changing the other.
        /// </summary>
        internal string[] Cells()
        {
            return new[] { ((int)RecurrenceType).ToString(), Interval.ToString(), DayOfMonth.ToString(), Instance.ToString(), MonthOfYear.ToString(),
                ((int)DayOfWeekmask).ToString(), Records.Time(PatternStartDate), Records.Time(StartTime), Records.Time(EndTime), Records.Time(PatternEndDate), Records.Flag(NoEndDate) };
        }

        /// <summary>
        /// Throws if fewer than at + 11 cells arrive or a number cell does not parse. Only "1" sets
        /// NoEndDate.
        /// </summary>
        internal static RecurrencePattern From(string[] cells, int at)
        {
            return new RecurrencePattern
            {
                RecurrenceType = (RecurrenceType)int.Parse(cells[at]),
                Interval = long.Parse(cells[at + 1]),
                DayOfMonth = long.Parse(cells[at + 2]),
                Instance = long.Parse(cells[at + 3]),
                MonthOfYear = long.Parse(cells[at + 4]),
                DayOfWeekmask = (OlDaysOfWeek)int.Parse(cells[at + 5]),
                PatternStartDate = Records.Time(cells[at + 6]),
                StartTime = Records.Time(cells[at + 7]),
                EndTime = Records.Time(cells[at + 8]),
                PatternEndDate = Records.Time(cells[at + 9]),
                NoEndDate = cells[at + 10] == "1",
            };
        }
    }

    public class AppointmentItem
    {
        public long ItemID;
        public string Subject;
        public string Location;
        public string Body;
        public string Categories;
        public string Recipients;
        public bool IsRecurring;
        public bool AllDayEvent;
        public bool ReminderSet;
        public DateTime? StartDate;
        public DateTime? EndDate;
        public int ReminderMinutesBeforeStart;
        public olBusyStatus BusyStatus;
        public olSensitivity Sensitivity;
        public RecurrencePattern RecurrencePattern = new RecurrencePattern();

        /// <summary>
        /// Writes the appointment to the device: a new one (ItemID 0) gets its id.
        /// </summary>
        public void Save()
        {
            // Cells 0 to 13 are the appointment fields and 14 to 24 are the pattern, matching
            // From. A reply without an id sets ItemID to 0, so the next Save sends the item as a
            // new one.
            ItemID = Records.Save(Function.AppointmentWork, new[] { ItemID.ToString(), Subject, Location, Body, Categories, Recipients, Records.Flag(IsRecurring),
                Records.Flag(AllDayEvent), Records.Flag(ReminderSet), Records.Time(StartDate), Records.Time(EndDate), ReminderMinutesBeforeStart.ToString(),
                ((int)BusyStatus).ToString(), ((int)Sensitivity).ToString() }.Concat(RecurrencePattern.Cells()).ToArray());
        }

        /// <summary>
        /// Reads the 25 cells written by Save, in the same positions.
        /// </summary>
        internal static AppointmentItem From(string[] cells)
        {
            return new AppointmentItem
            {
                ItemID = long.Parse(cells[0]), Subject = cells[1], Location = cells[2], Body = cells[3], Categories = cells[4], Recipients = cells[5],
                IsRecurring = cells[6] == "1", AllDayEvent = cells[7] == "1", ReminderSet = cells[8] == "1", StartDate = Records.Time(cells[9]),
                EndDate = Records.Time(cells[10]), ReminderMinutesBeforeStart = int.Parse(cells[11]), BusyStatus = (olBusyStatus)int.Parse(cells[12]),
                Sensitivity = (olSensitivity)int.Parse(cells[13]), RecurrencePattern = RecurrencePattern.From(cells, 14),
            };
        }
    }

    /// <summary>
    /// The device's appointments by their ids.
    /// </summary>
    public class AppointmentCollection : Dictionary<long, AppointmentItem>
    {
        private static readonly AppointmentCollection instance = new AppointmentCollection();

        public static AppointmentCollection GetInstantiated()
        {
            return instance;
        }

        /// <summary>
        /// While set, the appointments read are added to the collection, else it holds the last
        /// ones read only.
        /// </summary>
        public bool IsBatchAdd { get; set; }

        public List<AppointmentItem> GetAllAppointment()
        {
            return GetAllAppointment(false);
        }

        /// <summary>
        /// The device's appointments; keep puts them in this collection too.
        /// </summary>
        public List<AppointmentItem> GetAllAppointment(bool keep)
        {
            List<AppointmentItem> all = Records.Find(Function.FindAllAppointment).Select(AppointmentItem.From).ToList();
            // With keep false the collection is left as it was.
            if (keep)
            {
                if (!IsBatchAdd)
                {
                    Clear();
                }
                foreach (AppointmentItem item in all)
                {
                    // Uses the indexer rather than Add, so a repeated id replaces the earlier item
                    // instead of throwing.
                    this[item.ItemID] = item;
                }
            }
            return all;
        }

        public AppointmentItem NewAppointment()
        {
            return new AppointmentItem();
        }
    }

    public class Task
    {
        public int ItemID;
        public string Subject;
        public string Body;
        public DateTime? StartDate;
        public DateTime? DueDate;
        public DateTime? ReminderTime;
        public bool IsRecurring;
        public bool ReminderSet;
        public bool Complete;
        public OlSensitivity Sensitivity;
        public OlImportance Importance;
        public RecurrencePattern RecurrencePattern = new RecurrencePattern();

        public void Save()
        {
            // Only the pattern's RecurrenceType goes out, as cell 11. The other pattern fields are
            // not sent, and GetAllTask reads only the type back.
            ItemID = Records.Save(Function.TaskWork, new[] { ItemID.ToString(), Subject, Body, Records.Time(StartDate), Records.Time(DueDate), Records.Time(ReminderTime),
                Records.Flag(IsRecurring), Records.Flag(ReminderSet), Records.Flag(Complete), ((int)Sensitivity).ToString(), ((int)Importance).ToString(),
                ((int)RecurrencePattern.RecurrenceType).ToString() });
        }
    }

    public class TaskCollection
    {
        private static readonly TaskCollection instance = new TaskCollection();

        public static TaskCollection GetInstantiated()
        {
            return instance;
        }

        public List<Task> GetAllTask()
        {
            return Records.Find(Function.FindAllTask).Select(c => new Task
            {
                ItemID = int.Parse(c[0]), Subject = c[1], Body = c[2], StartDate = Records.Time(c[3]), DueDate = Records.Time(c[4]), ReminderTime = Records.Time(c[5]),
                IsRecurring = c[6] == "1", ReminderSet = c[7] == "1", Complete = c[8] == "1", Sensitivity = (OlSensitivity)int.Parse(c[9]),
                Importance = (OlImportance)int.Parse(c[10]), RecurrencePattern = new RecurrencePattern { RecurrenceType = (RecurrenceType)int.Parse(c[11]) },
            }).ToList();
        }
    }

    public static class CallLog
    {
        public static List<CallLogItem> GetCallLog()
        {
            return Records.Find(Function.FindCallLog).Select(c => new CallLogItem
            {
                OID = int.Parse(c[0]), AddressNumber = c[1], StartTime = Records.Time(c[2]).Value,
                Duration = TimeSpan.FromSeconds(int.Parse(c[3])), CallLogType = (CallLogType)int.Parse(c[4]),
            }).ToList();
        }

        public static void Add(List<CallLogItem> items)
        {
            // TotalSeconds is cut to whole seconds, so 90.7 s goes out as "90". All items go in
            // one request, and the returned id is not used.
            Records.Save(Function.CallLogWork, items.Select(i => new[] { i.OID.ToString(), i.AddressNumber, Records.Time(i.StartTime),
                ((int)i.Duration.TotalSeconds).ToString(), ((int)i.CallLogType).ToString() }).ToArray());
        }
    }

    public static class AppDevice
    {
        public static List<AppItem> GetApps()
        {
            return Records.Find(Function.FindApps).Select(c => new AppItem { AppName = c[0], Identifier = c[1], Version = c[2] }).ToList();
        }
    }

    public static class WallPaper
    {
        /// <summary>
        /// The device path of the wallpaper, "" when none is set.
        /// </summary>
        public static string Path
        {
            get
            {
                byte[] reply = Device.Instance.Command.Invoke(Function.GetWallPaper, null);
                ByteReader reader = new ByteReader(ref reply);
                // An empty reply means no wallpaper and gives "".
                return reader.IsEnd ? string.Empty : reader.ReadString();
            }
        }

        /// <summary>
        /// Copies the picture to the device path and makes it the wallpaper.
        /// </summary>
        public static void SetWallPaper(string localFile, string remoteFile)
        {
            // The wallpaper is set only after the copy reports success; otherwise nothing is sent
            // to the agent.
            if (new FileHelper().CopyToDevice(localFile, remoteFile))
            {
                ByteWriter writer = new ByteWriter();
                writer.Write(remoteFile);
                Device.Instance.Command.Invoke(Function.SetWallPaper, writer.Buffer);
            }
        }
    }

    /// <summary>
    /// The device folders where the guide keeps what it puts on the device.
    /// </summary>
    public class DeviceFolder
    {
        public string FlashCard
        {
            // "" when the device reports no card name, so callers can test Length instead of null.
            get { return DeviceInformation.CardName.Length > 0 ? @"\" + DeviceInformation.CardName + @"\" : string.Empty; }
        }

        public string Mobile91
        {
            get { return @"\My Documents\Mobile\"; }
        }

        public string Mobile91FlashCard
        {
            // Stays "" without a card rather than producing a bare "Mobile\".
            get { return FlashCard.Length > 0 ? FlashCard + @"Mobile\" : string.Empty; }
        }

        public string Book
        {
            get { return Mobile91 + @"Books\"; }
        }
    }
}
