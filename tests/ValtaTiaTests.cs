/*
 * Tests the valtaTia Http downloads against a local HttpListener, and also the Folder paths and
 * the Language lookup. LoopbackServer answers a single request on a free loopback port, with or
 * without a content length, and records the User-Agent it received. Each download test wraps one
 * download in such a server and disposes it afterwards. Downloads go to uniquely named temp files
 * that the tests delete. The assembly attribute makes every test in the assembly run one at a
 * time, since they share static folders and singletons.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using valtaTia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A one-shot HTTP server on loopback that answers the next request with the given status
    /// and body, and keeps the request's User-Agent.
    /// </summary>
    internal sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        public string UserAgent;

        /// <summary>
        /// A port of loopback that no program holds now.
        /// </summary>
        public static int FreePort()
        {
            // Binding port 0 lets the system pick an unused port, which is read back and released
            // for the caller to bind.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public LoopbackServer(int status, byte[] body, bool chunked = false)
        {
            int port = FreePort();
            // The installer-agent test expects a download with no given path to be named after
            // this URL's last segment, data.bin.
            Url = "http://127.0.0.1:" + port + "/files/data.bin";
            // The prefix is the server root, so any path on the port reaches this listener.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A pool thread waits for just one request, so each server answers once.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                HttpListenerContext ctx = listener.GetContext();
                UserAgent = ctx.Request.UserAgent;
                ctx.Response.StatusCode = status;
                if (chunked)
                {
                    // A chunked response carries no Content-Length, so the client cannot know the
                    // total size in advance.
                    ctx.Response.SendChunked = true;
                }
                else
                {
                    ctx.Response.ContentLength64 = body.Length;
                }
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                // Closing the response ends the body, so the client sees the download complete.
                ctx.Response.Close();
            });
        }

        public void Dispose()
        {
            // Closing the listener frees the port.
            listener.Close();
        }
    }

    /// <summary>
    /// The properties are typed object, so whatever numeric type the downloader sets is accepted;
    /// the tests convert it back.
    /// </summary>
    public class ProgressTarget
    {
        public object ProgressMaxValue { get; set; } = 0;
        public object ProgressValue { get; set; } = 0;
    }

    public class HttpTests
    {
        /// <summary>
        /// Random seeded by n gives the same bytes for the same length, so a failure reproduces.
        /// </summary>
        private static byte[] Body(int n)
        {
            byte[] b = new byte[n];
            new Random(n).NextBytes(b);
            return b;
        }

        [Fact]
        public void DownLoadFile_SavesTheFileAndReportsProgress()
        {
            byte[] body = Body(20000);
            // A fresh GUID name keeps runs from colliding with files left by earlier runs.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            long last = -1, total = -1;
            int events = 0;
            ProgressTarget target = new ProgressTarget();
            using (LoopbackServer server = new LoopbackServer(200, body))
            {
                Http http = new Http();
                // Keeps the counts from the last event, whose values must both equal the body's
                // 20000 bytes.
                http.ProgressChanged += (s, e) => { events++; last = e.ReceiveLength; total = e.Length; };
                Assert.Equal(file, http.DownLoadFile(server.Url, file, false, false, target));
            }
            Assert.Equal(body, File.ReadAllBytes(file));
            Assert.True(events > 0);
            Assert.Equal(20000, last);
            Assert.Equal(20000, total);
            // Progress on the late-bound target is counted in 3 KB units.
            Assert.Equal(20000 / 1024.0 / 3.0, Convert.ToDouble(target.ProgressMaxValue));
            Assert.Equal(7L, Convert.ToInt64(target.ProgressValue));
            File.Delete(file);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DownLoadFile_WithAProgressBar_SavesTheFileWithOrWithoutItsLength(bool chunked)
        {
            byte[] body = Body(3000);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            using (ProgressBar bar = new ProgressBar())
            {
                using (LoopbackServer server = new LoopbackServer(200, body, chunked))
                {
                    Assert.True(new Http().DownLoadFile(server.Url, file, bar, false));
                }
                // With a length the bar ends at 3000; when the response is chunked and has no
                // length, the bar stays at 0.
                Assert.Equal(chunked ? 0 : body.Length, bar.Value);
            }
            Assert.Equal(body, File.ReadAllBytes(file));
            File.Delete(file);
        }

        [Fact]
        public void DownLoadFile_FailureGivesEmptyPathOrFalse()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            using (LoopbackServer server = new LoopbackServer(404, new byte[0]))
            {
                // A 404 makes the path-returning overload give an empty string.
                Assert.Equal("", new Http().DownLoadFile(server.Url, file, false, false));
            }
            using (LoopbackServer server = new LoopbackServer(404, new byte[0]))
            {
                // The same 404 makes the bool overload give false, here with no progress bar at
                // all.
                Assert.False(new Http().DownLoadFile(server.Url, file, null, false));
            }
        }

        [Fact]
        public void DownLoadFile_SendsTheInstallerAgentWhenAsked()
        {
            // What the program does before a download: the main window makes its folders.
            Folder.CheckFolder();
            using (LoopbackServer server = new LoopbackServer(200, Body(10)))
            {
                // The true argument is the one that makes the request carry the installer's
                // User-Agent. With no path given, the file lands in TempFolder under the URL's
                // name.
                string saved = new Http().DownLoadFile(server.Url, false, true);
                Assert.Equal(Folder.TempFolder + "data.bin", saved);
                Assert.Equal("AppTapp Installer/3.0 (iPhone)", server.UserAgent);
            }
        }
    }

    public class FolderTests
    {
        [Fact]
        public void CheckFolder_CreatesTheSuiteFoldersAndClearFolderRemovesTheTempTree()
        {
            Assert.True(Folder.CheckFolder());
            foreach (string dir in new[] { Folder.DataFolder, Folder.BackupFolder, Folder.ScreenSnapFolder, Folder.TempFolder })
            {
                Assert.True(Directory.Exists(dir), dir);
            }
            // ClearFolder removes the whole PcSuiteFolder tree yet leaves DataFolder in place, and
            // a second CheckFolder builds TempFolder again.
            Assert.True(Folder.ClearFolder());
            Assert.False(Directory.Exists(Folder.PcSuiteFolder));
            Assert.True(Directory.Exists(Folder.DataFolder));
            Assert.True(Folder.CheckFolder());
            Assert.True(Directory.Exists(Folder.TempFolder));
        }

        [Fact]
        public void PathFormat_EndsWithOneBackslash()
        {
            // Forward slashes become backslashes, and the doubled ending collapses to a single
            // trailing backslash.
            Assert.Equal(@"C:\App\", Folder.PathFormat("C:/App//"));
        }
    }

    public class LanguageTests
    {
        [Fact]
        public void GetString_FindsPackKeysInAnyCaseAndGivesEmptyForMissingOnes()
        {
            // Lookups ignore case, and a missing key gives an empty string.
            Assert.Equal("Information", Language.GetString("Message.Info"));
            Assert.Equal("Information", Language.GetString("MESSAGE.INFO"));
            Assert.Equal("", Language.GetString("No.Such.Key"));
        }
    }
}
