/*
 * Works out the application's fixed folder and file paths once, from the install directory, the
 * user's Documents folder and the temp folder, and provides helpers that create or delete folders
 * and check the network. Folder's static constructor fills every path field before any Folder
 * member is first used, so CheckFolder and ClearFolder can rely on them. PathFormat normalises
 * each base directory so that appended names get exactly one backslash. The folder helpers catch
 * exceptions and return false instead. DownLoadEventArgs carries a read-only snapshot of one
 * download's URL, target path, name, total length and received length.
 */
namespace valtaTia {
    using System;
    using System.IO;
    using System.Net.NetworkInformation;
    
    
    [Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    public sealed class Folder {
        
        /// <summary>
        /// 应用程序路径
        /// </summary>
        public static readonly string AppFolder;
        
        /// <summary>
        /// 手机文件夹路径
        /// </summary>
        public static readonly string MobileFolder;
        
        /// <summary>
        /// Data文件夹路径
        /// </summary>
        public static readonly string DataFolder;
        
        /// <summary>
        /// Backup文件夹路径
        /// </summary>
        public static readonly string BackupFolder;
        
        /// <summary>
        /// ScreenSnap文件夹路径
        /// </summary>
        public static readonly string ScreenSnapFolder;
        
        /// <summary>
        /// PC Suite文件夹路径
        /// </summary>
        public static readonly string PcSuiteFolder;
        
        /// <summary>
        /// temp文件夹路径
        /// </summary>
        public static readonly string TempFolder;
        
        /// <summary>
        /// AutoUpgrade.exe路径
        /// </summary>
        public static readonly string UpdaterApp;
        
        /// <summary>
        /// 新下载的AutoUpgrade.exe路径
        /// </summary>
        public static readonly string NewUpdaterApp;
        
        /// <summary>
        /// dll文件夹路径
        /// </summary>
        public static readonly string DllsFolder;
        
        /// <summary>
        /// 正常情况下无法下载的网页路径
        /// </summary>
        public static readonly string NetworkErrorHtml;
        
        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static readonly string ConfigIniFile;
        
        /// <summary>
        /// The order matters because later fields are built from earlier ones. AppFolder must be
        /// set before the updater, Dlls, html and ini paths, MobileFolder before Data, Backup and
        /// ScreenSnap, and PcSuiteFolder before TempFolder.
        /// </summary>
        static Folder() {
            string DesktopPath;
            AppFolder = PathFormat(global::valtaTia.My.MyProject.Application.Info.DirectoryPath);
            DesktopPath = global::valtaTia.My.MyProject.Computer.FileSystem.SpecialDirectories.MyDocuments;
            // Trailing backslashes are trimmed before appending so the result has a single
            // separator. For example, "D:\Docs\" becomes "D:\Docs\pritaTor\iPhone\".
            MobileFolder = (DesktopPath.TrimEnd(@"\".ToCharArray()) + @"\pritaTor\iPhone\");
            DataFolder = (MobileFolder + @"Data\");
            BackupFolder = (MobileFolder + @"Backup\");
            ScreenSnapFolder = (MobileFolder + @"ScreenSnap\");
            // PathFormat guarantees the temp path ends in one backslash, so "PC Suite\" joins
            // cleanly and PcSuiteFolder itself ends in a backslash for TempFolder.
            PcSuiteFolder = (PathFormat(global::valtaTia.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp) + @"PC Suite\");
            TempFolder = (PcSuiteFolder + @"temp\");
            UpdaterApp = (AppFolder + "AutoUpgrade.exe");
            NewUpdaterApp = (AppFolder + @"Updater\AutoUpgrade.exe");
            DllsFolder = (AppFolder + @"Dlls\");
            NetworkErrorHtml = (AppFolder + @"html\local\disconnected.html");
            ConfigIniFile = (AppFolder + @"Settings.ini");
        }
        
        /// <summary>
        /// 创建PC SUITE、temp、Dlls、Data、Backup和ScreenSnap文件夹
        /// </summary>
        /// <returns>创建成功为true，反之，则为false</returns>
        public static bool CheckFolder() {
            try {
                // Each folder is tested before it is created. Directory.CreateDirectory also
                // creates any missing parent folders. If one step throws, the rest are skipped and
                // false is returned, but folders already created stay in place.
                if (!Directory.Exists(PcSuiteFolder)) {
                    Directory.CreateDirectory(PcSuiteFolder);
                }
                if (!Directory.Exists(TempFolder)) {
                    Directory.CreateDirectory(TempFolder);
                }
                if (!Directory.Exists(DllsFolder)) {
                    Directory.CreateDirectory(DllsFolder);
                }
                if (!Directory.Exists(DataFolder)) {
                    Directory.CreateDirectory(DataFolder);
                }
                if (!Directory.Exists(BackupFolder)) {
                    Directory.CreateDirectory(BackupFolder);
                }
                if (!Directory.Exists(ScreenSnapFolder)) {
                    Directory.CreateDirectory(ScreenSnapFolder);
                }
                return true;
            }
            catch (System.Exception ex) {
                return false;
            }
        }
        
        /// <summary>
        /// 创建指定文件夹
        /// </summary>
        /// <param name="path">要创建的文件夹全路径</param>
        /// <returns>创建成功为true，反之，则为false</returns>
        public static bool CheckFolder(string path) {
            try {
                // Forward slashes are normalised first, then the path is split into segments. For
                // example, "C:/a/b" gives ["C:", "a", "b"].
                string[] arrPath = path.Replace("/", @"\").Split(@"\".ToCharArray());
                int i;
                int loopTo = arrPath.Length;
                // The loop runs up to and including Length, so the last pass joins every segment.
                // Tracing "C:/a/b": i=1 gives "C:", i=2 gives "C:\a", and i=3 gives "C:\a\b". Each
                // missing level is created in turn.
                for (i = 1; (i <= loopTo); i++) {
                    string strPath = string.Join(@"\", arrPath, 0, i);
                    if (!global::valtaTia.My.MyProject.Computer.FileSystem.DirectoryExists(strPath)) {
                        global::valtaTia.My.MyProject.Computer.FileSystem.CreateDirectory(strPath);
                    }
                }
                // The result comes from checking the original path again, not from the loop, so
                // success means the folder really exists afterwards.
                return global::valtaTia.My.MyProject.Computer.FileSystem.DirectoryExists(path);
            }
            catch (System.Exception ex) {
                return false;
            }
        }
        
        /// <summary>
        /// 清空PC SUITE目录下的所有文件
        /// </summary>
        /// <returns>成功为true，反之，则为false</returns>
        public static bool ClearFolder() {
            try {
                // This removes the PC Suite folder itself together with everything inside it, not
                // just its files. This also deletes TempFolder, so CheckFolder must run again
                // before anything is written there. A folder that is already missing counts as
                // success.
                if (global::valtaTia.My.MyProject.Computer.FileSystem.DirectoryExists(PcSuiteFolder)) {
                    global::valtaTia.My.MyProject.Computer.FileSystem.DeleteDirectory(PcSuiteFolder, Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.DeleteAllContents);
                }
                return true;
            }
            catch (System.Exception ex) {
                return false;
            }
        }
        
        /// <summary>
        /// 清空指定目录下的所有文件
        /// </summary>
        /// <param name="path">指定的清空文件夹路径</param>
        /// <returns>成功为true，反之，则为false</returns>
        public static bool ClearFolder(string path) {
            try {
                // Same behaviour as the parameterless overload, but for any folder: the directory
                // and all its contents are deleted, and an absent folder returns true.
                if (global::valtaTia.My.MyProject.Computer.FileSystem.DirectoryExists(path)) {
                    global::valtaTia.My.MyProject.Computer.FileSystem.DeleteDirectory(path, Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.DeleteAllContents);
                }
                return true;
            }
            catch (System.Exception ex) {
                return false;
            }
        }
        
        /// <summary>
        /// 格式化路径
        /// </summary>
        /// <param name="path">要格式化的路径</param>
        /// <returns>以"\"为结尾的目录</returns>
        public static string PathFormat(string path) {
            // Tracing "C:/x//": it becomes "C:\x\\", TrimEnd gives "C:\x", and the result is
            // "C:\x\". An empty string gives "\", and a null path throws NullReferenceException.
            return path.Replace("/", "\\").TrimEnd(@"\".ToCharArray()) + @"\";
        }
    }
    
    [Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    public sealed class Common {
        
        /// <summary>
        /// 检测网络是否可用
        /// </summary>
        /// <returns>可用返回true，不可用返回false</returns>
        public static bool NetworkIsAvailable() {
            // Starting at false means any exception from the network query also reports the
            // network as unavailable.
            bool result = false;
            try {
                // This only reports whether some network interface is up. It does not prove that a
                // particular server can be reached.
                result = NetworkInterface.GetIsNetworkAvailable();
            }
            catch (System.Exception ex) {
            }
            return result;
        }
    }
    
    /// <summary>
    /// 开启下载时使用到的EventArgs
    /// </summary>
    public class DownLoadEventArgs {
        
        /// <summary>
        /// These backing fields are assigned only in the constructor, and the properties have no
        /// setters, so a DownLoadEventArgs cannot change after it is created.
        /// </summary>
        private string m_RequestUrl;
        
        private string m_FullFilePath;
        
        private string m_FileName;
        
        /// <summary>
        /// Both lengths are long, so file sizes above 2 GB fit without overflow.
        /// </summary>
        private long m_Length;
        
        private long m_ReceiveLength;
        
        /// <summary>
        /// 请求的全路径
        /// </summary>
        public string RequestUrl {
            get {
                return this.m_RequestUrl;
            }
        }
        
        /// <summary>
        /// 保存到电脑上的全路径
        /// </summary>
        public string FullFilePath {
            get {
                return this.m_FullFilePath;
            }
        }
        
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName {
            get {
                return this.m_FileName;
            }
        }
        
        /// <summary>
        /// 文件总长度
        /// </summary>
        public long Length {
            get {
                return this.m_Length;
            }
        }
        
        /// <summary>
        /// 已下载长度
        /// </summary>
        public long ReceiveLength {
            get {
                return this.m_ReceiveLength;
            }
        }
        
        /// <summary>
        /// The values are stored exactly as given, with no checks, so a receiveLength greater than
        /// length, or a null URL or path, is passed through unchanged.
        /// </summary>
        public DownLoadEventArgs(string requestUrl, string fullFilePath, string fileName, long length, long receiveLength) {
            this.m_RequestUrl = requestUrl;
            this.m_FullFilePath = fullFilePath;
            this.m_FileName = fileName;
            this.m_Length = length;
            this.m_ReceiveLength = receiveLength;
        }
    }
}
