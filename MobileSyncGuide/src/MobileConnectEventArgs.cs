/*
 * Passes a phone's connection state, name, version and serial number to handlers of connect
 * events.
 */
using System;

namespace MobileSyncGuide
{
    #region 手机连接事件参数类
    /// <summary>
    /// 手机连接事件参数类
    /// </summary>
    public class MobileConnectEventArgs:EventArgs
    {
        #region 属性

        /// <summary>
        /// Plain read/write storage with no link between IsConnect and the other fields; the
        /// strings stay null until a caller sets them.
        /// </summary>
        private bool isConnect;
        /// <summary>
        /// 是否连接？
        /// </summary>
        public bool IsConnect
        {
            get { return isConnect; }
            set { isConnect = value; }
        }

        private string name;
        /// <summary>
        /// 设备名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string version;
        /// <summary>
        /// 版本
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private string serial;
        /// <summary>
        /// 序列号
        /// </summary>
        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        } 
        #endregion
    } 
    #endregion
}
