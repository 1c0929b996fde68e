// Stand-in for the Android phone: the real device class talks to a phone over USB. This one keeps
// the phone's storage and tables in a folder of this machine, named by the setting PhoneFolder;
// the other Phone* settings give its identity and whether it is connected.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;

namespace PriviZo.Devices
{
    public class AndroidInterface
    {
        private readonly NameValueCollection settings;
        private FolderChannelManager channelManager;

        public event EventHandler Connect;

        public AndroidInterface()
            : this(ConfigurationManager.AppSettings)
        {
        }

        public AndroidInterface(NameValueCollection settings)
        {
            this.settings = settings;
            string folder = settings["PhoneFolder"] ?? "phone";
            this.Folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
            this.Serial = settings["PhoneSerial"] ?? "";
            this.DeviceName = settings["PhoneModel"] ?? "";
            this.Version = settings["PhoneVersion"] ?? "";
            this.IMEI = settings["PhoneIMEI"] ?? "";
            this.Platform = settings["PhonePlatform"] == "OMS" ? Platform.OMS : Platform.Android;
        }

        /// <summary>
        /// The folder that holds the phone: its storage under the same paths as on the phone,
        /// and its tables in tables/.
        /// </summary>
        public string Folder { get; private set; }
        public bool IsConnected { get; private set; }
        public string Serial { get; private set; }
        public string DeviceName { get; private set; }
        public string Version { get; private set; }
        public string IMEI { get; private set; }
        public Platform Platform { get; private set; }

        public IChannelManager ChannelManager
        {
            get { return IsConnected ? (channelManager ?? (channelManager = new FolderChannelManager(Path.Combine(Folder, "tables")))) : null; }
        }

        /// <summary>
        /// Looks for the phone: it is there when the setting PhoneConnected is not "false" and
        /// its folder exists. Connect is raised either way, as the real device raises it on
        /// connect and on disconnect.
        /// </summary>
        public void Initalize()
        {
            this.SetConnected(settings["PhoneConnected"] != "false" && Directory.Exists(Folder));
        }

        /// <summary>
        /// Plugs the stand-in phone in or out.
        /// </summary>
        public void SetConnected(bool connected)
        {
            IsConnected = connected;
            Connect?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Where a phone path ("/sdcard/DCIM") lies in the phone's folder.
        /// </summary>
        public string GetLocalPath(string remotePath)
        {
            return Path.Combine(Folder, remotePath.Replace('\\', '/').TrimStart('/'));
        }

        public bool CheckFileExists(string path)
        {
            string local = GetLocalPath(path);
            return File.Exists(local) || Directory.Exists(local);
        }

        public AndroidFileInfo[] GetFiles(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(GetLocalPath(path));
            if (!IsConnected || !dir.Exists)
            {
                return null;
            }
            List<AndroidFileInfo> files = new List<AndroidFileInfo>();
            foreach (FileSystemInfo entry in dir.GetFileSystemInfos())
            {
                files.Add(new AndroidFileInfo
                {
                    Name = entry.Name,
                    IsDir = entry is DirectoryInfo,
                    Date = entry.LastWriteTime,
                    Owner = "system",
                    Group = "system",
                    Power = entry is DirectoryInfo ? "drwxrwxr-x" : "-rw-rw-r--",
                    Size = entry is FileInfo ? ((FileInfo)entry).Length : 0
                });
            }
            return files.ToArray();
        }
    }
}
