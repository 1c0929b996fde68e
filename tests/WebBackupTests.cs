using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PriviZo.Plugin;
using PriviZo.zalraTra;
using Xunit;

namespace Tests
{
    public class WebBackupTests
    {
        private static string Contacts
        {
            // The phone's contacts table, one tab-separated row per contact.
            get { return Path.Combine(Path.Combine(Host.PhoneFolder, "tables"), "data.txt"); }
        }

        /// <summary>
        /// Backs the contacts up from the web backup window with the password; the site's backup
        /// page then hands its upload link on, as the window's browser would.
        /// </summary>
        private static WebBackupForm BackUp(Host host, string password)
        {
            ((Button)host.Find("WebBackup.Text")).PerformClick();
            // DoEvents lets the click's SelectForm open before it is looked up.
            Application.DoEvents();
            // Single fails unless exactly one SelectForm is open.
            Host.Click(Host.Field<Control>(Application.OpenForms.OfType<SelectForm>().Single(), "btnBackUp"));
            WebBackupForm form = Application.OpenForms.OfType<WebBackupForm>().Single();
            Host.Field<TextBox>(form, "txtPwd").Text = password;
            // The confirmation box must match the password.
            Host.Field<TextBox>(form, "txtPwdCheck").Text = password;
            Host.Click(Host.Field<Control>(form, "btn_Ok"));
            Follow(form, string.Format(WebUrl.backupUrlKey, host.Phone.IMEI, "ANDROID"), "upload");
            return form;
        }

        /// <summary>
        /// Hands the window the first link of the site's page with the given action.
        /// </summary>
        private static void Follow(WebBackupForm form, string page, string action)
        {
            string html = new WebClient().DownloadString(page);
            // Groups[1] is the href value, and it is empty when nothing matches. The trailing &
            // keeps "restore" from matching "restoreItem".
            string link = Regex.Match(html, "href=\"([^\"]*action=" + action + "&[^\"]*)\"").Groups[1].Value;
            // The link is relative, so it is joined to the page's folder, the part up to the last
            // slash.
            Host.Call(form, "HandleUrl", page.Substring(0, page.LastIndexOf('/') + 1) + link);
        }

        private static void EnterPasswords(params string[] passwords)
        {
            if (passwords.Length > 0)
            {
                // Each dialog takes the next password. The handler for the next dialog is set only
                // after this one is answered, so the nth dialog gets the nth password; with no
                // passwords given, nothing is set.
                Host.WhenOpen<PwdInputForm>(input =>
                {
                    Host.Field<TextBox>(input, "txtPwd").Text = passwords[0];
                    Host.Click(Host.Field<Control>(input, "btnOK"));
                    EnterPasswords(passwords.Skip(1).ToArray());
                });
            }
        }

        private static void DeleteAlan()
        {
            // Drops the rows whose second field is 4 and keeps the rest in order.
            File.WriteAllLines(Contacts, File.ReadAllLines(Contacts).Where(line => !line.Split('\t')[1].Equals("4")).ToArray());
        }

        [Fact]
        public void WebBackup_UploadsTheContactsZipAndDescriptorThatTheSiteKeeps()
        {
            using (Services services = new Services())
            using (Host host = new Host())
            {
                BackUp(host, "secret");
                string[] kept = Directory.GetFiles(Path.Combine(Path.Combine(services.Server.DataFolder, "backups"), host.Phone.IMEI));
                // Sorted so the check does not depend on the order in which the site wrote the
                // files.
                Assert.Equal(new[] { ".xml", ".zip" }, kept.Select(Path.GetExtension).OrderBy(e => e));
                DataSet descriptor = new DataSet();
                descriptor.ReadXml(kept.Single(f => f.EndsWith(".xml")));
                Assert.Equal("TEST0001", descriptor.Tables["backupinfo"].Rows[0]["serial"]);
                Assert.Equal("ItemContact.zip", descriptor.Tables["iteminfo"].Rows.Cast<DataRow>().Single()["file"]);

                // The item inside is sealed with the password.
                string unpacked = Path.Combine(services.Server.DataFolder, "unpacked");
                UnZipHelper.unzip(kept.Single(f => f.EndsWith(".zip")), unpacked);
                string item = Path.Combine(unpacked, "ItemContact.zip");
                // Without the password the item does not open (-1); with it, it does (1).
                Assert.Equal(-1, UnZipHelper.unzip(item, "", Path.Combine(unpacked, "c"), "", null, null));
                Assert.Equal(1, UnZipHelper.unzip(item, "", Path.Combine(unpacked, "c"), "secret", null, null));
                Assert.Contains("FN:Alan Turing", File.ReadAllText(Path.Combine(Path.Combine(unpacked, "c"), "Contacts.vcf")));
            }
        }

