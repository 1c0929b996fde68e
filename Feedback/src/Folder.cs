/*
 * Builds the program's fixed folder and file paths once, at type initialization, and creates or
 * deletes those folders on demand. Folders under the documents folder hold mobile data, backups
 * and screenshots, folders under the system temp path hold scratch files, and the rest sit beside
 * the executable. Static readonly fields are initialized in declaration order, so a field may only
 * build on fields declared above it. Every method catches all exceptions and reports them as
 * false.
 */
using System;
using System.IO;

namespace Feedback
{
    /// <summary>
    /// 设定路径 
    /// </summary>
    public static class Folder
    {
        /// <summary>
        /// 程序的当前路径
        /// </summary>
        public static readonly string AppFolder = PathFormat(AppDomain.CurrentDomain.BaseDirectory);
        
        /// <summary>
        ///手机默认路径
        /// </summary>
        public static readonly string MobileFolder =Environment.GetFolderPath(Environment.SpecialFolder.Personal).TrimEnd(new char[]{'\\'}) + "\\91 Mobile\\iPhone\\";

        /// <summary>
        /// 下载包的路径
        /// </summary>
        public static readonly string DownloadPkg=MobileFolder+"\\Download Packages\\";

        /// <summary>
        /// 本地数据路径
        /// </summary>
        public static readonly string DataFolder = Folder.MobileFolder + "Data\\";

        /// <summary>
        /// 备份路径
        /// </summary>
        public static readonly string BackupFolder = Folder.MobileFolder + "Backup\\";

        /// <summary>
        /// 截图的路径
        /// </summary>
        public static readonly string ScreenSnapFolder = Folder.MobileFolder + "ScreenSnap\\";

        /// <summary>
        /// ICON路径
        /// </summary>
        public static readonly string iPhoneIconsFolder = Folder.MobileFolder + "iPhoneIcons";

        /// <summary>
        /// 助手临时文件位置
        /// </summary>
        public static readonly string PcSuiteFolder = PathFormat(System.IO.Path.GetTempPath()) + "PC Suite\\";

        /// <summary>
        /// 临时文件目录
        /// </summary>
        public static readonly string TempFolder = PcSuiteFolder + "temp\\";

        /// <summary>
        /// 升级程序的路径
        /// </summary>
        public static readonly string UpdaterApp = AppFolder + "AutoUpgrade.exe";

        /// <summary>
        /// 新的升级程序路径
        /// </summary>
        public static readonly string NewUpdaterApp = AppFolder + "Updater\\AutoUpgrade.exe";

        /// <summary>
        /// dll文件路径
        /// </summary>
        public static readonly string DllsFolder = AppFolder + "Dlls\\";

        /// <summary>
        /// 错误HTML
        /// </summary>
        public static readonly string NetworkErrorHtml = AppFolder + "html\\local\\disconnected.html";

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static readonly string ConfigIniFile = AppFolder + "Settings.ini";

        /// <summary>
        /// 检查文件夹的创建
        /// </summary>
        /// <returns></returns>
        public static bool CheckFolder()
        {
            // Creates the temp, library and mobile data folders, checking PcSuiteFolder before its
            // child TempFolder. Existing folders are left alone, and the first failure skips the
            // remaining folders and returns false.
            try
            {
                if (!Directory.Exists(PcSuiteFolder))
                {
                    Directory.CreateDirectory(PcSuiteFolder);
                }
                if (!Directory.Exists(TempFolder))
                {
                    Directory.CreateDirectory(TempFolder);
                }

                if (!Directory.Exists(DllsFolder))
                {
                    Directory.CreateDirectory(DllsFolder);
                }

                if (!Directory.Exists(Folder.DataFolder))
                {
                    Directory.CreateDirectory(Folder.DataFolder);
                }

                if (!Directory.Exists(Folder.BackupFolder))
                {
                    Directory.CreateDirectory(Folder.BackupFolder);
                }

                if (!Directory.Exists(Folder.ScreenSnapFolder))
                {
                    Directory.CreateDirectory(Folder.ScreenSnapFolder);
                }

                

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 检查起路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CheckFolder(string path)
        {
            try
            {
                // Forward slashes are normalized first, then the path is split into segments so
                // that each ancestor can be created in turn.
                string[] pathName = path.Replace('/', '\\').Split('\\');

                // For D:\a\b the prefixes built are D:, D:\a and D:\a\b. A trailing backslash adds
                // one more prefix that ends in a separator.
                for (int i = 1; i <= pathName.Length; i++)
                {
                    string tmpPath = string.Join("\\", pathName, 0,i);
                    if (!Directory.Exists(tmpPath))
                    {
                        Directory.CreateDirectory(tmpPath);
                    }
                }

                // Reports whether the full path exists after the loop, so true means the folder is
                // present whether or not it was created by this call.
                return Directory.Exists(path);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 清空临时文件
        /// </summary>
        /// <returns></returns>
        public static bool ClearFolder()
        {
            try
            {
                // A missing folder counts as success, and deletion is recursive.
                if (Directory.Exists(PcSuiteFolder))
                {
                    Directory.Delete(PcSuiteFolder, true);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 清空文件夹
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool ClearFolder(string path)
        {
            try
            {
                // Same rule as ClearFolder(): an absent path returns true and an existing one is
                // removed with all its contents.
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 路径格式化处理,由/ 转化为 \ ，结尾补齐 \
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string PathFormat(string path)
        {
            // Example: C:/Temp// becomes C:\Temp\\, then all trailing backslashes are trimmed and
            // exactly one is added back, giving C:\Temp\.
            return (path.Replace("/", "\\")).TrimEnd(new char[] { '\\' }) + "\\";
        }
    }
}
