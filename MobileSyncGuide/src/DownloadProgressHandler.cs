namespace MobileSyncGuide
{
    /// <summary>
    /// Handler signature for download progress reports that carry DownloadEventArgs.
    /// </summary>
    public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);

    /// <summary>
    /// A download's progress report.
    /// </summary>
    public class DownloadEventArgs : System.EventArgs
    {
        public DownLoadState State;
    }
}
