using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using PriviZo.Devices;
using PriviZo.Framework;
using PriviZo.ndUtilityPlus;

namespace PriviZo.Plugin
{
    /// <summary>
    /// The phone's alarms and ringtones, read and written through the phone's alarm channel
    /// (tables "alarms" and "ringtones"), and their backup file AlarmClock.dat: the number of
    /// alarms, then each alarm as AlarmInfo writes it.
    /// </summary>
    public class AlarmProvider
    {
        private const string AlarmTable = "alarms";
        /// <summary>
        /// The column order matters. LoadData reads values in this order, and Send pairs columns 1
        /// to 7 with its values.
        /// </summary>
        private static readonly string[] AlarmColumns = { "_id", "hour", "minutes", "daysofweek", "enabled", "vibrate", "message", "alert" };

        private readonly PluginBase plugin;
        private IChannel channel;
        private readonly List<AlarmInfo> alarms = new List<AlarmInfo>();

        public AlarmProvider(PluginBase plugin)
        {
            this.plugin = plugin;
        }

        public IEnumerable<AlarmInfo> Alarms
        {
            get { return alarms; }
        }

        /// <summary>
        /// The phone's ringtones, columns title and uri.
        /// </summary>
        public DataTable RingsTable { get; private set; }

        public List<string> RingUris { get; private set; }

        public string DefalutUri { get; private set; }

        /// <summary>
        /// Lephone phones have no ringtone or vibrate setting for an alarm.
        /// </summary>
        public bool IsLePhone
        {
            // Guards a missing Android device, which gives false.
            get { return plugin.Android != null && plugin.Android.DeviceName.IndexOf("Lephone", StringComparison.OrdinalIgnoreCase) >= 0; }
        }

