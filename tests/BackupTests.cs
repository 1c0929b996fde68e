using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PriviZo.Framework;
using PriviZo.Plugin;
using PriviZo.zalraTra;
using Xunit;

namespace Tests
{
    public class BackupTests
    {
        /// <summary>
        /// The one file under /sdcard/DCIM that StartBackUp picks in the phone browser. Its copy
        /// inside the backup is compared with it, and its return after a restore is checked.
        /// </summary>
        private static readonly string PhoneNote = Path.Combine(Path.Combine(Path.Combine(Host.PhoneFolder, "sdcard"), "DCIM"), "note.txt");

        /// <summary>
        /// Backs up from the backup window: the alarms, and the phone folder /sdcard/DCIM picked in
        /// the phone browser, with a memo. Returns the backup's folder.
        /// </summary>
        private static string BackUp(Host host, string memo)
        {
            StartBackUp(host, memo);
            // BackupInfo is a list of backup folders, and the newest one is taken to be the last
            // entry.
            return Common.Deserialize<List<string>>(Path.Combine(Host.BackupRoot, "BackupInfo")).Last();
        }

        /// <summary>
        /// Returns nothing, because a backup that is cancelled leaves no folder to return.
        /// </summary>
        private static void StartBackUp(Host host, string memo)
        {
            ((Button)host.Find("Backup.Text")).PerformClick();
            // Pumps messages so the form opened by the click is in OpenForms. Single() throws if
            // there is none or more than one.
            Application.DoEvents();
            BackupForm form = Application.OpenForms.OfType<BackupForm>().Single();
            // Registered before btnAdd is clicked, because that click is what opens the browser.
            Host.WhenOpen<AndroidBrowser>(browser =>
            {
                TreeView tree = Host.Field<TreeView>(browser, "tvPhoneFile");
                // /sdcard is expanded before DCIM is looked up. Find(...)[0] throws if no node has
                // that key.
                tree.Nodes.Find("/sdcard", true)[0].Expand();
                tree.SelectedNode = tree.Nodes.Find("/sdcard/DCIM", true)[0];
                Host.Click(Host.Field<Control>(browser, "btnOK"));
            });
            Host.Click(Host.Field<Control>(form, "btnAdd"));
            // The picked folder must be the first custom row before OK is pressed.
            Assert.Equal("/sdcard/DCIM", Host.Field<ListView>(form, "lvwCustom").Items[0].Text);
            Host.Field<TextBox>(form, "txtMemo").Text = memo;
            Host.Click(Host.Field<Control>(form, "btn_Ok"));
            form.Close();
        }

        private static AlarmProvider Alarms(Host host)
        {
            // LoadData has to succeed, or the alarm counts the tests check would not come from the
            // phone.
            AlarmProvider provider = new AlarmProvider(host.Plugin("Alarm"));
            Assert.True(provider.LoadData());
            return provider;
        }

        [Fact]
        public void Backup_WritesRestoreInfoAndTheItemFolders()
        {
            using (Host host = new Host())
            {
                string folder = BackUp(host, "before the trip");
                RestoreInfo info = Common.Deserialize<RestoreInfo>(Path.Combine(folder, "Restore.Info"));
                Assert.Equal("before the trip", info.Memo);
                // The folder names of the items in their stored order. The display names in the
                // restore window differ (Contacts, Alarm).
                Assert.Equal(new[] { "AddressBook2", "AlarmClock", "Custom" }, info.RestoreItems.Select(i => i.Name));
                Assert.All(info.RestoreItems, i => Assert.True(i.ExcuSuccess));
                Assert.True(File.Exists(Path.Combine(Path.Combine(folder, "AlarmClock"), "AlarmClock.dat")));
                // The custom copy keeps the picked folder's last segment, so note.txt lands under
                // Custom/DCIM.
                Assert.Equal(File.ReadAllText(PhoneNote), File.ReadAllText(Path.Combine(Path.Combine(Path.Combine(folder, "Custom"), "DCIM"), "note.txt")));

                XmlDocument config = new XmlDocument();
                config.Load(Path.Combine(Host.BackupRoot, "backupConfig.xml"));
                // Allows 5 minutes for a slow run. DateTime.Parse reads the stored time as local,
                // like DateTime.Now.
                Assert.True((DateTime.Now - DateTime.Parse(config.SelectSingleNode("backupConfig/lastBackupTime").InnerText)).TotalMinutes < 5);
            }
        }

