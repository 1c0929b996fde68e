/*
 * Downloads one HTTP resource into a file on a background thread, optionally resuming a partial
 * file. Download checks its arguments, stores them in instance fields and starts a thread running
 * BeginDownload. The call therefore returns before any data arrives, and results reach the caller
 * only through the DownloadProgress and DownloadCompleted events, raised on that worker thread.
 * Data goes to the save path plus a suffix, and Rename moves it to the final name only once the
 * byte count reaches the reported total. A completion handler can set Retry on a failed attempt to
 * make the worker run BeginDownload again with the same fields.
 */
using System;
using System.Threading;
using System.IO;
using System.Net;


namespace PriviZo.zalraTra
{
    /// <summary>
    /// Carries the outcome of one attempt; when it is raised with Success true, the rename has
    /// already succeeded and the file is at its final path.
    /// </summary>
    public class DownloadCompletedEventArgs : EventArgs
    {
        private bool success = false;
        /// <summary>
        /// Read back after the failure event returns: a handler sets it to true to request another
        /// attempt, and it is not consulted after success.
        /// </summary>
        private bool retry = false;
        private Exception downloadException;
        private string stateMessage = string.Empty;
        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        public Exception DownloadException
        {
            get { return downloadException; }
            set { downloadException = value; }
        }

        public bool Retry
        {
            get { return retry; }
            set { retry = value; }
        }

        public string StateMessage
        {
            get { return stateMessage; }
            set { stateMessage = value; }
        }
    }

    /// <summary>
    /// One instance is reused for every progress callback of an attempt, so handlers see the same
    /// object changed between calls and must copy any values they keep.
    /// </summary>
    public class DownloadProgressEventArgs : EventArgs
    {
        private long totalsize;
        private long completedsize;
       

        public long TotalSize
        {
            get { return totalsize; }
            set { totalsize = value; }
        }

        public long CompletedSize
        {
            get { return completedsize; }
            set { completedsize = value; }
        }

    }

    public sealed class DownloadHelper
    {
        #region field
        /// <summary>
        /// Private backing delegates for the public events below; the worker thread invokes them
        /// directly.
        /// </summary>
        private event EventHandler<DownloadCompletedEventArgs> DownloadCompletedEvent;
        private event EventHandler<DownloadProgressEventArgs> DownloadProgressEvent;
        /// <summary>
        /// These fields are shared between the caller's Download call and the worker thread; a
        /// second Download before the first finishes overwrites them while the first thread still
        /// reads them.
        /// </summary>
        private int m_buffer = 1024;
        private string m_url = string.Empty;
        private string m_savepath = string.Empty;
        private int m_timeout = 30;
        private bool m_acceptranges = false;
        /// <summary>
        /// Set only when an attempt receives every expected byte; while it is false, a requested
        /// retry runs the download again.
        /// </summary>
        private bool isdone = false;
        /// <summary>
        /// Appended to the save path for the in-progress file, so a partial download never takes
        /// the final name.
        /// </summary>
        private string suffix = ".nd";
        #endregion
        #region EventHandler

        /// <summary>
        /// 下载完成事件
        /// </summary>
        public event EventHandler<DownloadCompletedEventArgs> DownloadCompleted
        {
            add
            {
                this.DownloadCompletedEvent += value;
            }
            remove
            {
                this.DownloadCompletedEvent -= value;
            }
        }

        /// <summary>
        /// 下载进度变更事件
        /// </summary>
        public event EventHandler<DownloadProgressEventArgs> DownloadProgress
        {
            add
            {
                this.DownloadProgressEvent += value;
            }
            remove
            {
                this.DownloadProgressEvent -= value;
            }
        }
        /// <summary>
        /// Handlers run synchronously, so writing each chunk waits until every progress handler
        /// returns.
        /// </summary>
        private void OnDownloadProgress(DownloadProgressEventArgs e)
        {
            if (this.DownloadProgressEvent != null)
            {
                this.DownloadProgressEvent(this, e);
            }

        }

        private void OnDownloadCompleted(DownloadCompletedEventArgs e)
        {

            if (this.DownloadCompletedEvent != null)
            {
                this.DownloadCompletedEvent(this, e);
            }
           
        }
        #endregion
        #region Functions
         