        public bool LoadData()
        {
            try
            {
                // A new channel is opened on every load and kept for Send. Add, update and delete
                // return false until LoadData has run.
                channel = plugin.Android.ChannelManager.CreateChannel(BusinessType.Alarm);
                ByteReader reader = channel.QueryEntities(AlarmTable, AlarmColumns, "", "_id");
                // Cleared only after the query returns. A failure while reading rows leaves the
                // list partly filled.
                alarms.Clear();
                // Each value arrives as a string, hence int.Parse and the "1" tests. The order
                // follows AlarmColumns.
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    alarms.Add(new AlarmInfo
                    {
                        Id = int.Parse(reader.ReadString()),
                        Hour = int.Parse(reader.ReadString()),
                        Minutes = int.Parse(reader.ReadString()),
                        DaysOfWeek = int.Parse(reader.ReadString()),
                        Enabled = reader.ReadString() == "1",
                        Vibrate = reader.ReadString() == "1",
                        Message = reader.ReadString(),
                        Alert = reader.ReadString()
                    });
                }

                reader = channel.QueryEntities("ringtones", new[] { "title", "uri" }, "", "");
                RingsTable = new DataTable("ringtones");
                RingsTable.Columns.Add("title");
                RingsTable.Columns.Add("uri");
                RingUris = new List<string>();
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    string title = reader.ReadString();
                    string uri = reader.ReadString();
                    RingsTable.Rows.Add(title, uri);
                    RingUris.Add(uri);
                }
                // The first ringtone serves as the default. With no ringtones this is an empty
                // string.
                DefalutUri = RingUris.Count > 0 ? RingUris[0] : string.Empty;
                return true;
            }
            catch (Exception)
            {
                // Any failure is reported only as false.
                return false;
            }
        }

        private int Send(string command, string condition, AlarmInfo ai)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(command);
            writer.Write(AlarmTable);
            writer.Write(condition);
            if (ai == null)
            {
                // A zero column count: delete sends no values.
                writer.Write(0);
            }
            else
            {
                string[] values = { ai.Hour.ToString(), ai.Minutes.ToString(), ai.DaysOfWeek.ToString(), ai.Enabled ? "1" : "0", ai.Vibrate ? "1" : "0", ai.Message ?? "", ai.Alert ?? "" };
                writer.Write(values.Length);
                for (int i = 0; i < values.Length; i++)
                {
                    // i + 1 skips _id, which the insert reply supplies.
                    writer.Write(AlarmColumns[i + 1]);
                    writer.Write(values[i]);
                }
            }
            // The first int of the reply becomes the new _id for insert, and update and delete
            // test it for > 0.
            return channel.Execute(writer).ReadInt32();
        }

        public bool AddAlarm(AlarmInfo ai)
        {
            try
            {
                ai.Id = Send("insert", "", ai);
                // The alarm is added to the list only after the phone has accepted it.
                alarms.Add(ai);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateAlarm(AlarmInfo ai)
        {
            try
            {
                return Send("update", "_id=" + ai.Id, ai) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DeleteAlarm(AlarmInfo ai)
        {
            try
            {
                if (Send("delete", "_id=" + ai.Id, null) > 0)
                {
                    // Removed by reference. Another instance with the same values stays in the
                    // list.
                    alarms.Remove(ai);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        private void WriteFile(string file, EventHandler<ProgressEventArgs> progress)
        {
            // Creates the item folder first, because WriteAllBytes does not.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            ByteWriter writer = new ByteWriter();
            // The count goes first so ReadFile knows how many alarms follow.
            writer.Write(alarms.Count);
            ProgressEventArgs e = new ProgressEventArgs(0, alarms.Count, plugin.LanguageService.GetString("Clock.Text"));
            foreach (AlarmInfo ai in alarms)
            {
                ai.ToStream(writer);
                e.Step++;
                progress?.Invoke(this, e);
            }
            File.WriteAllBytes(file, writer.Buffer);
        }

        /// <summary>
        /// Puts the file's alarms back on the phone; an alarm the phone already has is not added
        /// twice. False when the file is missing or unreadable.
        /// </summary>
        private bool ReadFile(string file, EventHandler<ProgressEventArgs> progress)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            byte[] data = File.ReadAllBytes(file);
            ByteReader reader = new ByteReader(ref data);
            // A zero or negative count restores nothing and returns true.
            int count = reader.ReadInt32();
            ProgressEventArgs e = new ProgressEventArgs(0, count, plugin.LanguageService.GetString("Clock.Text"));
            bool ok = true;
            // A progress handler sets e.Cancel. It is checked before each alarm.
            for (int i = 0; i < count && !e.Cancel; i++)
            {
                AlarmInfo ai = new AlarmInfo();
                ai.FromStream(reader);
                // An alarm the phone already has counts as restored without being sent.
                if (!alarms.Exists(a => a.SameAs(ai)))
                {
                    // One failed insert makes the result false, but the later alarms are still
                    // tried.
                    ok &= AddAlarm(ai);
                }
                e.Step++;
                progress?.Invoke(this, e);
            }
            return ok;
        }

        public bool BackUp(RestoreItem item, EventHandler<ProgressEventArgs> progress, EventHandler<CompletedEventArgs> completed)
        {
            // Trailing backslashes are trimmed before combining. The file lands in
            // BackupFolder\item name\AlarmClock.dat.
            string folder = Path.Combine(item.Owner.BackupFolder.TrimEnd('\\'), item.Name);
            CompletedEventArgs done = new CompletedEventArgs(folder);
            try
            {
                WriteFile(Path.Combine(folder, "AlarmClock.dat"), progress);
                return true;
            }
            catch (Exception ex)
            {
                done.LastErr = ex;
                return false;
            }
            finally
            {
                // completed always fires, with LastErr set when the backup failed.
                completed?.Invoke(this, done);
            }
        }

        public bool Restore(string file, EventHandler<ProgressEventArgs> progress, EventHandler<CompletedEventArgs> completed)
        {
            CompletedEventArgs done = new CompletedEventArgs(Path.GetDirectoryName(file));
            try
            {
                return ReadFile(file, progress);
            }
            catch (Exception ex)
            {
                done.LastErr = ex;
                return false;
            }
            finally
            {
                completed?.Invoke(this, done);
            }
        }

        private static string ItemFile(BackupRestoreEventArgs e)
        {
            // This layout is used by the second-generation items: Path\AlarmClock\AlarmClock.dat.
            return Path.Combine(Path.Combine(e.Path, "AlarmClock"), "AlarmClock.dat");
        }

        public RestoreResult BackUp(BackupRestoreEventArgs e)
        {
            try
            {
                WriteFile(ItemFile(e), (s, p) => e.ReportProgress((int)p.Step, (int)p.Total, p.Text));
                return RestoreResult.Ok;
            }
            catch (Exception ex)
            {
                e.Message = ex.Message;
                return RestoreResult.Failed;
            }
        }

        public RestoreResult Restore(BackupRestoreEventArgs e)
        {
            try
            {
                if (!File.Exists(ItemFile(e)))
                {
                    // No file means nothing was backed up, so the result is NotBackup rather than
                    // Failed.
                    return RestoreResult.NotBackup;
                }
                // Cancel is copied back from the event args, so ReadFile stops after the current
                // alarm.
                return ReadFile(ItemFile(e), (s, p) => { e.ReportProgress((int)p.Step, (int)p.Total, p.Text); p.Cancel = e.Cancel; }) ? RestoreResult.Ok : RestoreResult.Failed;
            }
            catch (Exception ex)
            {
                e.Message = ex.Message;
                return RestoreResult.Failed;
            }
        }
    }
}
