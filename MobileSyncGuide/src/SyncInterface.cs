using System;

namespace MobileSyncGuide
{
    /// <summary>
    /// 同步接口
    /// </summary>
    public interface SyncInterface
    {
        /// <summary>
        /// 同步进度更新事件
        /// </summary>
        event EventHandler<SyncProgressEventArgs> SyncProgress;

        /// <summary>
        /// 同步完成事件
        /// </summary>
        event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        /// <summary>
        /// 导出/备份
        /// </summary>
        /// <returns></returns>
        bool Export();
    }
}