        [Fact]
        public void Restore_BringsBackTheAlarmsAndTheFolderAndKeepsTheMemo()
        {
            using (Host host = new Host())
            {
                BackUp(host, "weekly");
                AlarmProvider provider = Alarms(host);
                provider.DeleteAlarm(provider.Alarms.First());
                File.Delete(PhoneNote);
                string contacts = Path.Combine(Path.Combine(Host.PhoneFolder, "tables"), "data.txt");
                // Drops every row whose second tab field is "4". Every line, the header included,
                // needs at least two fields or Split(...)[1] throws.
                File.WriteAllLines(contacts, File.ReadAllLines(contacts).Where(line => !line.Split('\t')[1].Equals("4")).ToArray());

                ((Button)host.Find("Restore.Text")).PerformClick();
                Application.DoEvents();
                RestoreForm form = Application.OpenForms.OfType<RestoreForm>().Single();
                Assert.Equal("weekly", Host.Field<TextBox>(form, "txtMemo").Text);
                ListView items = Host.Field<ListView>(form, "lvwDefault");
                Assert.Equal(new[] { "Contacts", "Alarm", "/sdcard/DCIM" }, items.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("Custom", items.Items[2].Group.Name);
                Host.Click(Host.Field<Control>(form, "btn_Ok"));

                // One alarm remains after a delete (see the no-item test), so two means the
                // deleted alarm came back and nothing was doubled.
                Assert.Equal(2, Alarms(host).Alarms.Count());
                Assert.True(File.Exists(PhoneNote));
                string[] rows = File.ReadAllLines(contacts);
                // Each name must appear exactly once, so restored rows sit next to the kept ones
                // without duplicates.
                Assert.Single(rows, line => line.Contains("Alan Turing"));
                Assert.Single(rows, line => line.Contains("Ada Lovelace"));
                form.Close();
            }
        }

        [Fact]
        public void RestoreWindow_EditsTheMemoAddsABackupFromItsFileAndDeletesOne()
        {
            using (Host host = new Host())
            {
                string folder = BackUp(host, "first");
                // Only Restore.Info is copied, into a fresh temp folder, so it can be added as a
                // second backup.
                string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(copy);
                File.Copy(Path.Combine(folder, "Restore.Info"), Path.Combine(copy, "Restore.Info"));

                ((Button)host.Find("Restore.Text")).PerformClick();
                Application.DoEvents();
                RestoreForm form = Application.OpenForms.OfType<RestoreForm>().Single();
                Host.Field<TextBox>(form, "txtMemo").Text = "edited";
                // Returns how many message boxes appeared. Saving the memo shows exactly one.
                Assert.Equal(1, Host.AnsweringMessageBoxes(DialogResult.OK, () => Host.Click(Host.Field<Control>(form, "btnSaveMemo"))));
                Assert.Equal("edited", Common.Deserialize<RestoreInfo>(Path.Combine(folder, "Restore.Info")).Memo);

                Host.Call(form, "AddRestoreItem", copy);
                PriviZo.UILibPlus.ndTreeView tree = Host.Field<PriviZo.UILibPlus.ndTreeView>(form, "ndTree");
                Assert.Equal(2, tree.Nodes["root"].ChildNodes.Count);
                // The added backup becomes the selected node, which is the one DelRestoreItem
                // deletes.
                Assert.Equal(copy, tree.SelectedNode.Name);

                Assert.Equal(1, Host.AnsweringMessageBoxes(DialogResult.Yes, () => Host.Call(form, "DelRestoreItem")));
                // Deleting removes the backup's folder from disk as well as its node.
                Assert.False(Directory.Exists(copy));
                // Only the original folder is left in BackupInfo.
                Assert.Equal(new[] { folder }, Common.Deserialize<List<string>>(Path.Combine(Host.BackupRoot, "BackupInfo")));
                form.Close();
            }
        }

        [Fact]
        public void Restore_WithNoItemChecked_SaysSoAndRestoresNothing()
        {
            using (Host host = new Host())
            {
                BackUp(host, "");
                AlarmProvider provider = Alarms(host);
                provider.DeleteAlarm(provider.Alarms.First());

                ((Button)host.Find("Restore.Text")).PerformClick();
                Application.DoEvents();
                RestoreForm form = Application.OpenForms.OfType<RestoreForm>().Single();
                foreach (ListViewItem item in Host.Field<ListView>(form, "lvwDefault").Items)
                {
                    item.Checked = false;
                }
                // Exactly one message box and no restore, so the remaining alarm count stays at
                // one.
                Assert.Equal(1, Host.AnsweringMessageBoxes(() => Host.Click(Host.Field<Control>(form, "btn_Ok"))));
                Assert.Single(Alarms(host).Alarms);
                form.Close();
            }
        }

        [Fact]
        public void Reminder_ShowsWhenNoBackupIsRecentAndNotAfterDontRemind()
        {
            using (Host host = new Host())
            {
                AndroidDataRestore plugin = (AndroidDataRestore)host.Plugin("AndroidDataRestore");
                BackupRemindForm first = new BackupRemindForm(plugin);
                first.Show();
                Application.DoEvents();
                Assert.True(Host.Field<bool>(first, "_toShow"));
                // Checked before Close, so the next reminder sees the setting.
                Host.Field<CheckBox>(first, "chkNoRemind").Checked = true;
                first.Close();

                BackupRemindForm second = new BackupRemindForm(plugin);
                second.Show();
                Application.DoEvents();
                Assert.False(Host.Field<bool>(second, "_toShow"));
                // A reminder with nothing to show disposes itself when it is shown.
                Assert.True(second.IsDisposed);
            }
        }

        [Fact]
        public void Reminder_TellsANeverBackedUpPhoneSoOnceEachConnection()
        {
            using (Host host = new Host())
            {
                Func<int> reminders = () => Application.OpenForms.OfType<BackupRemindForm>().Count();
                int shown = reminders();
                // Starting the host with a phone that was never backed up shows exactly one
                // reminder.
                Assert.Equal(1, shown);
                // The backup window looks for the phone again: no second reminder.
                ((Button)host.Find("Backup.Text")).PerformClick();
                Application.DoEvents();
                Assert.Equal(shown, reminders());
                Application.OpenForms.OfType<BackupForm>().Single().Close();

                // The next start reads the config that the first one wrote.
                BackupRemindForm next = new BackupRemindForm((AndroidDataRestore)host.Plugin("AndroidDataRestore"));
                next.Show();
                Application.DoEvents();
                Assert.Equal("This phone has never been backed up.", Host.Field<Label>(next, "lblInfo").Text);

                host.Phone.SetConnected(false);
                // Snapshot taken after disconnecting, so Except leaves only forms opened by the
                // reconnect.
                List<Form> before = Application.OpenForms.Cast<Form>().ToList();
                host.Phone.SetConnected(true);
                Assert.Single(Application.OpenForms.OfType<BackupRemindForm>().Except(before));
            }
        }

        [Fact]
        public void Backup_CancelledInTheProgressWindow_LeavesNoFolderAndNoEntry()
        {
            using (Host host = new Host())
            {
                // 3000 files keep the copy running long enough for the progress window's cancel to
                // act.
                string many = Path.Combine(Path.GetDirectoryName(PhoneNote), "many");
                Directory.CreateDirectory(many);
                for (int i = 0; i < 3000; i++)
                {
                    File.WriteAllText(Path.Combine(many, i + ".txt"), "x");
                }
                Host.WhenOpen<ProgressForm>(progress => Host.Click(Host.Field<Control>(progress, "btnCancel")));
                StartBackUp(host, "");
                Assert.Empty(Directory.GetDirectories(Host.BackupRoot));
                // A missing or null list is treated as empty. Either way no entry may be recorded.
                Assert.Empty(Common.Deserialize<List<string>>(Path.Combine(Host.BackupRoot, "BackupInfo")) ?? new List<string>());
            }
        }

        [Fact]
        public void Reminder_StaysAwayAfterARecentBackup()
        {
            using (Host host = new Host())
            {
                AndroidDataRestore plugin = (AndroidDataRestore)host.Plugin("AndroidDataRestore");
                BackUp(host, "");
                BackupRemindForm reminder = new BackupRemindForm(plugin);
                reminder.Show();
                Application.DoEvents();
                Assert.False(Host.Field<bool>(reminder, "_toShow"));
            }
        }

        [Fact]
        public void SecondGeneration_ListsTheHostsItemsAndBacksUpThroughThem()
        {
            using (Host host = new Host())
            {
                AndroidDataRestore plugin = (AndroidDataRestore)host.Plugin("AndroidDataRestore");
                BackUp(host, "");
                BackupRestoreManager manager = new BackupRestoreManager(plugin);
                // The second generation lists AlarmClock and CustomerFiles only, not the contacts
                // item.
                Assert.Equal(new[] { "AlarmClock", "CustomerFiles" }, manager.RestoredItems.Select(i => i.Name));
                Assert.Single(manager.RestoredInfos);

                IBackupRestoreItem alarms = manager.GetRestoreItem("ItemAlarm");
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                // The same args serve Backup and Restore, so Restore reads the folder that Backup
                // wrote.
                BackupRestoreEventArgs e = new BackupRestoreEventArgs(folder, new Version(2, 0), null);
                Assert.Equal(RestoreResult.Ok, alarms.Backup(e));
                AlarmProvider provider = Alarms(host);
                provider.DeleteAlarm(provider.Alarms.First());
                Assert.Equal(RestoreResult.Ok, alarms.Restore(e));
                Assert.Equal(2, Alarms(host).Alarms.Count());

                using (RestoreProgressForm progress = new RestoreProgressForm(plugin))
                {
                    progress.Show();
                    BackupRestoreProgressEventArgs report = new BackupRestoreProgressEventArgs(alarms, 50f, "half");
                    progress.ReportProgress(report);
                    Assert.False(report.Cancel);
                    Host.Click(Host.Field<Control>(progress, "btnCancel"));
                    // Once btnCancel is clicked, the next report comes back with Cancel set.
                    progress.ReportProgress(report);
                    Assert.True(report.Cancel);
                }
            }
        }
    }
}