        [Fact]
        public void WebRestore_RefusesAWrongPasswordThenBringsTheContactsBack()
        {
            using (Services services = new Services())
            using (Host host = new Host())
            {
                WebBackupForm form = BackUp(host, "secret");
                DeleteAlan();
                // The wrong password comes first, so the restore must ask again before it goes on.
                EnterPasswords("wrong", "secret");
                Host.WhenOpen<AndroidImportForm>(import => Host.Click(Host.Field<Control>(import, "btnNext")));
                // The boxes are answered OK, then Yes.
                int boxes = Host.AnsweringMessageBoxes(() => Follow(form, string.Format(WebUrl.webUrl, host.Phone.IMEI, "ANDROID"), "restore"), DialogResult.OK, DialogResult.Yes);

                Assert.Equal(3, boxes);
                // Single also proves that Alan came back once and that Ada was not doubled.
                Assert.Single(File.ReadAllLines(Contacts), line => line.Contains("Alan Turing"));
                Assert.Single(File.ReadAllLines(Contacts), line => line.Contains("Ada Lovelace"));

                // A backup that the site no longer has: the window says so and goes on.
                boxes = Host.AnsweringMessageBoxes(() => Host.Call(form, "HandleUrl", services.Server.BaseUrl + "/List.aspx?action=restore&url=Download.aspx?file=gone.zip&infourl=Download.aspx?file=gone.xml"), DialogResult.OK);
                Assert.Equal(2, boxes);
            }
        }

        [Fact]
        public void WebRestoreOfOneItem_GivenNoPassword_RestoresNothing()
        {
            using (Services services = new Services())
            using (Host host = new Host())
            {
                WebBackupForm form = BackUp(host, "secret");
                DeleteAlan();
                // Cancelling the password dialog gives no password.
                Host.WhenOpen<PwdInputForm>(input => input.DialogResult = DialogResult.Cancel);
                Host.AnsweringMessageBoxes(() => Follow(form, string.Format(WebUrl.webUrl, host.Phone.IMEI, "ANDROID"), "restoreItem"), DialogResult.OK);

                Assert.DoesNotContain(File.ReadAllLines(Contacts), line => line.Contains("Alan Turing"));
                // No import window is left open, because the restore stops before it.
                Assert.Empty(Application.OpenForms.OfType<AndroidImportForm>());
            }
        }

        [Fact]
        public void WebBackup_WhenTheSpaceIsFull_SaysSoAndOpensTheSite()
        {
            using (Services services = new Services())
            using (Host host = new Host())
            {
                string folder = Path.Combine(Path.Combine(services.Server.DataFolder, "backups"), host.Phone.IMEI);
                Directory.CreateDirectory(folder);
                // Filling the folder to the limit leaves no room for another backup.
                for (int i = 0; i < StandIn.Server.BackupLimit; i++)
                {
                    File.WriteAllText(Path.Combine(folder, i + ".xml"), "<backup />");
                }
                ((Button)host.Find("WebBackup.Text")).PerformClick();
                Application.DoEvents();
                int boxes = Host.AnsweringMessageBoxes(() => Host.Click(Host.Field<Control>(Application.OpenForms.OfType<SelectForm>().Single(), "btnBackUp")));

                Assert.Equal(1, boxes);
                // Besides the one message, the window turns to the site.
                Assert.True(Application.OpenForms.OfType<WebBackupForm>().Single().isShowWebPage);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Import_TakesAFolderOfExportedDataIntoThePhoneInTwoSteps(bool phoneGoesAndComesBackFirst)
        {
            using (Host host = new Host())
            {
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(Path.Combine(folder, "Contact"));
                File.WriteAllText(Path.Combine(Path.Combine(folder, "Contact"), "grace.vcf"), "BEGIN:VCARD\r\nVERSION:3.0\r\nFN:Grace Hopper\r\nN:Hopper;Grace;;;\r\nTEL;TYPE=CELL:+1 555 0100\r\nEND:VCARD\r\n");
                Directory.CreateDirectory(Path.Combine(folder, "Notes"));
                Host.WhenOpen<AndroidImportForm>(import =>
                {
                    if (phoneGoesAndComesBackFirst)
                    {
                        // The phone drops and comes back while the import window is open; the
                        // import must still go through.
                        host.Phone.SetConnected(false);
                        host.Phone.SetConnected(true);
                    }
                    Host.Click(Host.Field<Control>(import, "btnNext"));
                });
                DialogResult result = DialogResult.None;
                Host.AnsweringMessageBoxes(DialogResult.OK, () => result = AndroidImportForm.ShowDialog(host.Form, folder));

                Assert.Equal(DialogResult.OK, result);
                Assert.Single(File.ReadAllLines(Contacts), line => line.Contains("Grace Hopper"));
                // The imported folder is removed once its data has been taken in.
                Assert.False(Directory.Exists(folder));
            }
        }
    }
}
