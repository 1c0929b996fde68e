// Stand-in for the desktop remote API of a Windows Mobile device (RAPI, its registry and device
// lock): the device is a folder of this machine, named by the setting DeviceFolder (relative to
// the program). Its files lie under the same paths as on the device; its registry is the folder
// registry/ (see DeviceRegistry).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace WindowsMobile
{
    public class RAPIException : Exception
    {
        public RAPIException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A time in the form CeSetFileTime takes: its explicit conversion gives the file time.
    /// </summary>
    public struct SYSTEMTIME
    {
        private readonly DateTime time;

        public SYSTEMTIME(DateTime time)
        {
            this.time = time;
        }

        public static explicit operator long(SYSTEMTIME value)
        {
            return value.time.ToFileTime();
        }
    }

    public class RAPI
    {
        public const int GENERIC_READ = unchecked((int)0x80000000);
        public const int GENERIC_WRITE = 0x40000000;
        public const int OPEN_EXISTING = 3;
        public const int FILE_ATTRIBUTE_NORMAL = 0x80;
        private const int CREATE_ALWAYS = 2;

        public int FILE_SHARE_READ = 1;

        [Flags]
        public enum RAPIFileAttributes
        {
            ReadOnly = 0x1,
            Hidden = 0x2,
            Directory = 0x10,
            Normal = 0x80,
        }

        public enum FileAttributes
        {
            Directory = 0x10,
        }

        private static readonly RAPI instance = new RAPI();
        private static readonly Dictionary<long, FileStream> handles = new Dictionary<long, FileStream>();
        private static long lastHandle;

        public static RAPI Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The device's folder on this machine.
        /// </summary>
        public static string DeviceFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DeviceFolder"] ?? "device"); }
        }

        /// <summary>
        /// The file on this machine that stands for the device path.
        /// </summary>
        public static string LocalPath(string devicePath)
        {
            return Path.Combine(DeviceFolder, devicePath.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
        }

        public void CheckConnection()
        {
            if (!Directory.Exists(DeviceFolder))
            {
                throw new RAPIException("The device is not connected");
            }
        }

        public void CopyFileToDevice(string localFile, string remoteFile, bool overwrite)
        {
            File.Copy(localFile, LocalPath(remoteFile), overwrite);
        }

        public RAPIFileAttributes GetDeviceFileAttributes(string remoteFile)
        {
            return (RAPIFileAttributes)(int)File.GetAttributes(LocalPath(remoteFile));
        }

        public void SetDeviceFileAttributes(string remoteFile, RAPIFileAttributes attributes)
        {
            File.SetAttributes(LocalPath(remoteFile), (System.IO.FileAttributes)(int)attributes);
        }

        public long GetDeviceFileSize(string remoteFile)
        {
            return new FileInfo(LocalPath(remoteFile)).Length;
        }

        /// <summary>
        /// Starts the device program with the arguments; the stand-in agent runs on this machine
        /// (under Mono where the program does).
        /// </summary>
        public void CreateProcess(string path, string arguments)
        {
            string file = LocalPath(path);
            if (!File.Exists(file))
            {
                throw new RAPIException("No such program: " + path);
            }
            ProcessStartInfo start = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", "\"" + file + "\" " + arguments)
                : new ProcessStartInfo(file, arguments);
            start.UseShellExecute = false;
            start.WorkingDirectory = DeviceFolder;
            Process.Start(start);
        }

        public bool IsInvalidHandLeValue(IntPtr handle)
        {
            return handle == new IntPtr(-1);
        }

        /// <summary>
        /// Any disposition but CREATE_ALWAYS opens an existing file, any access but GENERIC_READ
        /// alone opens read-write, and the share mode is ignored; CeCreateFile itself honours all
        /// three.
        /// </summary>
        public static IntPtr CeCreateFile(string fileName, int desiredAccess, int shareMode, int securityAttributes, int creationDisposition, int flagsAndAttributes, int templateFile)
        {
            try
            {
                FileStream stream = new FileStream(LocalPath(fileName), creationDisposition == CREATE_ALWAYS ? FileMode.Create : FileMode.Open,
                    desiredAccess == GENERIC_READ ? FileAccess.Read : FileAccess.ReadWrite, FileShare.ReadWrite);
                lock (handles)
                {
                    handles[++lastHandle] = stream;
                    return new IntPtr(lastHandle);
                }
            }
            catch (IOException)
            {
                return new IntPtr(-1);
            }
            catch (UnauthorizedAccessException)
            {
                return new IntPtr(-1);
            }
        }

        private static FileStream Stream(IntPtr handle)
        {
            lock (handles)
            {
                return handles[handle.ToInt64()];
            }
        }

        public static uint CeGetFileSize(IntPtr handle, ref uint sizeHigh)
        {
            long length = Stream(handle).Length;
            sizeHigh = (uint)(length >> 32);
            return (uint)length;
        }

        /// <summary>
        /// Always answers 1, and an unknown handle throws here, where CeReadFile returns 0.
        /// </summary>
        public static int CeReadFile(IntPtr handle, byte[] buffer, int count, ref int read, int overlapped)
        {
            read = Stream(handle).Read(buffer, 0, count);
            return 1;
        }

        public static int CeWriteFile(IntPtr handle, byte[] buffer, int count, ref int written, int overlapped)
        {
            Stream(handle).Write(buffer, 0, count);
            written = count;
            return 1;
        }

        public static int CeSetFileTime(IntPtr handle, ref long creation, ref long lastAccess, ref long lastWrite)
        {
            string file = Stream(handle).Name;
            File.SetCreationTime(file, DateTime.FromFileTime(creation));
            File.SetLastAccessTime(file, DateTime.FromFileTime(lastAccess));
            File.SetLastWriteTime(file, DateTime.FromFileTime(lastWrite));
            return 1;
        }

        /// <summary>
        /// Answers 1 even for a handle that is not open, where CeCloseHandle returns 0.
        /// </summary>
        public static int CeCloseHandle(IntPtr handle)
        {
            lock (handles)
            {
                FileStream stream;
                if (handles.TryGetValue(handle.ToInt64(), out stream))
                {
                    handles.Remove(handle.ToInt64());
                    stream.Close();
                }
            }
            return 1;
        }
    }

    /// <summary>
    /// The device's lock: the stand-in device is never locked.
    /// </summary>
    public class DeviceLock
    {
        public bool UntieLock()
        {
            return true;
        }
    }

    public static class CERegistry
    {
        public static CERegistryKey LocalMachine
        {
            get { return new CERegistryKey(DeviceRegistry.Root(RAPI.DeviceFolder, "HKEY_LOCAL_MACHINE")); }
        }
    }

    public class CERegistryKey
    {
        private readonly string folder;

        public CERegistryKey(string folder)
        {
            this.folder = folder;
        }

        public CERegistryKey OpenSubKey(string name)
        {
            return new CERegistryKey(DeviceRegistry.SubKey(folder, name));
        }

        /// <summary>
        /// The value's data: a string, an int or bytes by its type; null when there is none.
        /// </summary>
        public object GetValue(string name)
        {
            DeviceRegistry.Value value;
            if (!DeviceRegistry.Values(folder).TryGetValue(name.ToLowerInvariant(), out value))
            {
                return null;
            }
            switch (value.Type)
            {
                case DeviceRegistry.REG_SZ:
                    return DeviceRegistry.Text(value.Data);
                case DeviceRegistry.REG_DWORD:
                    return BitConverter.ToInt32(value.Data, 0);
                default:
                    return value.Data;
            }
        }
    }
}
