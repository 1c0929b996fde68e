/*
 * Describes the end of a sync run: a message, whether the run was cancelled, and the exception
 * that ended it, if there was one.
 */
using System;

namespace MobileSyncGuide
{
    #region 同步完成后执行的自定义SyncCompletedEventArgs类
    /// <summary>
    /// 同步完成后执行的自定义SyncCompletedEventArgs类
    /// </summary>
    public class SyncCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Each shorter constructor chains down to the three-argument one and fills the missing
        /// values with an empty text, false and null.
        /// </summary>
        public SyncCompletedEventArgs()
            : this(false)
        { }

        public SyncCompletedEventArgs(string text)
            : this(text, false, null)
        { }

        public SyncCompletedEventArgs(bool cancel)
            : this(string.Empty, cancel, null)
        { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="text">信息文本</param>
        /// <param name="cancel">是否取消？</param>
        /// <param name="ex">异常消息</param>
        public SyncCompletedEventArgs(string text, bool cancel, Exception ex)
        {
            this.text = text;
            this.isCancel = cancel;
            this.lastErr = ex;
        }

        private string text;
        /// <summary>
        /// 信息文本
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private bool isCancel;
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCancel
        {
            get { return isCancel; }
            set { isCancel = value; }
        }

        /// <summary>
        /// Null when the run ended without an exception. Nothing here requires IsCancel and LastErr
        /// to agree with each other.
        /// </summary>
        private Exception lastErr;
        /// <summary>
        /// 最后的异常
        /// </summary>
        public Exception LastErr
        {
            get { return lastErr; }
            set { lastErr = value; }
        }
    } 
    #endregion
}
