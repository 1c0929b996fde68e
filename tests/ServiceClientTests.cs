using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Feedback;
using FeedbackService;
using StandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stand-in web services on a free port that the tests' settings name, over a fresh data folder.
    /// </summary>
    internal sealed class Services : IDisposable
    {
        /// <summary>
        /// Each instance takes its own port, so the services of different tests never share one.
        /// </summary>
        public readonly int Port = LoopbackServer.FreePort();
        public readonly Server Server;

        public Services()
        {
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Server = new Server(Port, data, "FEEDBACK_SIGN_KEY_PLACEHOLDER", "demo-user");
            Server.Start();
            // What Feedback.exe's configuration sets: the feedback service on this machine.
            FeedbackService.Properties.Settings.Default["FeedbackService_com_91_gm_service_MonbileQuestionService"] = Server.BaseUrl + "/MonbileQuestionService.asmx";
            NetUtility.LinkInfos = "BaseUrl=http://127.0.0.1:" + Port + "&Domain=127.0.0.1";
            PriviZo.zalraTra.NetUtility.LinkInfos = NetUtility.LinkInfos;
            // What valtaTia.exe's configuration sets: the backup site and its service.
            Server.BackupSignKey = "ENCRYPT_KEY_PLACEHOLDER";
            // {0} takes the MobileKey and {1} the platform.
            PriviZo.zalraTra.WebUrl.webUrl = Server.BaseUrl + "/List.aspx?MobileKey={0}&platform={1}";
            PriviZo.zalraTra.WebUrl.backupUrl = Server.BaseUrl + "/Backup.aspx?";
            PriviZo.zalraTra.WebUrl.backupUrlKey = Server.BaseUrl + "/Backup.aspx?MobileKey={0}&platform={1}";
            // The plug-in's settings class is reached by name through reflection.
            Type settings = typeof(PriviZo.Plugin.WebBackupForm).Assembly.GetType("PriviZo.Plugin.Properties.Settings");
            ((System.Configuration.SettingsBase)settings.GetProperty("Default").GetValue(null))["DataRestore_webBackup_ResBackupService"] = Server.BaseUrl + "/ResBackupService.asmx";
        }

        public string[] Questions()
        {
            string folder = Path.Combine(Server.DataFolder, "questions");
            // The folder may not exist yet, and then no questions are returned.
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).ToArray() : new string[0];
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    public class ServiceClientTests
    {
        [Fact]
        public void Feedback_SendsTheQuestionAndShowsTheReply()
        {
            using (Services services = new Services())
            using (FeedbackForm form = new FeedbackForm(new AndroidPhoneInfo { ProductModel = "Stand-in Android", FirmwareVersion = "2.3" }))
            {
                form.Show();
                Host.Field<TextBox>(form, "txtQuestion").Text = "How do I restore my alarms?";
                Host.Field<TextBox>(form, "txtName").Text = "Lin";
                Host.Field<TextBox>(form, "txtEmail").Text = "lin@example.org";
                Host.Field<Button>(form, "btnSend").PerformClick();

                WaitForm wait = Application.OpenForms.OfType<WaitForm>().Single();
                // The question is numbered 1 because each Services starts over a new data folder.
                Assert.Equal("Thank you. Your question was received as number 1.", wait.StatusText);
                Assert.True(wait.CloseButton);
                string question = services.Questions().Single();
                Assert.Contains("remark: How do I restore my alarms?", question);
                Assert.Contains("phoneModelName: Stand-in Android", question);
                wait.Close();
            }
        }

        [Fact]
        public void Feedback_WithAWrongSignOrNoServer_IsNotStored()
        {
            using (Services services = new Services())
            {
                FeedbackService.com._91.gm.service.MonbileQuestionService proxy = new FeedbackService.com._91.gm.service.MonbileQuestionService();
                // A wrong sign gets -1 back and nothing is stored.
                Assert.Equal(-1, proxy.MobileQuestionAdd_91ZS(1, "x", "", "", "", "", "", "", "", "", "", "not-the-sign"));
                Assert.Empty(services.Questions());
            }
            // After Dispose no server answers, and the helper then returns 0.
            Assert.Equal(0, new ServiceHelper().SubmitQuestionFeedbackInfo(1, "x", "", "", "", "", "", "", "", "q", "", "", null));
        }

        [Fact]
        public void SpaceService_LogsInAndRoundTripsAnAlbumAndACalendar()
        {
            using (Services services = new Services())
            {
                ServiceHelper helper = new ServiceHelper();
                Assert.False(helper.IsLogin);
                // Before Login the call returns -1.
                Assert.Equal(-1, helper.AddPicAlbum("Trip", 1));
                Assert.True(helper.Login("demo-user"));
                Assert.True(helper.IsLogin);

                Assert.Equal(1, helper.AddPicAlbum("Trip", 1));
                Assert.Equal("Trip", helper.GetPicAlbum().Rows[0]["name"]);

                DataSet calendar = new DataSet();
                DataTable events = calendar.Tables.Add("event");
                events.Columns.Add("title");
                events.Columns.Add("start", typeof(DateTime));
                events.Rows.Add("Dentist", new DateTime(2026, 3, 10, 9, 0, 0));
                Assert.True(helper.ImportMyCalDatas(calendar));
                DataTable back = helper.ExportMyCalDatas().Tables[0];
                Assert.Equal("Dentist", back.Rows[0]["title"]);
                Assert.Equal(new DateTime(2026, 3, 10, 9, 0, 0), back.Rows[0]["start"]);

                PriviZo.zalraTra.ServiceHelper other = new PriviZo.zalraTra.ServiceHelper();
                Assert.True(other.Login("demo-user"));
                // A helper of the other ServiceHelper class logs in as the same user and gets
                // album id 2, so albums stay with the user across sessions.
                Assert.Equal(2, other.AddPicAlbum("Home", 0));
            }
        }

        [Fact]
        public void DownloadHelper_ResumesAnInterruptedDownload()
        {
            using (Services services = new Services())
            {
                // Bytes cycle with i * 7 truncated to a byte: i = 37 gives 259 and so 3. A resume
                // at the wrong offset therefore shows up as a mismatch.
                byte[] data = Enumerable.Range(0, 50000).Select(i => (byte)(i * 7)).ToArray();
                string files = Path.Combine(services.Server.DataFolder, "files");
                Directory.CreateDirectory(files);
                File.WriteAllBytes(Path.Combine(files, "big.bin"), data);
                string save = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
                File.WriteAllBytes(save + ".nd", data.Take(20000).ToArray());

                PriviZo.zalraTra.DownloadHelper helper = new PriviZo.zalraTra.DownloadHelper();
                ManualResetEvent done = new ManualResetEvent(false);
                bool success = false;
                long firstTotal = 0;
                // Only the first total is kept. A value of 50000 shows the full size is reported,
                // not the 30000 bytes left to fetch.
                helper.DownloadProgress += (s, e) => { if (firstTotal == 0) firstTotal = e.TotalSize; };
                helper.DownloadCompleted += (s, e) => { success = e.Success; done.Set(); };
                helper.Download(services.Server.BaseUrl + "/files/big.bin", save, true);
                Assert.True(done.WaitOne(20000));
                Assert.True(success);
                Assert.Equal(data, File.ReadAllBytes(save));
                Assert.Equal(50000, firstTotal);

                // Again on the same helper, from a server that ignores the range and sends the
                // whole file: the part on disk is dropped.
                string again = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
                File.WriteAllBytes(again + ".nd", data.Take(20000).ToArray());
                // Reset so that the wait below sees the second download, not the first.
                done.Reset();
                // Status 200 instead of a partial response makes the helper drop the 20000 bytes
                // already on disk.
                using (LoopbackServer whole = new LoopbackServer(200, data))
                {
                    helper.Download(whole.Url, again, true);
                    Assert.True(done.WaitOne(20000));
                }
                Assert.True(success);
                Assert.Equal(data, File.ReadAllBytes(again));
            }
        }
    }
}
