/*
 * Drives the WindowsMobile library against a device whose storage is a folder of plain files. Each
 * feature is checked both by what the library reads back and by the tables it leaves on disk.
 * MobileDevice resets that folder from the sample before every test. On first use it also starts
 * the socket listener, pushes and launches the agent, and waits for the command link. Most tests
 * then call the library and read the device's tables directly. AsAgent and Frame instead put a
 * test's own connection in the agent's place, so Command can be fed hand-built reply frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WindowsMobile;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stand-in Windows Mobile device over a fresh copy of the sample device's data, with its
    /// agent pushed, started and connected the way the program does it.
    /// </summary>
    internal static class MobileDevice
    {
        /// <summary>
        /// The device storage the tests run against; it is rebuilt from the sample folder on every
        /// Fresh call.
        /// </summary>
        public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device-test");
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device");
        /// <summary>
        /// Set once the agent link is up, so later calls only reset the data.
        /// </summary>
        private static bool started;

        public static void Fresh()
        {
            Host.RestoreConfiguration();
            Directory.CreateDirectory(Folder);
            foreach (string dir in Directory.GetDirectories(Sample))
            {
                // Each top-level sample folder replaces its earlier copy entirely, so changes made
                // by one test do not carry into the next.
                string copy = Path.Combine(Folder, Path.GetFileName(dir));
                if (Directory.Exists(copy))
                {
                    Directory.Delete(copy, true);
                }
                Host.Copy(dir, copy);
            }
            if (!started)
            {
                // SocketAgent watches its connections with a BackgroundWorker, which would tie
                // itself to the test's synchronization context: it is made on a thread of its own.
                Thread make = new Thread(() => SocketAgent.Instance.Port = LoopbackServer.FreePort());
                make.Start();
                // Join makes the port assignment finish before listening starts.
                make.Join();
                // Listening must start before Launch, since the agent connects back to this port.
                SocketAgent.Instance.StartListen();
                Launch();
                Agent.IsDllCorrect = Agent.IsExeCorrect = true;
                // The tests' own connections in the agent's place come and go: when one closes,
                // the agent is not pushed again.
                DebugDLL.IsDebug = true;
                // The first test blocks here until the command link reports connected, for up to
                // Wait's 20 seconds.
                Wait(() => Device.Instance.Command.IsConnected);
                started = true;
            }
        }

        /// <summary>
        /// What Agent.Check does with the agent beside the program, which here is the test
        /// platform's host: the agent is pushed from the tests' folder and started with this
        /// machine's address.
        /// </summary>
        public static void Launch()
        {
            // The agent is copied to the device root with overwrite, then started with host:port
            // so it connects back to SocketAgent.
            RAPI.Instance.CopyFileToDevice(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Agent.AgentExeName), @"\" + Agent.AgentExeName, true);
            Device.Instance.RAPI.CreateProcess(@"\" + Agent.AgentExeName, "127.0.0.1:" + SocketAgent.Instance.Port);
        }

        public static string[] Table(string name)
        {
            // Each table is one text file per name under the tables folder, read as lines that the
            // tests split on tabs.
            return File.ReadAllLines(Path.Combine(Path.Combine(Folder, "tables"), name + ".txt"));
        }

        public static void Wait(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            // Polls every 20 ms for at most 20 seconds. The final Assert turns a timeout into a
            // test failure rather than a hang.
            while (!done() && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            Assert.True(done());
        }
    }

    public class WindowsMobileTests
    {
        [Fact]
        public void Agent_ConnectsAndTheDeviceDescribesItself()
        {
            MobileDevice.Fresh();
            Assert.True(Device.Instance.IsConnected);
            Assert.True(FileDevice.Exists(@"\NDAgent.exe"));
            DeviceInformation.GetAllInfo();
            Assert.Equal("Stand-in WM6", DeviceInformation.Model);
            Assert.Equal(480, DeviceInformation.CXScreen);
            Assert.Equal("WM0000001", DeviceInformation.Serial);
        }

        [Fact]
        public void Sms_ReadsBothFoldersSendsMovesFlagsAndDeletes()
        {
            MobileDevice.Fresh();
            SMS sms = new SMS();
            SMSFolderItem inbox = sms.GetFolder(SMSFolderMask.InBox);
            // The two folders must come back in this order, inbox first.
            Assert.Equal(new[] { "Inbox", "Sent Items" }, sms.SMSFolderList.Select(f => f.Name));
            Assert.Equal(2, inbox.SMSList.Count);
            Assert.Equal("Are we still on for Friday?", inbox.SMSList[0].MessageBody);
            // Read again from the phone, a folder's messages are its own.
            inbox.SMSList = null;
            // Every message read again must point back to this folder object and carry its ID.
            Assert.All(inbox.SMSList, m => { Assert.Same(inbox, m.FolderInfos); Assert.Equal(inbox.ID, m.FolderID); });

            Assert.True(SMS.SendMessage(new List<SMSContact> { new SMSContact { DisplayName = "Alan", MailAddress = "+44 20 7946 0004" } }, "On my way"));
            // The sent text must show up as an sms row ending in a tab and the body, with "2" in
            // its second column.
            Assert.Contains(MobileDevice.Table("sms"), line => line.EndsWith("\tOn my way") && line.Split('\t')[1] == "2");

            byte[] sent = sms.GetFolderID(SMSFolderMask.SENTMAIL);
            // Moving the inbox's second message is expected to return exactly one entry.
            Assert.Single(SMS.Move(inbox.ID, sent, new List<byte[]> { inbox.SMSList[1].ID }));
            Assert.True(SMS.SetFlags(inbox.ID, inbox.SMSList[0].ID, false));
            // Clearing the flag on the first message writes 0 into the third column of the first
            // row.
            Assert.Equal("0", MobileDevice.Table("sms")[0].Split('\t')[2]);
            Assert.True(SMS.Delete(inbox.ID, inbox.SMSList[0].ID));
            Assert.Empty(SMS.FindSMSByFolderID(inbox.ID));
            // The sent folder now holds three messages, the moved one and the one just sent among
            // them.
            Assert.Equal(3, SMS.FindSMSByFolderID(sent).Count);
            sms.Clear();
            // After Clear, FindAllSMS reads the folders from the phone again.
            sms.FindAllSMS();
            Assert.Equal(2, sms.SMSFolderList.Count);
        }

        [Fact]
        public void Sms_ALocalNumberWithACarrierPrefixAndAPageOfAWholeMessageMatch()
        {
            // These two spellings of the same digits, one with a leading prefix and spaces, must
            // count as one number.
            Assert.True(SMS.ContainsNumber("2520 13800138000", "+86 138 0013 8000"));
            DateTime at = new DateTime(2026, 1, 2, 3, 4, 5);
            SMSItem whole = new SMSItem { SenderMailAddress = "13800138000", DateTime = at, MessageBody = "See you at the station at nine" };
            SMSItem page = new SMSItem { SenderMailAddress = "13800138000", DateTime = at, MessageBody = "[1/2]See you at the station" };
            // A [1/2] page whose text begins a whole message from the same sender at the same time
            // must count as a conflict with it.
            Assert.True(SMS.CheckConflict(new List<SMSItem> { whole }, page));
        }

        [Fact]
        public void Contacts_AreReadAddedEditedAndDeleted()
        {
            MobileDevice.Fresh();
            List<ContactItem> contacts = Contact.GetContact();
            Assert.Equal(new[] { "Ada", "Alan", "Grace" }, contacts.Select(c => c.FirstName));
            Assert.Equal("ada@example.org", contacts[0].Email1Address);

            ContactItem added = new ContactItem { FirstName = "Edsger", LastName = "Dijkstra", MobileTelephoneNumber = "+31 20 555 0101" };
            Assert.True(Contact.Add(added));
            // Add fills in the new OID, 4, following the three sample contacts.
            Assert.Equal(4, added.OID);
            contacts[1].LastName = "Mathison Turing";
            Assert.True(Contact.Edit(contacts[1]));
            Assert.True(Contact.Delete(contacts[2].OID));

            string[] rows = MobileDevice.Table("contacts");
            // Rows start with the OID and a tab, and hold each field as NAME=value.
            Assert.Contains(rows, r => r.StartsWith("4\t") && r.Contains("MOBILE_TELEPHONE_NUMBER=+31 20 555 0101"));
            Assert.Contains(rows, r => r.StartsWith("2\t") && r.Contains("LAST_NAME=Mathison Turing"));
            Assert.DoesNotContain(rows, r => r.Contains("Grace"));
        }

        [Fact]
        public void SimContacts_FillTheSlotsAndAreEditedAndDeleted()
        {
            MobileDevice.Fresh();
            SortedList<int, ContactSIMItem> sim = ContactSIM.GetContact();
            // All 50 slots come back keyed by slot number, with empty slots having a null Name.
            Assert.Equal(50, sim.Count);
            Assert.Equal("Alan", sim[2].Name);
            Assert.Null(sim[3].Name);

            // Edit writes into the given slot 3 and returns the item with that ID.
            ContactSIMItem edited = ContactSIM.Edit(new ContactSIMItem { ID = 3, Name = "Grace", Address = "+1 555 0100" });
            Assert.Equal(3, edited.ID);
            Assert.True(ContactSIM.Delete(1));
            // The sim table keeps a capacity line and then only the occupied slots in order: slot
            // 1 is gone and slot 3 has been added.
            Assert.Equal(new[] { "capacity\t50", "2\tAlan\t+44 20 7946 0004", "3\tGrace\t+1 555 0100" }, MobileDevice.Table("sim"));
        }

        [Fact]
        public void Registry_ReadsAndWritesKeysAndValues_AndAMissingKeyHasNothing()
        {
            MobileDevice.Fresh();
            RegistryKey software = new RegistryKey(Registry.LOCAL_MACHINE, @"Software\Example");
            KeyItem settings = software.GetSubKey("Settings");
            // Key paths come back rooted and ending in a backslash.
            Assert.Equal(@"\Software\Example\Settings\", settings.FullPath);
            RegistryKey key = new RegistryKey(Registry.LOCAL_MACHINE, settings.FullPath);
            // The value's data is 4 bytes holding the int 5. The lowercase name still finds the
            // value that values.txt stores as Volume.
            Assert.Equal(5, BitConverter.ToInt32(key.GetSubValue("volume").ValueData, 0));
            // Reading the subkeys leaves the values already read alone.
            SortedList<string, ValueItem> values = key.ValueCollection;
            Assert.Empty(key.KeyCollection);
            // Two values are still there after KeyCollection has been read.
            Assert.Equal(2, values.Count);

            RegistryBatch batch = new RegistryBatch();
            Assert.True(batch.AddKey(new KeyItem { Key = Registry.LOCAL_MACHINE, FullPath = @"\Software\Example\Colors\" }));
            ValueItem value = key.GetSubValue("Volume");
            value.ValueData = BitConverter.GetBytes(9);
            Assert.True(batch.EditValue(value));
            Assert.True(batch.RenameValue(key.GetSubValue("Greeting"), "Welcome"));
            Assert.False(batch.ExistsKey(new KeyItem { Key = Registry.LOCAL_MACHINE, FullPath = @"\Software\Nowhere\" }));

            string example = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(MobileDevice.Folder, "registry"), "HKEY_LOCAL_MACHINE"), "Software"), "Example"), "Settings");
            // Adding the Colors key creates its folder beside Settings under the registry tree.
            Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(example), "Colors")));
            // Lines are compared sorted, so only their content matters: Volume now holds 9 and
            // Greeting has been renamed Welcome.
            Assert.Equal(new[] { "Volume\t4\t9", "Welcome\t1\tHello" }, File.ReadAllLines(Path.Combine(example, "values.txt")).OrderBy(l => l));

            RegistryKey missing = new RegistryKey(Registry.LOCAL_MACHINE, @"Software\Nowhere");
            Assert.Empty(missing.KeyCollection);
            // A missing key yields no subkeys and a null value.
            Assert.Null(missing.GetSubValue("Anything"));
        }

        [Fact]
        public void Files_GoToThePhoneAndBackAndAFolderIsListed()
        {
            MobileDevice.Fresh();
            string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(local, new string('x', 150 * 1024));
            FileHelper files = new FileHelper();
            Assert.True(files.CopyToDevice(local, @"\My Documents\big.txt"));
            // The copy lands under the device folder at the same relative path.
            Assert.Equal(File.ReadAllText(local), File.ReadAllText(Path.Combine(Path.Combine(MobileDevice.Folder, "My Documents"), "big.txt")));

            string back = local + ".back";
            Assert.True(files.CopyFromDevice(@"\My Documents\note.txt", back));
            Assert.Equal("A note on the phone.\n", File.ReadAllText(back));

            List<FileItem> listed = DirectoryDevice.GetDirectorysAndFiles(@"\My Documents");
            // The listing is in name order ignoring case; plain ordinal order would put Mobile
            // first.
            Assert.Equal(new[] { "big.txt", "Mobile", "note.txt" }, listed.Select(f => f.FileName));
            Assert.True(listed[1].IsFolder);
            Assert.Equal(150 * 1024, listed[0].FileSize);
            // The size sums the whole folder tree: the 153600-byte file, the 21-byte note and 6
            // more bytes.
            Assert.Equal(150 * 1024 + 21 + 6, FileHelper.GetSize(@"\My Documents"));
            // Deleting the copied file is expected to give back an empty list.
            Assert.Empty(FileHelper.Delete(new List<string> { @"\My Documents\big.txt" }));
            Assert.False(FileDevice.Exists(@"\My Documents\big.txt"));
        }

        /// <summary>
        /// A connection of the test's own in the agent's place; it answers each request by the
        /// given frames.
        /// </summary>
        private static void AsAgent(Func<int, byte[], byte[][]> frames, Action whileConnected)
        {
            // Counts the agent's sockets first, so the wait below knows when this connection has
            // been taken.
            int before = SocketAgent.Instance.ListNDSocket.Count;
            // NoDelay sends each frame at once, and the send buffer is sized to one reply part.
            using (TcpClient fake = new TcpClient("127.0.0.1", SocketAgent.Instance.Port) { NoDelay = true, SendBufferSize = Command.ReplyPartSize })
            {
                MobileDevice.Wait(() => SocketAgent.Instance.ListNDSocket.Count > before);
                NetworkStream stream = fake.GetStream();
                // Reads each request's 8-byte header, an int id and then an int body size, reads
                // that body, and writes back whatever frames the test gives for the id and body.
                // The loop ends when the stream closes.
                Thread answer = new Thread(() =>
                {
                    byte[] head = new byte[8];
                    while (stream.Read(head, 0, 8) == 8)
                    {
                        byte[] body = new byte[BitConverter.ToInt32(head, 4)];
                        stream.Read(body, 0, body.Length);
                        foreach (byte[] frame in frames(BitConverter.ToInt32(head, 0), body))
                        {
                            stream.Write(frame, 0, frame.Length);
                        }
                    }
                }) { IsBackground = true };
                // As a background thread it cannot keep the test process alive while its read is
                // still waiting.
                answer.Start();
                whileConnected();
            }
            // After the test's connection closes, waits until the agent file is on the device
            // again.
            MobileDevice.Wait(() => FileDevice.Exists(@"\NDAgent.exe"));
        }

        private static byte[] Frame(int id, int last, byte[] part)
        {
            // The layout is id, size, last flag and then the part, with each int in the machine's
            // byte order as BitConverter writes it. The size counts the flag's 4 bytes plus the
            // part, so Frame(5, 1, {9}) is 13 bytes with size 5.
            return BitConverter.GetBytes(id).Concat(BitConverter.GetBytes(4 + part.Length)).Concat(BitConverter.GetBytes(last)).Concat(part).ToArray();
        }

        [Fact]
        public void Command_JoinsAReplysPartsAndIgnoresAnotherRequestsReply()
        {
            MobileDevice.Fresh();
            // 200000 bytes cycling through 0 to 255.
            byte[] big = Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray();
            byte[] reply = null;
            // The reply opens with a complete frame for another id, id + 100, which must be
            // skipped. Then comes the first part, then parts 1 to 200000 / ReplyPartSize with the
            // last one flagged 1. If the division leaves a remainder, that last frame carries it;
            // if the division is exact, the last frame is empty.
            AsAgent((id, request) => new[]
            {
                Frame(id + 100, 1, new byte[] { 9 }),
                Frame(id, 0, big.Take(Command.ReplyPartSize).ToArray()),
            }.Concat(Enumerable.Range(1, big.Length / Command.ReplyPartSize).Select(i =>
                Frame(id, i == big.Length / Command.ReplyPartSize ? 1 : 0, big.Skip(i * Command.ReplyPartSize).Take(Command.ReplyPartSize).ToArray()))).ToArray(), () => reply = Device.Instance.Command.Invoke(Function.FindAllSMS, new byte[4]));
            Assert.Equal(big, reply);
        }

        [Fact]
        public void Command_GivesNothingForAFrameOfNoSizeAndTheLinkGoesOn()
        {
            MobileDevice.Fresh();
            Command command = Device.Instance.Command;
            // A short timeout lets the failing call end within about a second, and the finally
            // puts back 10000 for later tests.
            command.Timeout = 1000;
            try
            {
                // A header whose size no buffer holds, with nothing after it.
                byte[] tooBig = BitConverter.GetBytes(0).Concat(BitConverter.GetBytes(-1)).ToArray();
                // The request's first int is the function code. GetInformation gets the broken
                // header, and any other function gets a proper final frame holding the int 4.
                AsAgent((id, request) => new[] { BitConverter.ToInt32(request, 0) == (int)Function.GetInformation ? tooBig : Frame(id, 1, BitConverter.GetBytes(4)) }, () =>
                {
                    // The broken reply yields null, yet the next call on the same link still gets
                    // its answer.
                    Assert.Null(command.Invoke(Function.GetInformation, new byte[4]));
                    Assert.Equal(BitConverter.GetBytes(4), command.Invoke(Function.GetBacklightState, null));
                });
            }
            finally
            {
                command.Timeout = 10000;
            }
        }

        [Fact]
        public void CalendarTasksCallLogAndPrograms_AreReadAndWritten()
        {
            MobileDevice.Fresh();
            AppointmentCollection calendar = AppointmentCollection.GetInstantiated();
            calendar.GetAllAppointment(true);
            // The third appointment is expected to recur weekly on Mondays.
            Assert.Equal(RecurrenceType.WEEKLY, calendar[2].RecurrencePattern.RecurrenceType);
            Assert.Equal(OlDaysOfWeek.olMonday, calendar[2].RecurrencePattern.DayOfWeekmask);
            AppointmentItem party = calendar.NewAppointment();
            party.Subject = "Party";
            party.StartDate = new DateTime(2026, 12, 31, 20, 0, 0);
            party.Save();
            // Save assigns the next ItemID, 3.
            Assert.Equal(3, party.ItemID);
            // Reading all appointments again must end with the party.
            Assert.Equal("Party", AppointmentCollection.GetInstantiated().GetAllAppointment().Last().Subject);

            Assert.Equal("Buy stamps", TaskCollection.GetInstantiated().GetAllTask().Single().Subject);
            CallLog.Add(new List<CallLogItem> { new CallLogItem { AddressNumber = "+1 555 0100", StartTime = new DateTime(2026, 12, 3, 8, 0, 0), Duration = TimeSpan.FromMinutes(1), CallLogType = CallLogType.Missed } });
            // The added call must come after the two calls already in the sample log.
            Assert.Equal(new[] { "+44 20 7946 0001", "+44 20 7946 0004", "+1 555 0100" }, CallLog.GetCallLog().Select(c => c.AddressNumber));
            Assert.Equal(new[] { "Notes", "Calculator" }, AppDevice.GetApps().Select(a => a.AppName));
        }

        [Fact]
        public void BackLight_IsSetAndTheDevicesAnswerGivenBack()
        {
            MobileDevice.Fresh();
            Assert.True(BackLight.SetBackLightState(BackLight.VIDEO_POWER_STATE.VideoPowerStandBy));
            // Reading the state back gives the one just set.
            Assert.Equal(BackLight.VIDEO_POWER_STATE.VideoPowerStandBy, BackLight.GetBackLightState());
        }
    }
}
