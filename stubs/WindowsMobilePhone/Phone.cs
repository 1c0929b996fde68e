using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PriviZo.Devices;
using WindowsMobile;

namespace StandIn
{
    /// <summary>
    /// The device's data in its folder, and the answer to each function. The tables are text
    /// files of tab-separated rows (a tab, line break or backslash in a cell is written \t, \n, \r
    /// or \\):
    /// info.txt (code, value), smsfolders.txt (id, mask, name), sms.txt (id, folder, flags,
    /// recipients as name|address;..., sender name, sender address, time, body), contacts.txt
    /// (oid, then NAME=value cells by PIMPR_CONTACT name), sim.txt (a first row "capacity", n,
    /// then id, name, address), history.txt (path, offset, chapter, time, comment, bookmarks as
    /// chapter,offset,name;...), calls.txt, font.txt (13 numbers and the face), state.txt
    /// (name, value: theme, backlight, notify, power, wallpaper), and the records of the calendar,
    /// tasks, call log and programs (appointments.txt, tasks.txt, calllog.txt, apps.txt: the
    /// fields of WindowsMobile's records, the id first).
    /// </summary>
    public class Phone
    {
        private static readonly int[] TextInfo = { 0x1B, 0x29, 0x3D, 0x47, 0x48, 0x49, 0x4A, 0x4B, 0x51, 0x52, 0x53 };
        private readonly string folder;

        public Phone(string folder)
        {
            this.folder = folder;
        }

        #region tables
        private string Table(string name)
        {
            return Path.Combine(Path.Combine(folder, "tables"), name + ".txt");
        }

        private List<string[]> Rows(string name)
        {
            string file = Table(name);
            return File.Exists(file)
                ? File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split('\t').Select(Unescape).ToArray()).ToList()
                : new List<string[]>();
        }

