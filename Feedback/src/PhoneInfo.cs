/*
 * Serializable records of device details, one class per phone platform, all sharing the serial and
 * helper-version fields of PhoneInfoBase. Because they are [Serializable] and defined in this
 * assembly, Common's restricted binder accepts them, so they can be written and read back with
 * Common.Serialize and Common.Deserialize. BinaryFormatter stores the private backing fields, so
 * renaming those fields changes the stored format.
 */
using System;
using System.Security.Principal;


namespace Feedback
{
    #region 基类
    /// <summary>
    /// Both backing fields start as string.Empty, so reading either property before it is set
    /// yields empty text, not null.
    /// </summary>
    [Serializable]
    public class PhoneInfoBase
    {
        /// <summary>
        /// 手机串号
        /// </summary>
        public string PhoneSerial
        {
            get { return this.phSerial; }
            set { this.phSerial = value; }
        }

        /// <summary>
        /// 助手版本号
        /// </summary>
        public string DaemonVersion
        {
            get { return this.daemonVersion; }
            set { this.daemonVersion = value; }
        }

        private string daemonVersion = string.Empty;
        private string phSerial = string.Empty;
    }
    #endregion

    #region Iphone信息

    /// <summary>
    /// Iphone手机助手信息
    /// </summary>
    [Serializable]
    public class IPhoneInfo : PhoneInfoBase
    {
        /// <summary>
        /// Iphone系统信息,包括型号，支持的设备类型
        /// </summary>
        public string SysInfo
        {
            get { return this.sysInfo; }
            set { this.sysInfo = value; }
        }

        /// <summary>
        /// 固件版本号
        /// </summary>
        public string FirmwareVersion
        {
            get { return this.firmwareVersion; }
            set { this.firmwareVersion = value; }
        }

        /// <summary>
        /// iTunes的版本号
        /// </summary>
        public string ITunesVersion
        {
            get
            {
                // Lazy lookup: while the stored value is empty, the registry and file probe runs
                // on every get, including after a failed lookup. Once a non-empty version is found
                // or assigned, it is reused. Assigning null skips the lookup and returns null.
                if (this.iTunesVersion == string.Empty)
                    this.iTunesVersion = FilePrivoder.GetiTunesVersion();
                return this.iTunesVersion;
            }
            set
            {
                this.iTunesVersion = value;
            }
        }

        /// <summary>
        /// Must start as string.Empty for the lazy check in ITunesVersion to run the lookup.
        /// </summary>
        private string iTunesVersion = string.Empty;
        private string firmwareVersion = string.Empty;
        private string sysInfo = string.Empty;
    }
    #endregion

    #region WM手机信息

    [Serializable]
    public class WmPhoneInfo : PhoneInfoBase
    {
        /// <summary>
        /// WM手机助手版本信息
        /// </summary>
        public string ASyncVersion
        {
            get { return this.aSyncVersion; }
            set { this.aSyncVersion = value; }
        }

        /// <summary>
        /// WM系统版本信息
        /// </summary>
        public string WMVersion
        {
            get { return this.wMVersion; }
            set { this.wMVersion = value; }
        }

        /// <summary>
        /// WM设备制造商ID信息
        /// </summary>
        public string Trademark
        {
            get { return this.trademark; }
            set { this.trademark = value; }
        }

        /// <summary>
        /// Unlike the base class and IPhoneInfo, these fields stay null until they are set.
        /// </summary>
        private string aSyncVersion;
        private string wMVersion;
        private string trademark;
    }
    #endregion

    #region Android信息

    /// <summary>
    /// Serializable like the other phone records, so Common.Serialize can keep it.
    /// </summary>
    [Serializable]
    public class AndroidPhoneInfo : PhoneInfoBase
    {
        /// <summary>
        /// Android设备信息
        /// </summary>
        public string DeviceInfo
        {
            get { return this.deviceInfo; }
            set { this.deviceInfo = value; }
        }

        /// <summary>
        /// Android系统固件版本
        /// </summary>
        public string FirmwareVersion
        {
            get { return this.version; }
            set { this.version = value; }
        }

        /// <summary>
        /// Android设备型号
        /// </summary>
        public string ProductModel
        {
            get { return this.productModel; }
            set { this.productModel = value; }
        }

        /// <summary>
        /// These also start as null. FirmwareVersion is stored in the field named version.
        /// </summary>
        private string deviceInfo;
        private string version;
        private string productModel;

    }
    #endregion
}
