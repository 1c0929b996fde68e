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

            protected override string PickFolder(bool import)
            {
                return Folder;
            }
        }

        [Fact]
        public void Guide_ExportsContactsMessagesAndCalendarAndImportsThemBack()
        {
            MobileDevice.Fresh();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using (Guide guide = new Guide { Folder = folder })
            {
                guide.Show();
                Application.DoEvents();
                MobileDevice.Launch();
                MobileDevice.Wait(() => guide.PhoneConnected);
                CheckedListBox items = Host.Field<CheckedListBox>(guide, "lstItems");
                for (int i = 0; i < items.Items.Count; i++)
                {
                    items.SetItemChecked(i, i == 0 || i == 1 || i == 2 || i == 3 || i == 7);
                }

                Host.Click(Host.Field<Control>(guide, "btnExport"));
                Assert.Equal(3, Directory.GetFiles(Path.Combine(folder, "Contact"), "*.vcf").Length);
                Assert.True(File.Exists(Path.Combine(folder, "sms.dat")));
                Assert.True(File.Exists(Path.Combine(folder, "calendar.dat")));
                Assert.Equal(2, MobileSyncGuide.Common.Deserialize<System.Data.DataTable>(Path.Combine(folder, "callhistory.dat")).Rows.Count);
                // The themes' count goes with them.
                System.Data.DataTable themes = MobileSyncGuide.Common.Deserialize<System.Data.DataTable>(Directory.GetFiles(folder, "theme.dat", SearchOption.AllDirectories).Single());
                Assert.Equal(1, themes.Rows[0]["count"]);
                ProgressBar main = Host.Field<ProgressBar>(guide, "pgbMain");
                Assert.Equal(main.Maximum, main.Value);

                string tables = Path.Combine(MobileDevice.Folder, "tables");
                File.WriteAllText(Path.Combine(tables, "contacts.txt"), "");
                File.WriteAllText(Path.Combine(tables, "sms.txt"), "");
                Host.Click(Host.Field<Control>(guide, "btnImport"));
                Assert.Equal(new[] { "Ada", "Alan", "Grace" }, WindowsMobile.Contact.GetContact().Select(c => c.FirstName).OrderBy(n => n));
                Assert.Equal(3, MobileDevice.Table("sms").Length);
                Assert.Contains(MobileDevice.Table("sms"), line => line.EndsWith("The machine works."));
            }
        }
    }
}