         /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">下载资源地址</param>
        /// <param name="savepath">文件保存路径</param>
        /// <param name="isAcceptRanges">是否支持断点续传</param>
        public void Download(string url, string savePath, bool isAcceptRanges)
        {
            // Uses a 30-second timeout and, through the next overload, a 1024-byte buffer.
            Download(url, savePath, isAcceptRanges, 30);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">下载资源地址</param>
        /// <param name="savepath">文件保存路径</param>
        /// <param name="isAcceptRanges">是否支持断点续传</param>
        /// <param name="timeout">网络请求超时时间，单位秒</param>
        public void Download(string url, string savePath, bool isAcceptRanges, int timeout)
        {
            // A 1024-byte buffer.
            Download(url, savePath, isAcceptRanges, timeout, 1024);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">下载资源地址</param>
        /// <param name="savepath">文件保存路径</param>
        /// <param name="isAcceptRanges">是否支持断点续传</param>
        /// <param name="timeout">网络请求超时时间，单位秒</param>
        /// <param name="buffersize">每次从资源读取数据的大小</param>
        public void Download(string url, string savePath, bool isAcceptRanges, int timeout, int buffersize)
        {
            // Whitespace-only strings are rejected like empty ones; both cases report
            // ArgumentNullException.
            if (string.IsNullOrEmpty(url) || url.Trim() == string.Empty)
            {
                throw new ArgumentNullException("url");
            }
            if (string.IsNullOrEmpty(savePath) || savePath.Trim() == string.Empty)
            {
                throw new ArgumentNullException("savePath");
            }
            m_url = url;
            m_savepath = savePath;
            m_acceptranges = isAcceptRanges;
            m_timeout = timeout;
            // Buffers below 512 bytes are raised to 512, so 100 becomes 512 while 4096 stays 4096.
            m_buffer = buffersize < 512 ? 512 : buffersize;
            // Cleared on each call because the same instance can run several downloads one after
            // another.
            isdone = false;
            Thread downloadthread = null;

            try
            {
                downloadthread = new Thread(new ThreadStart(BeginDownload));
                downloadthread.Start();
            }
            catch
            {
                if (downloadthread != null && downloadthread.IsAlive)
                {
                    try { downloadthread.Abort(); }
                    catch { }
                }
                throw;
            }



        }

        /// <summary>
        /// Performs one attempt: it opens the partial file, requests the resource from the stored
        /// offset and streams it to disk chunk by chunk. It then ends in success, a reported
        /// failure, or a nested retry when a handler asked for one.
        /// </summary>
        private void BeginDownload()
        {
            long startpos = 0;
            System.IO.FileStream writeStream = null;
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;
            System.IO.Stream responseStream = null;
            DownloadCompletedEventArgs e = new DownloadCompletedEventArgs();
            DownloadProgressEventArgs ep = new DownloadProgressEventArgs();
            e.Success = false;
            bool netfault = false;
           
            try
            {
                #region 创建写文件流
                // Resumes only when the caller allowed it and a partial file from an earlier
                // attempt exists; otherwise FileMode.Create truncates any leftover partial file
                // and starts from 0.
                if (m_acceptranges && System.IO.File.Exists(m_savepath + suffix))
                {

                    writeStream = System.IO.File.OpenWrite(m_savepath + suffix);
                    startpos = writeStream.Length;
                    startpos = startpos >= 0 ? startpos : 0;
                    // OpenWrite positions the stream at 0, so seeking by the file length from
                    // Current lands at the end; a 4096-byte partial file gives startpos 4096, and
                    // new bytes are appended there.
                    writeStream.Seek(startpos, SeekOrigin.Current);//移动文件流中的当前指针  

                }
                else
                {
                    writeStream = new System.IO.FileStream(m_savepath + suffix, FileMode.Create, FileAccess.Write);

                    startpos = 0;
                }

                #endregion

                #region 从资源读取数据分块写入文件
                try
                {

                    webRequest = (HttpWebRequest)WebRequest.Create(m_url);
                    webRequest.Referer = "http://downloads.example";

                    // The Range header starts at the resume offset; if the server sends the whole
                    // body instead, the partial file is restarted from zero.
                    if (startpos > 0) webRequest.AddRange(startpos);//设置Range值,与上面的writeStream.Seek用意相同,是为了定义远程文件读取位置 

                    webResponse = (HttpWebResponse)webRequest.GetResponse();
                    if (startpos > 0 && webResponse.StatusCode != HttpStatusCode.PartialContent)
                    {
                        writeStream.SetLength(0);
                        writeStream.Seek(0, SeekOrigin.Begin);
                        startpos = 0;
                    }

                    // Resuming at 4096 with a response ContentLength of 6000 gives TotalSize
                    // 10096, with CompletedSize starting at 4096. When the server omits the
                    // length, ContentLength is -1, so TotalSize ends below CompletedSize and the
                    // end check treats the transfer as complete.
                    ep.TotalSize = (startpos > 0) ? webResponse.ContentLength + startpos : webResponse.ContentLength;
                    ep.CompletedSize = startpos;
                    responseStream = webResponse.GetResponseStream();
                    int dlsize = 0;

                    byte[] buffer = new byte[m_buffer];

                    dlsize = responseStream.Read(buffer, 0, m_buffer);//使用底层节获取读取远程文件的数据 

                    while (dlsize > 0)
                    {
                        // The counter and progress event come before the chunk is written, so a
                        // handler sees a count that includes bytes not yet on disk.
                        ep.CompletedSize += dlsize;
                        OnDownloadProgress(ep);

                        writeStream.Write(buffer, 0, dlsize);
                        dlsize = responseStream.Read(buffer, 0, m_buffer);
                    }

                }
                finally
                {
                    // The response objects are closed here even when reading fails; the file
                    // stream is closed later by the outer finally.
                    if (responseStream != null)
                        responseStream.Close();
                    if (webResponse != null)
                        webResponse.Close();

                }

                #endregion

                // A stream that ended early leaves CompletedSize short of TotalSize; the failure
                // event is raised here, and the handler's answer in Retry decides whether another
                // attempt follows.
                if (ep.CompletedSize < ep.TotalSize)
                {
                    e.DownloadException = new Exception("连接中断，下载不完全");
                    e.Success = false;
                    OnDownloadCompleted(e);
                    if (e.Retry)
                        netfault = true;
                    
                }
                else
                {
                    isdone = true;
                    e.DownloadException = null;
                    e.Success = true;
                    e.StateMessage = "下载成功";
                    netfault = false;
                }
            }
            catch (Exception eException)
            {
                e.DownloadException = eException;
                e.Success = false;
                OnDownloadCompleted(e);
                if (e.Retry)
                    netfault = true;
            }
            finally
            {
                // The partial file is flushed and closed before any retry or rename, so the next
                // attempt can reopen it for resuming and File.Move can move it.
                if (writeStream != null)
                {
                    writeStream.Flush();
                    writeStream.Close();
                }
                if (!isdone)
                {
                    // Each retry is a nested call on the same thread with fresh event args; a
                    // handler that keeps setting Retry keeps adding nested calls.
                    if (netfault)
                        BeginDownload();
                }
                // Only the attempt that completed moves the file into place; isdone is reset at
                // the start of each download.
                if (e.Success)
                {
                    try
                    {
                        Rename();
                    }
                    catch (Exception renameException)
                    {
                        e.DownloadException = renameException;
                        e.Success = false;
                        e.StateMessage = string.Empty;
                    }
                    // The success event is raised once, after the rename; a rename error turns it
                    // into a failure event carrying that exception, and Retry is not consulted for
                    // it.
                    OnDownloadCompleted(e);
                }
            }
        }

        /// <summary>
        /// Moves the partial file to the save path. If a file already exists there, that file is
        /// kept and the download gets the current time, to the second, inserted before the
        /// extension. A second collision within the same second makes File.Move throw, which the
        /// caller reports as failure.
        /// </summary>
        private void Rename()
        {
            if (System.IO.File.Exists(m_savepath))
            {
                // The extension includes its dot, so "song.mp3" gives ".mp3", and the prefix below
                // keeps "song." with its own dot, giving "song.<stamp>.mp3".
                string extension = m_savepath.Substring(m_savepath.LastIndexOf("."), (m_savepath.Length - m_savepath.LastIndexOf(".")));
                string stampedPath = m_savepath.Substring(0, m_savepath.LastIndexOf(".") + 1) +
                                DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + extension;
                System.IO.File.Move(this.m_savepath + suffix, stampedPath);
            }
            else
            {
                System.IO.File.Move(this.m_savepath + suffix, m_savepath);
            }
        }
        #endregion
    }
}
