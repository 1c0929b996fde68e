/*
 * Carries a sync's progress as a step out of a total, with display text and two flags a handler
 * can set to stop the run. A sender creates one instance, updates Step and Text before each
 * report, and reads the flags back after raising the event.
 */
using System;

namespace MobileSyncGuide
{
    #region 同步进度更新事件自定义SyncProgressEventArgs类
    /// <summary>
    /// 同步进度更新事件自定义SyncProgressEventArgs类
    /// </summary>
    public class SyncProgressEventArgs : EventArgs
    {
        public SyncProgressEventArgs()
            : this(0, 0, string.Empty)
        { }

        public SyncProgressEventArgs(int step, int total, string text)
            : this(step, total, text, false)
        { }

        public SyncProgressEventArgs(int step, int total, string text, bool interrupt)
        {
            this.step = step;
            this.total = total;
            this.text = text;
            // Cancel always starts false, whichever constructor is used; only a handler setting
            // the property turns it on.
            this.cancel = false;
            this.interrupt = interrupt;
        }

        /// <summary>
        /// Nothing keeps Step within Total or above zero.
        /// </summary>
        private int step;
        /// <summary>
        /// 当前进度值
        /// </summary>
        public int Step
        {
            get { return step; }
            set { step = value; }
        }

        private int total;
        /// <summary>
        /// 总进度值
        /// </summary>
        public int Total
        {
            get { return total; }
            set { total = value; }
        }

        /// <summary>
        /// In the sync classes, Cancel is checked after the call-log loop or after the single
        /// device-info event, and it stops the result from being written. Interrupt, below, is
        /// checked after each item and returns straight away.
        /// </summary>
        private bool cancel;
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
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

        private bool interrupt;
        /// <summary>
        /// 散播过程中是否要中断？
        /// </summary>
        public bool Interrupt
        {
            get { return interrupt; }
            set { interrupt = value; }
        }
    } 
    #endregion
}
