using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MobileSyncGuide;
using Xunit;

namespace Tests
{
    public class GuideTests
    {
        /// <summary>
        /// The guide with the folder that the user picks given.
        /// </summary>
        private class Guide : GuideForm
        {
            public string Folder;

            /// <summary>
            /// The import flag is ignored, so import reads the same folder that export wrote to.
            /// </summary>
            protected override string PickFolder(bool import)
            {
                return Folder;
            }
        }

        /// <summary>
        /// A table's rows without their ids, sorted.
        /// </summary>
        private static string[] Rows(string table)
        {
            // Cuts each row at its first tab and keeps the tab, so "7\tA\tB" becomes "\tA\tB"; ids
            // may differ after a re-import, but the rest of the row must not. Each row must hold a
            // tab, or Substring(-1) throws. The ordinal sort keeps the order independent of
            // culture.
            return MobileDevice.Table(table).Select(row => row.Substring(row.IndexOf('\t'))).OrderBy(row => row, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void Guide_ExportsEveryKindAndImportsTheSameRowsBack()
        {
            MobileDevice.Fresh();
            string tables = Path.Combine(MobileDevice.Folder, "tables");
            File.Delete(Path.Combine(tables, "state.txt"));
            // A task without dates, a contact with two addresses, one with an office and no
            // department and an other address, a current theme and wallpaper.
            new WindowsMobile.Task { Subject = "Someday", Body = "" }.Save();
            Assert.True(WindowsMobile.Contact.Add(new WindowsMobile.ContactItem { FileAs = "Dijkstra, Edsger", FirstName = "Edsger", LastName = "Dijkstra", Email1Address = "edsger@example.org", Email2Address = "ewd@example.com" }));
            Assert.True(WindowsMobile.Contact.Add(new WindowsMobile.ContactItem { FileAs = "Liskov, Barbara", FirstName = "Barbara", LastName = "Liskov", CompanyName = "MIT", OfficeLocation = "NE43", OtherAddressStreet = "32 Vassar St", OtherAddressCity = "Cambridge" }));
            Assert.True(WindowsMobile.Theme.SetTheme(@"\Windows\Default.tsk"));
            string picture = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // Only a few bytes; all that matters is that the wallpaper can be compared byte for
            // byte at the end.
            File.WriteAllBytes(picture, new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            WindowsMobile.WallPaper.SetWallPaper(picture, @"\My Documents\wall.png");
            // Snapshot taken before export, compared against the tables after import.
            string[] contacts = Rows("contacts"), tasks = Rows("tasks"), appointments = Rows("appointments");

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using (Guide guide = new Guide { Folder = folder })
            {
                guide.Show();
                Application.DoEvents();
                MobileDevice.Launch();
                // The item list is touched only after the guide reports the phone as connected.
                MobileDevice.Wait(() => guide.PhoneConnected);
                CheckedListBox items = Host.Field<CheckedListBox>(guide, "lstItems");
                for (int i = 0; i < items.Items.Count; i++)
                {
                    // Every item except those at indexes 5, 6 and 9 is exported.
                    items.SetItemChecked(i, i != 5 && i != 6 && i != 9);
                }

                Host.Click(Host.Field<Control>(guide, "btnExport"));
                Assert.Equal(5, Directory.GetFiles(Path.Combine(folder, "Contact"), "*.vcf").Length);
                Assert.True(new ContactSync(WindowsMobile.Device.Instance, Path.Combine(folder, "again")).Export());
                foreach (string file in new[] { "sms.dat", "calendar.dat", "note.dat", "theme.dat", "wallpaper.dat" })
                {
                    Assert.True(File.Exists(Path.Combine(folder, file)), file);
                }
                Assert.Equal(2, MobileSyncGuide.Common.Deserialize<System.Data.DataTable>(Path.Combine(folder, "callhistory.dat")).Rows.Count);
                Assert.Equal(1, MobileSyncGuide.Common.Deserialize<System.Data.DataTable>(Path.Combine(folder, "theme.dat")).Rows[0]["count"]);
                ProgressBar main = Host.Field<ProgressBar>(guide, "pgbMain");
                // A finished export leaves the main progress bar full.
                Assert.Equal(main.Maximum, main.Value);

                foreach (string table in new[] { "contacts", "sms", "tasks", "appointments", "state" })
                {
                    // Emptied so that after import the tables hold only what came back from the
                    // exported files.
                    File.WriteAllText(Path.Combine(tables, table + ".txt"), "");
                }
                Host.Click(Host.Field<Control>(guide, "btnImport"));
                // A contact's fields come back in another order, and the import takes the spaces
                // out of phone numbers.
                Func<string, string> fields = row => string.Join("\t", row.Replace(" ", "").Split('\t').OrderBy(f => f, StringComparer.Ordinal));
                // The fields lambda removes every space, splits on tabs and sorts the fields: "\tb
                // c\ta" becomes "\ta\tbc". Field order and spaces in phone numbers then do not
                // affect the comparison.
                Assert.Equal(contacts.Select(fields), Rows("contacts").Select(fields));
                Assert.Equal(tasks, Rows("tasks"));
                Assert.Equal(appointments, Rows("appointments"));
                Assert.Equal(3, MobileDevice.Table("sms").Length);
                Assert.Contains(MobileDevice.Table("sms"), line => line.EndsWith("The machine works."));
                Assert.EndsWith("Default.tsk", WindowsMobile.Theme.GetCurrentTheme());
                // Maps the device path into the device folder: the leading backslash is dropped
                // and the other backslashes become the local separator.
                Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(MobileDevice.Folder, WindowsMobile.WallPaper.Path.TrimStart('\\').Replace('\\', Path.DirectorySeparatorChar))));
            }
        }
    }
}
