/*
 * Downloads a URL to a local file with HttpWebRequest on the calling thread, pumping the Windows
 * Forms message loop between chunks so the UI keeps responding. Two groups of DownLoadFile
 * overloads fill in defaults and forward to one worker each. The string-returning worker returns
 * the saved path or an empty string, and can report progress to any late-bound object. The
 * bool-returning worker writes to a path the caller gives and drives a ProgressBar. Both workers
 * raise ProgressChanged after each chunk they write, and both catch every error, optionally
 * showing its message in a box.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
namespace valtaTia
{
    public class Http
    {

        /// <summary>
        /// Handlers get the URL, the target path, the file name, the announced length and the bytes
        /// written so far, all passed through DownLoadEventArgs.
        /// </summary>
        public delegate void ProgressChangedEventHandler(object sender, DownLoadEventArgs e);

        /// <summary>
        /// Backing multicast delegate for ProgressChanged; it is null while nobody is subscribed,
        /// which is why the download loops test it before invoking it.
        /// </summary>
        private ProgressChangedEventHandler ProgressChangedEvent;
        public event ProgressChangedEventHandler ProgressChanged
        {
            [System.Diagnostics.DebuggerNonUserCode]
            add
            {
                // Delegate.Combine returns a new delegate, so the field is reassigned rather than
                // changed in place.
                this.ProgressChangedEvent = (ProgressChangedEventHandler)Delegate.Combine(this.ProgressChangedEvent, value);
            }
            [System.Diagnostics.DebuggerNonUserCode]
            remove
            {
                this.ProgressChangedEvent = (ProgressChangedEventHandler)Delegate.Remove(this.ProgressChangedEvent, value);
            }
        }

        /// <summary>
        /// These overloads only supply defaults for the five-argument worker: an empty file (the
        /// name is then taken from the response address), no message box, no AppTapp user agent and
        /// no progress object.
        /// </summary>
        public string DownLoadFile(string URL)
        {
            return this.DownLoadFile(URL, "", false, false, null);
        }

        public string DownLoadFile(string URL, object tallaRel)
        {
            return this.DownLoadFile(URL, "", false, false, tallaRel);
        }

        public string DownLoadFile(string URL, bool ShowMessage)
        {
            return this.DownLoadFile(URL, "", ShowMessage, false, null);
        }

        public string DownLoadFile(string URL, bool ShowMessage, object tallaRel)
        {
            return this.DownLoadFile(URL, "", ShowMessage, false, tallaRel);
        }

        public string DownLoadFile(string URL, bool ShowMessage, bool AppTappInstaller)
        {
            return this.DownLoadFile(URL, "", ShowMessage, AppTappInstaller, null);
        }

        public string DownLoadFile(string URL, bool ShowMessage, bool AppTappInstaller, object tallaRel)
        {
            return this.DownLoadFile(URL, "", ShowMessage, AppTappInstaller, tallaRel);
        }

        public string DownLoadFile(string URL, string file, bool ShowMessage, bool AppTappInstaller)
        {
            return this.DownLoadFile(URL, file, ShowMessage, AppTappInstaller, null);
        }

        public string DownLoadFile(string URL, string file, bool ShowMessage, bool AppTappInstaller, object tallaRel)
        {
            string GetFileName = "";
            Application.DoEvents();

            long ContentLength;
            long Length;
            long tmpStr;

            HttpWebRequest req;
            HttpWebResponse res;

            Stream myStream;

            try
            {
                req = (HttpWebRequest)HttpWebRequest.Create(URL);
                // A 5000 ms limit for GetResponse; a slower server throws into the catch below,
                // and the method then returns an empty string.
                req.Timeout = 5000;
                req.AllowAutoRedirect = true;
                if (AppTappInstaller)
                {
                    // Sent only when asked; otherwise UserAgent is left unset here.
                    req.UserAgent = "AppTapp Installer/3.0 (iPhone)";
                }

                // A non-success HTTP status makes GetResponse throw a WebException, which the
                // catch turns into an empty result.
                res = (HttpWebResponse)req.GetResponse();
                // This is -1 when the server sends no Content-Length, and it is passed on
                // unchanged to the progress object and the event.
                ContentLength = res.ContentLength;

                if (tallaRel != null)
                {
                    // tallaRel is late-bound, so any object with ProgressMaxValue and
                    // ProgressValue properties works. The scale is 3 KB per unit: 3,145,728 bytes
                    // / 1024 / 3 = 1024. The property is written only when the value differs.
                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(tallaRel, null, "ProgressMaxValue", new object[] {  }, null, null, null), ContentLength / 1024.0 / 3.0, false))
                    {
                        NewLateBinding.LateSet(tallaRel, null, "ProgressMaxValue", new object[] { ContentLength / 1024.0 / 3.0 }, null, null);
                    }
                }

                myStream = res.GetResponseStream();

                try
                {
                    // A path from the caller is used as it is; only its file-name part goes into
                    // the event arguments.
                    if (file.Trim().Length > 0)
                    {
                        GetFileName = Path.GetFileName(file);
                    }
                    else
                    {
                        // ResponseUri is the address after any redirects, so for .../files/pkg.zip
                        // the name is pkg.zip. It is appended to Folder.TempFolder by plain
                        // concatenation, with no separator added here.
                        GetFileName = res.ResponseUri.Segments[res.ResponseUri.Segments.Length - 1];
                        file = Folder.TempFolder + GetFileName;
                    }

                    // FileMode.Create replaces an existing file with the same name.
                    FileStream saveFileStream = new FileStream(file, FileMode.Create);

                    try
                    {
                        Length = 0L;

                        // A 5121-byte buffer; Read may return fewer bytes, and only c bytes are
                        // written on each pass.
                        byte[] buffer = new byte[5120 + 1];
                        int c = myStream.Read(buffer, 0, buffer.Length);

                        // Read returns 0 only at the end of the stream, which ends the loop.
                        while (c > 0)
                        {
                            Length += c;
                            Application.DoEvents();

                            saveFileStream.Write(buffer, 0, c);

                            // Uses the same 3 KB scale as ProgressMaxValue: after 6144 bytes, 6144
                            // / 1024 / 3 = 2.
                            tmpStr = (long)Math.Round(Length / 1024.0 / 3.0);
                            if (tallaRel != null)
                            {
                                if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(tallaRel, null, "ProgressValue", new object[] {  }, null, null, null), tmpStr, false))
                                {
                                    NewLateBinding.LateSet(tallaRel, null, "ProgressValue", new object[] { tmpStr }, null, null);
                                }
                            }
                            // Raised once per chunk with the running total, so handlers run on
                            // this thread between reads.
                            if (ProgressChangedEvent != null)
                                this.ProgressChangedEvent(this, new DownLoadEventArgs(URL, file, GetFileName, ContentLength, Length));

                            c = myStream.Read(buffer, 0, buffer.Length);
                            Application.DoEvents();

                        }
                    }
                    finally
                    {
                        // Closes the file even when a read or write throws; a partly written file
                        // stays on disk while the method returns an empty string.
                        if (saveFileStream != null)
                            saveFileStream.Dispose();
                    }
                }
                finally
                {
                    if (myStream != null)
                        myStream.Dispose();
                }
            }
            catch (Exception ex)
            {
                // SetProjectError and ClearProjectError keep the Visual Basic Err object in step
                // with the caught exception.
                ProjectData.SetProjectError(ex);
                string tString = ex.Message;
                if (ShowMessage)
                {
                    MessageBox.Show(ex.Message, Language.GetString("Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // An empty return marks failure for every cause, from a bad URL to a write error.
                file = "";
                ProjectData.ClearProjectError();
            }

            // Returns the path that was written to: either the caller's path or the temp-folder
            // path built above.
            return file;

        }

        /// <summary>
        /// Unlike the string-returning overloads, these default ShowMessage to true, so errors show
        /// a message box unless the four-argument form is called.
        /// </summary>
        public bool DownLoadFile(string URL, string file)
        {
            ProgressBar Prog = null;

            return this.DownLoadFile(URL, file, Prog);
        }

        public bool DownLoadFile(string URL, string file, ProgressBar Prog)
        {
            return this.DownLoadFile(URL, file, Prog, true);
        }

        /// <summary>
        /// Writes to exactly the path given and reports through an optional ProgressBar; it returns
        /// true only after the whole body is saved, and false on any exception.
        /// </summary>
        public bool DownLoadFile(string URL, string file, ProgressBar Prog, bool ShowMessage)
        {
            bool DownLoadFile;

            string GetFileName = "";
            Application.DoEvents();

            long ContentLength;
            long Length;

            HttpWebRequest req;
            HttpWebResponse res;
            Stream myStream;
            Stream saveFileStream;

            try
            {
                req = (HttpWebRequest)HttpWebRequest.Create(URL);
                req.Timeout = 5000;
                req.AllowAutoRedirect = true;
                res = (HttpWebResponse)req.GetResponse();
                ContentLength = res.ContentLength;
                if (Prog != null && ContentLength >= 0)
                {
                    // The bar counts raw bytes, cast to int, unlike the 3 KB units used with
                    // tallaRel. A response without a length (-1) leaves the bar alone.
                    Prog.Maximum = (int)ContentLength;
                }

                // Used only for the event arguments; file itself must be a usable path, because
                // this worker has no temp-folder fallback.
                GetFileName = Path.GetFileName(file);
                // The using blocks close the file stream and then the response stream, even when a
                // read or write throws.
                using (myStream = res.GetResponseStream())
                {
                    using (saveFileStream = new FileStream(file, FileMode.Create))
                    {
                        Length = 0L;

                        // A 1025-byte buffer, smaller than the 5121 bytes used by the other
                        // worker.
                        byte[] buffer = new byte[1024 + 1];
                        int c = myStream.Read(buffer, 0, buffer.Length);

                        while (c > 0)
                        {
                            Length += c;
                            Application.DoEvents();

                            saveFileStream.Write(buffer, 0, c);
                            if (Prog != null && ContentLength >= 0)
                            {
                                // The value follows the raw byte count; for example, 2048 of 4096
                                // bytes puts the bar halfway. The setter throws if Value passes
                                // Maximum, which ends the download through the catch below.
                                Prog.Value = (int)Length;
                            }
                            if (ProgressChangedEvent != null)
                                ProgressChangedEvent(this, new DownLoadEventArgs(URL, file, GetFileName, ContentLength, Length));

                            c = myStream.Read(buffer, 0, buffer.Length);
                            Application.DoEvents();

                        }
                    }
                }

                // Reached only after the loop hits the end of the stream and both streams are
                // closed.
                DownLoadFile = true;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Err = ex;
                if (ShowMessage)
                {
                    MessageBox.Show(Err.Message, Language.GetString("Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // A partly written file is left in place when false is returned.
                DownLoadFile = false;
                ProjectData.ClearProjectError();
            }

            return DownLoadFile;

        }

        /// <summary>
        /// A static check that delegates to Common.NetworkIsAvailable; the download methods do not
        /// consult it.
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                return Common.NetworkIsAvailable();
            }
        }

    }
}
