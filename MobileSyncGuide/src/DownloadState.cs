namespace MobileSyncGuide
{
    /// <summary>
    /// 下载状态枚举
    /// </summary>
    public enum DownLoadState
    {
        /// <summary>
        /// The values run from waiting, through downloading, to the ways a download can end.
        /// </summary>
        Prepare,    // 文件正等待开始下载
        DownLoading,// 文件正在下载
        Timeout,    // 下载超时
        Error,      // 发生错误
        Finished,   // 下载完成
        Cancel      // 下载取消
    }
}
