using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PriviZo.Devices;
using PriviZo.Framework;
using PriviZo.Plugin;
using valtaTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The suite's main window over a fresh copy of the sample phone (two alarms).
    /// </summary>
    internal sealed class Host : IDisposable
    {
        /// <summary>
        /// Every Host deletes this folder and copies it again from phone-sample, so each test
        /// starts with the same two alarms.
        /// </summary>
        public static readonly string PhoneFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "phone-test");
        public readonly MainForm Form;

        /// <summary>
        /// The test phone's backup folder (serial TEST0001), under Personal as the plug-in keeps it.
        /// </summary>
        public static readonly string BackupRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"91 Mobile\Android\Backup\TEST0001");

        /// <summary>
        /// The configuration is put back before MainForm reads it. Both folders are removed first
        /// because Copy never overwrites, and BackupRoot is cleared so that no backup from an
        /// earlier test remains.
        /// </summary>
        public Host()
        {
            RestoreConfiguration();
            if (Directory.Exists(PhoneFolder))
            {
                Directory.Delete(PhoneFolder, true);
            }
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "phone-sample"), PhoneFolder);
            if (Directory.Exists(BackupRoot))
            {
                Directory.Delete(BackupRoot, true);
            }
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Under Mono, the first SOAP proxy of a process hands its configuration to System.Web's,
        /// which does not read this test's App.config; the host needs the client's back.
        /// </summary>
        public static void RestoreConfiguration()
        {
            System.Reflection.FieldInfo field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // Where the runtime has no such field, nothing is changed.
            if (field != null && field.GetValue(null).GetType().Name != "ClientConfigurationSystem")
            {
                // The type is looked up by name in the configuration assembly and built with
                // non-public constructors allowed.
                field.SetValue(null, Activator.CreateInstance(field.FieldType.Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            }
        }

        public static void Copy(string from, string to)
        {
            // File.Copy without overwrite throws when the file already exists, so the target
            // should be new or empty.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        public AndroidInterface Phone
        {
            // Throws InvalidCastException when the current device is not an AndroidInterface.
            get { return (AndroidInterface)Form.CurrentDevice; }
        }

        public PluginBase Plugin(string name)
        {
            // The name must match exactly; First throws when no plug-in has it.
            return Form.GetAllPlugin().Cast<PluginBase>().First(p => p.Name == name);
        }

        public Control Find(string name)
        {
            // Searches nested controls too, and gives null when no control has the name.
            return Form.Controls.Find(name, true).FirstOrDefault();
        }

        public static string AlarmRows()
        {
            return File.ReadAllText(Path.Combine(Path.Combine(PhoneFolder, "tables"), "alarms.txt"));
        }

        /// <summary>
        /// Runs the action while answering every message box that comes up, closing it where it has
        /// no button for the answer; returns how many came up.
        /// </summary>
        public static int AnsweringMessageBoxes(DialogResult answer, Action action)
        {
            return AnsweringMessageBoxes(action, answer);
        }

        /// <summary>
        /// As above, with the first of the given answers that the message box has.
        /// </summary>
        public static int AnsweringMessageBoxes(Action action, params DialogResult[] answers)
        {
            int shown = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // A Windows Forms timer ticks on the UI thread, so boxes get answered while the
                // action's modal box pumps messages. The list is copied because answering a box
                // closes it and changes OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    shown++;
                    // A button matches by DialogResult or by its caption without the mnemonic
                    // ampersand, so "&Yes" answers DialogResult.Yes.
                    Button button = box.Controls.OfType<Button>().FirstOrDefault(b => answers.Contains(b.DialogResult) || answers.Any(a => b.Text.Replace("&", "") == a.ToString()));
                    if (button != null)
                    {
                        button.PerformClick();
                    }
                    else
                    {
                        box.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped even when the action throws, so no tick answers the boxes of a later
                // test.
                timer.Stop();
            }
            return shown;
        }

        /// <summary>
        /// Runs the action once on the first form of type T that opens, while the test waits in a
        /// dialog of its own.
        /// </summary>
        public static void WhenOpen<T>(Action<T> action) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // Stopped before the action runs. A dialog the action opens keeps ticks
                    // coming, and without this they would run the action a second time.
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
        }

        public static void Call(object owner, string method, params object[] args)
        {
            // Overloads are matched by the runtime types of the arguments, so no argument may be
            // null.
            owner.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            // GetField does not return private fields declared on a base class, hence the walk up.
            // A name found nowhere ends in a null type and a NullReferenceException.
            while (type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Control control)
        {
            // Raises Click through the protected OnClick, which works for any Control, not only
            // buttons.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public void Dispose()
        {
            // Copied because closing forms changes OpenForms. Dialogs a test left open are closed
            // before the main window is disposed.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Close();
            }
            Form.Dispose();
        }
    }

    public class HostTests
    {
        [Fact]
        public void MainWindow_ShowsTheConfiguredEntryAndThePhoneAndOpensTheAlarms()
        {
            using (Host host = new Host())
            {
                // Entry buttons are named by their language key, while their text is the
                // translation.
                Button entry = (Button)host.Find("Clock.Text");
                Assert.Equal("Alarm", entry.Text);
                Assert.Equal("Phone connected: Test phone", host.Find("lblStatus").Text);
                Assert.True(Directory.Exists(Folder.DataFolder));

                entry.PerformClick();
                Application.DoEvents();
                AlarmForm form = Application.OpenForms.OfType<AlarmForm>().Single();
                Control.ControlCollection boards = Host.Field<FlowLayoutPanel>(form, "flPanel").Controls;
                Assert.Equal(2, boards.Count);
                Assert.Equal("Work", ((ndClockBoard)boards[0]).AlarmInfo.Message);
            }
        }

        [Fact]
        public void MainWindow_RunsInTheConfiguredLanguageAndOrdersAllEntriesByIndex()
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices", "Android.config");
            string original = File.ReadAllText(config);
            // Set to invariant so that the assertion below shows the window takes its culture from
            // the configuration.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // The alarm plug-in is listed first, its entry last by Index.
                File.WriteAllText(config, original.Replace("Container=\"Tools\" Index=\"1\"", "Container=\"Tools\" Index=\"9\""));
                using (Host host = new Host())
                {
                    Assert.Equal("en-US", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                    Assert.Equal(new[] { "Backup.Text", "Restore.Text", "WebBackup.Text", "Clock.Text" }, host.Find("pnlEntries").Controls.Cast<Control>().Select(c => c.Name));
                }
                // The pack is the resource named after the culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
                // Clears the cached pack so the next lookup loads the one for the new culture. The
                // finally block clears it again so later tests do not get this pack.
                typeof(Language).GetField("mcolLanguage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
                Assert.Equal("闹钟管理", Language.GetString("Clock.Text"));
            }
            finally
            {
                // Android.config on disk is shared by every test, so it is written back even when
                // an assertion fails.
                File.WriteAllText(config, original);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                typeof(Language).GetField("mcolLanguage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            }
        }

        [Fact]
        public void Entry_WithThePhoneUnplugged_TellsTheUserInsteadOfOpening()
        {
            using (Host host = new Host())
            {
                host.Phone.SetConnected(false);
                Assert.Equal("No phone connected", host.Find("lblStatus").Text);
                int told = Host.AnsweringMessageBoxes(() => ((Button)host.Find("Clock.Text")).PerformClick());
                // Exactly one message box comes up, and no alarm window opens.
                Assert.Equal(1, told);
                Assert.Empty(Application.OpenForms.OfType<AlarmForm>());
            }
        }
    }

    public class AlarmTests
    {
        [Fact]
        public void Provider_AddsEditsSwitchesOffAndDeletesThePhonesAlarms()
        {
            using (Host host = new Host())
            {
                AlarmProvider provider = new AlarmProvider(host.Plugin("Alarm"));
                Assert.True(provider.LoadData());
                Assert.Equal(new[] { "Work", "Weekend" }, provider.Alarms.Select(a => a.Message));
                Assert.Equal("content://media/internal/audio/media/1", provider.DefalutUri);
                Assert.Equal(2, provider.RingsTable.Rows.Count);

                AlarmInfo added = new AlarmInfo { Hour = 6, Minutes = 15, Enabled = true, Message = "Gym", Monday = true, Sunday = true };
                Assert.True(provider.AddAlarm(added));
                // The sample holds ids 1 and 2, so the next alarm gets 3.
                Assert.Equal(3, added.Id);
                added.Enabled = false;
                added.Message = "Pool";
                Assert.True(provider.UpdateAlarm(added));
                AlarmInfo work = provider.Alarms.First();
                Assert.True(provider.DeleteAlarm(work));

                // A fresh provider reads from the phone, so the checks below prove the changes
                // were written through.
                AlarmProvider reread = new AlarmProvider(host.Plugin("Alarm"));
                Assert.True(reread.LoadData());
                AlarmInfo pool = reread.Alarms.Single(a => a.Message == "Pool");
                Assert.False(pool.Enabled);
                // Monday and Sunday give bits 1 and 64, so DaysOfWeek is 65.
                Assert.Equal(1 | 64, pool.DaysOfWeek);
                Assert.DoesNotContain(reread.Alarms, a => a.Message == "Work");
                // Deleting an alarm that is already gone reports false.
                Assert.False(reread.DeleteAlarm(work));
            }
        }

        [Fact]
        public void AlarmForm_DeletedAlarmsAreLeftAlone()
        {
            using (Host host = new Host())
            {
                AlarmForm form = new AlarmForm(host.Plugin("Alarm"));
                form.Show();
                Application.DoEvents();
                Control.ControlCollection boards = Host.Field<FlowLayoutPanel>(form, "flPanel").Controls;
                AlarmInfo work = ((ndClockBoard)boards[0]).AlarmInfo;
                AlarmInfo weekend = ((ndClockBoard)boards[1]).AlarmInfo;
                Host.Field<TextBox>(form, "txtName").Text = "Renamed";
                Assert.True(work.IsEdit);

                Control delete = Host.Field<Control>(form, "btnDelete");
                // One confirmation per delete, each answered Yes.
                Assert.Equal(2, Host.AnsweringMessageBoxes(DialogResult.Yes, () =>
                {
                    Host.Click(delete);
                    Host.Click(delete);
                }));
                form.Close();

                Assert.Empty(boards);
                Assert.False(weekend.IsEdit);
                // Only the header line is left, so closing the form saved neither the edited alarm
                // nor the other deleted one.
                Assert.Equal("_id\thour\tminutes\tdaysofweek\tenabled\tvibrate\tmessage\talert", Host.AlarmRows().Trim());
            }
        }

        [Fact]
        public void BackupAndRestore_BringADeletedAlarmBackOnce()
        {
            using (Host host = new Host())
            {
                Alarm alarm = (Alarm)host.Plugin("Alarm");
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                // Only the folder matters here; the backup goes to AlarmClock\AlarmClock.dat under
                // it.
                RestoreItem item = new RestoreItem(new RestoreInfo("s", "m", "v", DateTime.Now, folder));
                Assert.True(alarm.Backup(item));
                Assert.True(File.Exists(Path.Combine(Path.Combine(folder, "AlarmClock"), "AlarmClock.dat")));

                AlarmProvider provider = new AlarmProvider(alarm);
                provider.LoadData();
                provider.DeleteAlarm(provider.Alarms.First());
                Assert.True(alarm.Restore(item));
                // Restored twice, yet the count below is 2, so a restore does not add an alarm
                // already on the phone.
                Assert.True(alarm.Restore(item));
                provider.LoadData();
                Assert.Equal(2, provider.Alarms.Count());
                Assert.Contains(provider.Alarms, a => a.Message == "Work" && a.Hour == 7 && a.Minutes == 30);
            }
        }
    }
}