        private void Save(string name, IEnumerable<string[]> rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Table(name)));
            File.WriteAllLines(Table(name), rows.Select(r => string.Join("\t", r.Select(Escape))).ToArray());
        }

        private static string Escape(string text)
        {
            return (text ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
        }

        private static int NextId(IEnumerable<string[]> rows)
        {
            return rows.Select(r => int.Parse(r[0])).DefaultIfEmpty(0).Max() + 1;
        }

        private string State(string name, string none)
        {
            string[] row = Rows("state").FirstOrDefault(r => r[0] == name);
            return row == null ? none : row[1];
        }

        private void SetState(string name, string value)
        {
            List<string[]> rows = Rows("state").Where(r => r[0] != name).ToList();
            rows.Add(new[] { name, value });
            Save("state", rows);
        }

        /// <summary>
        /// The file of this machine that stands for the device path.
        /// </summary>
        private string Local(string devicePath)
        {
            return Path.Combine(folder, devicePath.Replace('\\', Path.DirectorySeparatorChar).Trim(Path.DirectorySeparatorChar));
        }
        #endregion

        public byte[] Answer(Function function, byte[] data)
        {
            ByteReader r = new ByteReader(ref data);
            ByteWriter w = new ByteWriter();
            switch (function)
            {
                case Function.GetAgentVersion:
                    string agent = Local(r.ReadString());
                    w.Write(File.Exists(agent) ? FileVersionInfo.GetVersionInfo(agent).FileVersion ?? "" : "");
                    break;
                case Function.GetInformation:
                    foreach (string[] row in Rows("info"))
                    {
                        int code = Convert.ToInt32(row[0], 16);
                        w.Write(code);
                        if (TextInfo.Contains(code))
                        {
                            w.Write(code == 0x29 ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : row[1]);
                        }
                        else
                        {
                            w.Write(int.Parse(row[1]));
                        }
                    }
                    break;
                case Function.FindAllSMS:
                    FindSms(r.ReadByteArray(), w);
                    break;
                case Function.SMSWork:
                    SmsWork(r, w);
                    break;
                case Function.FindAllContact:
                    foreach (string[] row in Rows("contacts"))
                    {
                        w.Write(ContactBlob(row));
                    }
                    break;
                case Function.ContactWork:
                    ContactWork(r, w);
                    break;
                case Function.FindAllContactSIM:
                    List<string[]> sim = Rows("sim");
                    w.Write(int.Parse(sim[0][1]));
                    foreach (string[] row in sim.Skip(1))
                    {
                        w.Write(int.Parse(row[0]));
                        w.Write(row[1]);
                        w.Write(row[2]);
                    }
                    break;
                case Function.ContactSIMWork:
                    SimWork(r, w);
                    break;
                case Function.CallWork:
                    int call = r.ReadInt32();
                    List<string[]> calls = Rows("calls");
                    calls.Add(new[] { call.ToString(), call == 1 || call == 4 ? r.ReadString() : r.ReadInt32().ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                    Save("calls", calls);
                    w.Write(call == 1 ? 0 : 1);
                    break;
                case Function.FindAllRegs:
                    FindRegistry(r, w);
                    break;
                case Function.RegistryWork:
                    return RegistryWork(r) ? new byte[] { 1, 0, 0, 0 } : new byte[0];
                case Function.FileWork:
                    FileWork(r, w);
                    break;
                case Function.GetPhotoThumbnail:
                    while (!r.IsEnd)
                    {
                        w.Write(Thumbnail(r.ReadString()));
                    }
                    break;
                case Function.FindReaderHistory:
                    foreach (string[] row in Rows("history"))
                    {
                        w.Write(row[0]);
                        w.Write(int.Parse(row[1]));
                        w.Write(int.Parse(row[2]));
                        w.Write(row[3]);
                        w.Write(row[4]);
                        string[] marks = row[5].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        w.Write(marks.Length);
                        foreach (string[] mark in marks.Select(m => m.Split(new[] { ',' }, 3)))
                        {
                            w.Write(int.Parse(mark[0]));
                            w.Write(int.Parse(mark[1]));
                            w.Write(mark[2]);
                        }
                    }
                    break;
                case Function.ReaderWork:
                case Function.AddAutomateBooKMark:
                    ReaderWork(function, r, w);
                    break;
                case Function.GetAllTheme:
                    w.Write(1);
                    string windows = Local(@"\Windows");
                    foreach (string theme in Directory.Exists(windows) ? Directory.GetFiles(windows, "*.tsk") : new string[0])
                    {
                        w.Write(@"\Windows\" + Path.GetFileName(theme));
                    }
                    break;
                case Function.GetCurrentTheme:
                    string current = State("theme", "");
                    w.Write(current.Length > 0 ? 1 : 0);
                    w.Write(current);
                    break;
                case Function.SetTheme:
                    string themeFile = r.ReadString();
                    bool found = File.Exists(Local(themeFile));
                    if (found)
                    {
                        SetState("theme", themeFile);
                    }
                    w.Write(found ? 1 : 0);
                    break;
                case Function.GetBacklightState:
                    w.Write(int.Parse(State("backlight", "1")));
                    break;
                // The backlight setting is only stored in state.txt and always answers 1, unlike a
                // real phone, where it switches the screen light.
                case Function.SetBacklightState:
                    SetState("backlight", r.ReadInt32().ToString());
                    w.Write(1);
                    break;
                case Function.ScreenNotify:
                    int notify = int.Parse(State("notify", "0")) + r.ReadInt32();
                    SetState("notify", notify.ToString());
                    w.Write(notify);
                    break;
                // Reboot and PowerOFF only record "reboot" or "off" under power in state.txt, and
                // the stub goes on answering afterwards, unlike a real phone, which restarts or
                // shuts down.
                case Function.Reboot:
                case Function.PowerOFF:
                    SetState("power", function == Function.Reboot ? "reboot" : "off");
                    break;
                case Function.GetPandaReaderFont:
                    string[] font = Rows("font").First();
                    foreach (string number in font.Take(13))
                    {
                        w.Write(int.Parse(number));
                    }
                    w.Write(font[13]);
                    break;
                case Function.FindAllAppointment:
                case Function.FindAllTask:
                case Function.FindCallLog:
                case Function.FindApps:
                    foreach (string[] row in Rows(RecordTable(function)))
                    {
                        ByteWriter cells = new ByteWriter();
                        foreach (string cell in row)
                        {
                            cells.Write(cell);
                        }
                        w.Write(cells.Buffer);
                    }
                    break;
                case Function.AppointmentWork:
                case Function.TaskWork:
                case Function.CallLogWork:
                    w.Write(SaveRecords(RecordTable(function), r));
                    break;
                case Function.GetWallPaper:
                    string wallpaper = State("wallpaper", "");
                    if (wallpaper.Length > 0)
                    {
                        w.Write(wallpaper);
                    }
                    break;
                case Function.SetWallPaper:
                    SetState("wallpaper", r.ReadString());
                    w.Write(1);
                    break;
                case Function.SetPandaReaderFont:
                    Save("font", new[] { Enumerable.Range(0, 13).Select(i => r.ReadInt32().ToString()).Concat(new[] { r.ReadString() }).ToArray() });
                    w.Write(1);
                    break;
            }
            return w.Buffer;
        }

        #region records
        private static string RecordTable(Function function)
        {
            switch (function)
            {
                case Function.FindAllAppointment:
                case Function.AppointmentWork:
                    return "appointments";
                case Function.FindAllTask:
                case Function.TaskWork:
                    return "tasks";
                case Function.FindApps:
                    return "apps";
                default:
                    return "calllog";
            }
        }

        /// <summary>
        /// Keeps each record given (its first field the id: 0 for a new one, else the one it
        /// replaces); answers the last one's id.
        /// </summary>
        private int SaveRecords(string table, ByteReader r)
        {
            List<string[]> rows = Rows(table);
            int id = 0;
            while (!r.IsEnd)
            {
                byte[] record = r.ReadByteArray();
                ByteReader cells = new ByteReader(ref record);
                List<string> row = new List<string>();
                while (!cells.IsEnd)
                {
                    row.Add(cells.ReadString());
                }
                if (row[0] == "0" || row[0].Length == 0)
                {
                    row[0] = NextId(rows).ToString();
                }
                rows.RemoveAll(x => x[0] == row[0]);
                rows.Add(row.ToArray());
                id = int.Parse(row[0]);
            }
            Save(table, rows);
            return id;
        }
        #endregion

        #region messages
        private static byte[] Id(string id)
        {
            return BitConverter.GetBytes(int.Parse(id));
        }

        private static string Id(byte[] id)
        {
            return BitConverter.ToInt32(id, 0).ToString();
        }

        /// <summary>
        /// All folders, each followed by its messages; or the messages of one folder.
        /// </summary>
        private void FindSms(byte[] folderId, ByteWriter w)
        {
            List<string[]> messages = Rows("sms");
            foreach (string[] folderRow in Rows("smsfolders"))
            {
                if (folderId != null && folderId.Length > 0)
                {
                    if (folderRow[0] != Id(folderId))
                    {
                        continue;
                    }
                }
                else
                {
                    w.Write((int)SMSType.FOLDER);
                    w.Write(0);
                    w.Write(Id(folderRow[0]));
                    w.Write(int.Parse(folderRow[1]));
                    w.Write(folderRow[2]);
                }
                foreach (string[] sms in messages.Where(m => m[1] == folderRow[0]))
                {
                    w.Write(folderId != null && folderId.Length > 0 ? 0 : (int)SMSType.SMS);
                    w.Write(int.Parse(sms[2]));
                    w.Write(Id(sms[0]));
                    ByteWriter recipients = new ByteWriter();
                    foreach (string[] pair in sms[3].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('|')))
                    {
                        recipients.Write(pair[0]);
                        recipients.Write(pair[1]);
                    }
                    w.Write(recipients.Buffer);
                    w.Write(sms[4]);
                    w.Write(sms[5]);
                    w.Write(sms[6]);
                    w.Write(sms[7]);
                }
            }
        }

        private static string ReadRecipients(ByteReader r)
        {
            int count = r.ReadInt32();
            return string.Join(";", Enumerable.Range(0, count).Select(i => r.ReadString() + "|" + r.ReadString()).ToArray());
        }

        private void SmsWork(ByteReader r, ByteWriter w)
        {
            List<string[]> messages = Rows("sms");
            List<string[]> folders = Rows("smsfolders");
            SMSFunction work = (SMSFunction)r.ReadInt32();
            switch (work)
            {
                case SMSFunction.MOVE:
                case SMSFunction.DELETE:
                case SMSFunction.SETFLAGS:
                    string source = Id(r.ReadByteArray());
                    string target = work == SMSFunction.MOVE ? Id(r.ReadByteArray()) : null;
                    bool read = work == SMSFunction.SETFLAGS && r.ReadInt32() != 0;
                    int count = work == SMSFunction.SETFLAGS ? int.MaxValue : r.ReadInt32();
                    for (int i = 0; i < count && !r.IsEnd; i++)
                    {
                        byte[] id = r.ReadByteArray();
                        string[] sms = messages.FirstOrDefault(m => m[0] == Id(id) && m[1] == source);
                        if (sms == null)
                        {
                            continue;
                        }
                        if (work == SMSFunction.MOVE)
                        {
                            sms[1] = target;
                        }
                        else if (work == SMSFunction.DELETE)
                        {
                            messages.Remove(sms);
                        }
                        else
                        {
                            sms[2] = (read ? int.Parse(sms[2]) | 1 : int.Parse(sms[2]) & ~1).ToString();
                        }
                        w.Write(id);
                    }
                    break;
                case SMSFunction.SEND:
                case SMSFunction.CREATEANDSEND:
                    string to = ReadRecipients(r);
                    string body = r.ReadString();
                    // A plain send keeps its copy in the sent folder; the other kind is told to
                    // keep it by the PC.
                    string[] sent = folders.FirstOrDefault(f => f[1] == ((int)SMSFolderMask.SENTMAIL).ToString());
                    if (work == SMSFunction.SEND && sent != null)
                    {
                        messages.Add(new[] { NextId(messages).ToString(), sent[0], "33", to, "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), body });
                    }
                    w.Write(1);
                    break;
                case SMSFunction.CREATEFOLDER:
                case SMSFunction.CREATE:
                    string folderId;
                    if (work == SMSFunction.CREATE)
                    {
                        folderId = Id(r.ReadByteArray());
                    }
                    else
                    {
                        string mask = r.ReadInt32().ToString();
                        string name = r.ReadString().Trim('\\');
                        string[] folderRow = name.Length > 0
                            ? folders.FirstOrDefault(f => string.Equals(f[2], name, StringComparison.OrdinalIgnoreCase))
                            : folders.FirstOrDefault(f => f[1] == mask);
                        if (folderRow == null)
                        {
                            folderRow = new[] { NextId(folders).ToString(), mask, name };
                            folders.Add(folderRow);
                            Save("smsfolders", folders);
                        }
                        folderId = folderRow[0];
                    }
                    while (!r.IsEnd)
                    {
                        string recipients = ReadRecipients(r);
                        string senderName = r.ReadString();
                        string senderAddress = r.ReadString();
                        string text = r.ReadString();
                        string time = r.ReadString();
                        messages.Add(new[] { NextId(messages).ToString(), folderId, r.ReadInt32().ToString(), recipients, senderName, senderAddress, time, text });
                        if (work == SMSFunction.CREATE)
                        {
                            break;
                        }
                    }
                    w.Write(1);
                    break;
            }
            Save("sms", messages);
        }
        #endregion

        #region contacts
        private static byte[] ContactBlob(string[] row)
        {
            ByteWriter c = new ByteWriter();
            c.Write((int)PIMPR_CONTACT.ITEM_TYPE);
            c.Write(2);
            c.Write((int)PIMPR_CONTACT.OID);
            c.Write(int.Parse(row[0]));
            foreach (string cell in row.Skip(1))
            {
                string[] pair = cell.Split(new[] { '=' }, 2);
                PIMPR_CONTACT id = (PIMPR_CONTACT)Enum.Parse(typeof(PIMPR_CONTACT), pair[0]);
                c.Write((int)id);
                if (id == PIMPR_CONTACT.PICTURE)
                {
                    c.Write(Convert.FromBase64String(pair[1]));
                }
                else if (id == PIMPR_CONTACT.SMARTPROP)
                {
                    c.Write(ulong.Parse(pair[1]));
                }
                else
                {
                    c.Write(pair[1]);
                }
            }
            return c.Buffer;
        }

        private void ContactWork(ByteReader r, ByteWriter w)
        {
            List<string[]> contacts = Rows("contacts");
            int work = r.ReadInt32();
            while (!r.IsEnd)
            {
                if (work == 2)
                {
                    int oid = r.ReadInt32();
                    if (contacts.RemoveAll(c => c[0] == oid.ToString()) > 0)
                    {
                        w.Write(oid);
                    }
                    continue;
                }
                int index = r.ReadInt32();
                byte[] blob = r.ReadByteArray();
                ByteReader b = new ByteReader(ref blob);
                b.ReadInt32();
                int given = b.ReadInt32();
                string[] old = contacts.FirstOrDefault(c => c[0] == given.ToString());
                List<string> row = new List<string> { (old == null ? NextId(contacts) : given).ToString() };
                while (!b.IsEnd)
                {
                    PIMPR_CONTACT id = (PIMPR_CONTACT)b.ReadInt32();
                    string value = id == PIMPR_CONTACT.PICTURE ? Convert.ToBase64String(b.ReadByteArray())
                        : id == PIMPR_CONTACT.SMARTPROP ? b.ReadUInt64().ToString() : b.ReadString();
                    if (value.Length > 0 && value != "0")
                    {
                        row.Add(id + "=" + value);
                    }
                }
                if (old != null)
                {
                    contacts[contacts.IndexOf(old)] = row.ToArray();
                }
                else
                {
                    contacts.Add(row.ToArray());
                }
                w.Write(index);
                w.Write(int.Parse(row[0]));
            }
            Save("contacts", contacts);
        }

        private void SimWork(ByteReader r, ByteWriter w)
        {
            List<string[]> sim = Rows("sim");
            int work = r.ReadInt32();
            while (!r.IsEnd)
            {
                int id = r.ReadInt32();
                sim.RemoveAll(s => s[0] == id.ToString());
                if (work == 2)
                {
                    w.Write(id);
                    continue;
                }
                string name = r.ReadString();
                string address = r.ReadString();
                if (id <= 0)
                {
                    id = Enumerable.Range(1, int.Parse(sim[0][1])).First(i => !sim.Skip(1).Any(s => s[0] == i.ToString()));
                }
                sim.Add(new[] { id.ToString(), name, address });
                w.Write(id);
                w.Write(name);
                w.Write(address);
            }
            Save("sim", new[] { sim[0] }.Concat(sim.Skip(1).OrderBy(s => int.Parse(s[0]))));
        }
        #endregion

        #region registry
        private string Key(int root, string path)
        {
            return DeviceRegistry.SubKey(DeviceRegistry.Root(folder, root == (int)Registry.CurrentUser ? "HKEY_CURRENT_USER" : "HKEY_LOCAL_MACHINE"), path);
        }

        private void FindRegistry(ByteReader r, ByteWriter w)
        {
            string key = Key(r.ReadInt32(), r.ReadString());
            RegistryType type = (RegistryType)r.ReadInt32();
            if (!Directory.Exists(key))
            {
                return;
            }
            if (type != RegistryType.Value)
            {
                foreach (string sub in Directory.GetDirectories(key).OrderBy(d => d))
                {
                    w.Write((int)RegistryType.Key);
                    w.Write(Path.GetFileName(sub));
                    w.Write(Directory.GetDirectories(sub).Length > 0 ? 1 : 0);
                }
            }
            if (type != RegistryType.Key)
            {
                foreach (DeviceRegistry.Value value in DeviceRegistry.Values(key).Values)
                {
                    w.Write((int)RegistryType.Value);
                    w.Write(value.Name);
                    w.Write(value.Type);
                    w.Write(value.Data);
                }
            }
        }

        /// <summary>
        /// Runs the operations in order; false at the first that fails.
        /// </summary>
        private bool RegistryWork(ByteReader r)
        {
            while (!r.IsEnd)
            {
                int work = r.ReadInt32();
                string key = Key(r.ReadInt32(), r.ReadString());
                Dictionary<string, DeviceRegistry.Value> values = DeviceRegistry.Values(key);
                switch (work)
                {
                    case 1:
                        Directory.CreateDirectory(key);
                        break;
                    case 2:
                        string renamed = Path.Combine(Path.GetDirectoryName(key), r.ReadString());
                        if (!Directory.Exists(key))
                        {
                            return false;
                        }
                        Directory.Move(key, renamed);
                        break;
                    case 4:
                    case 5:
                        if (!Directory.Exists(key))
                        {
                            return false;
                        }
                        if (work == 4)
                        {
                            Directory.Delete(key, true);
                        }
                        break;
                    case 6:
                        string moved = Key(r.ReadInt32(), r.ReadString());
                        if (!Directory.Exists(key))
                        {
                            return false;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(moved));
                        Directory.Move(key, moved);
                        break;
                    case 12:
                        DeviceRegistry.Value value = new DeviceRegistry.Value { Name = r.ReadString(), Type = r.ReadInt32(), Data = r.ReadByteArray() };
                        values[value.Name.ToLowerInvariant()] = value;
                        DeviceRegistry.Save(key, values);
                        break;
                    default:
                        string name = r.ReadString().ToLowerInvariant();
                        DeviceRegistry.Value old;
                        if (!values.TryGetValue(name, out old))
                        {
                            return false;
                        }
                        if (work == 13)
                        {
                            string to = Key(r.ReadInt32(), r.ReadString());
                            Dictionary<string, DeviceRegistry.Value> target = DeviceRegistry.Values(to);
                            target[name] = old;
                            DeviceRegistry.Save(to, target);
                        }
                        if (work == 16)
                        {
                            old.Name = r.ReadString();
                            values[old.Name.ToLowerInvariant()] = old;
                        }
                        if (work != 15)
                        {
                            values.Remove(name);
                            if (work == 16)
                            {
                                values[old.Name.ToLowerInvariant()] = old;
                            }
                            DeviceRegistry.Save(key, values);
                        }
                        break;
                }
            }
            return true;
        }
        #endregion

        #region files
        private void FileWork(ByteReader r, ByteWriter w)
        {
            int work = r.ReadInt32();
            while (!r.IsEnd)
            {
                string path = r.ReadString();
                string local = Local(path);
                switch (work)
                {
                    case 1:
                        if (File.Exists(local))
                        {
                            File.Delete(local);
                        }
                        else if (Directory.Exists(local))
                        {
                            Directory.Delete(local, true);
                        }
                        else
                        {
                            w.Write(path);
                        }
                        break;
                    case 2:
                        string[] files = File.Exists(local) ? new[] { local } : Directory.Exists(local) ? Directory.GetFiles(local, "*", SearchOption.AllDirectories) : new string[0];
                        w.Write(files.Length);
                        w.Write(Directory.Exists(local) ? Directory.GetDirectories(local, "*", SearchOption.AllDirectories).Length : 0);
                        w.Write((ulong)files.Sum(f => new FileInfo(f).Length));
                        break;
                    case 3:
                        if (path.EndsWith("*"))
                        {
                            string parent = Local(path.TrimEnd('*'));
                            foreach (string entry in Directory.Exists(parent) ? Directory.GetFileSystemEntries(parent).OrderBy(e => e) : Enumerable.Empty<string>())
                            {
                                Info(path.TrimEnd('*').TrimEnd('\\') + @"\" + Path.GetFileName(entry), entry, w);
                            }
                        }
                        else if (File.Exists(local) || Directory.Exists(local))
                        {
                            Info(path, local, w);
                        }
                        break;
                    case 4:
                        Directory.CreateDirectory(local);
                        break;
                }
            }
        }

        private static void Info(string path, string local, ByteWriter w)
        {
            bool isFolder = Directory.Exists(local);
            FileSystemInfo info = isFolder ? (FileSystemInfo)new DirectoryInfo(local) : new FileInfo(local);
            w.Write(path);
            w.Write(isFolder ? 0x10 : 0x80);
            w.Write(info.CreationTimeUtc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            w.Write(info.LastAccessTimeUtc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            w.Write(info.LastWriteTimeUtc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            w.Write(isFolder ? 0 : (int)((FileInfo)info).Length);
            w.Write(0);
            w.Write(Path.GetFileName(local));
            w.Write(isFolder && Directory.GetFileSystemEntries(local).Length > 0 ? 1 : 0);
            w.Write(isFolder && Directory.GetDirectories(local).Length > 0 ? 1 : 0);
        }

        /// <summary>
        /// The picture's sizes and a thumbnail of at most 96 by 96 as PNG.
        /// </summary>
        private byte[] Thumbnail(string path)
        {
            ByteWriter t = new ByteWriter();
            if (!File.Exists(Local(path)))
            {
                return t.Buffer;
            }
            using (Image image = Image.FromFile(Local(path)))
            {
                float scale = Math.Min(1f, Math.Min(96f / image.Width, 96f / image.Height));
                using (Bitmap thumb = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                using (MemoryStream png = new MemoryStream())
                {
                    thumb.Save(png, ImageFormat.Png);
                    t.Write(path);
                    foreach (Image one in new[] { image, thumb })
                    {
                        t.Write(one.Width);
                        t.Write(one.Height);
                        t.Write(one.Width);
                        t.Write(one.Height);
                        t.Write((int)one.HorizontalResolution);
                        t.Write((int)one.VerticalResolution);
                        t.Write(0);
                    }
                    t.Write(png.ToArray());
                }
            }
            return t.Buffer;
        }
        #endregion

        private void ReaderWork(Function function, ByteReader r, ByteWriter w)
        {
            List<string[]> history = Rows("history");
            int work = function == Function.AddAutomateBooKMark ? 3 : r.ReadInt32();
            string automated = work == 3 ? r.ReadString() : null;
            int count = work == 1 ? int.MaxValue : r.ReadInt32();
            for (int i = 0; i < count && !r.IsEnd; i++)
            {
                string book = work == 1 || work == 2 ? r.ReadString() : automated;
                string[] row = history.FirstOrDefault(h => h[0] == book);
                if (row == null)
                {
                    row = new[] { book, "0", "0", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "" };
                    history.Add(row);
                }
                if (work == 1)
                {
                    row[1] = r.ReadInt32().ToString();
                    row[2] = r.ReadInt32().ToString();
                    row[4] = r.ReadString();
                    row[3] = r.ReadString();
                    w.Write(book);
                }
                else
                {
                    string chapter = r.ReadInt32().ToString();
                    string offset = r.ReadInt32().ToString();
                    row[5] += chapter + "," + offset + "," + (work == 2 ? r.ReadString() : "") + ";";
                }
            }
            Save("history", history);
            if (work != 1)
            {
                w.Write(1);
            }
        }
    }
}
