/*
 * Plain data holders for a window (handle, owning process ID, title, path) and for a process (ID,
 * name, path). They only store values their callers assign. Numeric fields default to 0 and string
 * fields to an empty string, so a freshly constructed item returns null for Name or Path only if
 * null is assigned.
 */
namespace WindowsMobile
{
    #region WINDOW
    /// <summary>
    /// 窗口操作类
    /// </summary>
    public class WindowItem
    {
        private int iHWND; // 窗口句柄
        private int iPID; // 进程PID
        /// <summary>
        /// Starts empty rather than null; the setter stores null unchanged if given.
        /// </summary>
        private string strName = string.Empty; // 窗口标题
        private string strPath = string.Empty; // 进程名称

        #region + HWND:int
        /// <summary>
        /// 窗口句柄
        /// </summary>
        public int HWND
        {
            get { return this.iHWND; }
            set { this.iHWND = value; }
        }
        #endregion

        #region + PID:int
        /// <summary>
        /// 进程ID
        /// </summary>
        public int PID
        {
            get { return this.iPID; }
            set { this.iPID = value; }
        }
        #endregion

        #region  + Name:string
        /// <summary>
        /// 窗口名称
        /// </summary>
        public string Name
        {
            get { return this.strName; }
            set { this.strName = value; }
        }
        #endregion

        #region + Path:string
        /// <summary>
        /// 进程路径
        /// </summary>
        public string Path
        {
            // No normalization is applied; whatever string is assigned is returned.
            get { return this.strPath; }
            set { this.strPath = value; }
        }
        #endregion

        #region + WindowItem():void 构造函数
        /// <summary>
        /// Leaves all fields at their defaults; values come only through the property setters.
        /// </summary>
        public WindowItem()
        {
        }
        #endregion
    }
    #endregion

    #region PROCESS
    /// <summary>
    /// 进程操作类
    /// </summary>
    public class ProcessItem
    {
        /// <summary>
        /// PID is 0 until set; the class does not check that it names a live process.
        /// </summary>
        private int iPID; // 进程ID
        private string strName = string.Empty; // 进程名称
        private string strPath = string.Empty; // 进程路径

        #region + PID:int
        /// <summary>
        /// 进程ID
        /// </summary>
        public int PID
        {
            get { return this.iPID; }
            set { this.iPID = value; }
        }
        #endregion

        #region + Name:string
        /// <summary>
        /// 进程名称
        /// </summary>
        public string Name
        {
            get { return this.strName; }
            set { this.strName = value; }
        }
        #endregion

        #region + Path:string
        /// <summary>
        /// 进程路径
        /// </summary>
        public string Path
        {
            // Stored as given, like WindowItem.Path.
            get { return this.strPath; }
            set { this.strPath = value; }
        }
        #endregion

        #region + ProcessItem():void 构造函数
        public ProcessItem()
        {
        }
        #endregion
    }
    #endregion
}
