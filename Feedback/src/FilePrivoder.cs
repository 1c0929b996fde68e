/*
 * Reads version strings of installed companion software from the local-machine registry and from
 * file version resources, for inclusion in a report. GetiTunesVersion builds on the path from
 * GetiTunesFileName. Each method returns string.Empty when its registry key or file is not found.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

namespace Feedback
{
    public static class FilePrivoder
    {
        public static string GetiTunesFileName()
        {
            // OpenSubKey returns null when the key is absent, and that case is turned into an
            // empty string below.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Apple Inc.\\Apple Mobile Device Support");
            if (registryKey == null)
                return string.Empty;
            // InstallDir is joined with a relative bin path to locate the device library whose
            // ProductVersion GetiTunesVersion reports.
            string installDir = registryKey.GetValue("InstallDir").ToString();
            
            return Path.Combine(installDir, "bin\\iTunesMobileDevice.dll");
        }

        /// <summary>
        /// 获取驱动的版本
        /// </summary>
        /// <returns></returns>
        public static string GetiTunesVersion()
        {
            string fileName = FilePrivoder.GetiTunesFileName();
            if (File.Exists(fileName))
            {
                return FileVersionInfo.GetVersionInfo(fileName).ProductVersion;
                
            }

            return string.Empty;
        }

        public static string GetASyncVersion()
        {
            // Always returns an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 返回检测到的IP版本
        /// </summary>
        /// <returns></returns>
        public static string GeNdIpInstallVersion()
        {
            RegistryKey regKey = null;
            // Two registry locations are tried in turn, and the second is consulted only when the
            // first is absent.
            regKey = Registry.LocalMachine.OpenSubKey("Software\\PriviZo Websoft Inc.\\91 PC Suite");
            if (regKey == null)
                regKey = Registry.LocalMachine.OpenSubKey("Software\\网龙公司\\91手机助手");

            if(regKey!= null)
            {
                // The name of the key's first subkey is returned as the installed version.
                return regKey.GetSubKeyNames()[0];
            }

            return string.Empty;

        }

        /// <summary>
        /// 获取当前执行文件版本
        /// </summary>
        public static string GetNdWMUpdateVersion()
        {
            // Looks in the process's current working directory, not the executable's folder, so
            // the result depends on where the process was started.
            string targetApp = Directory.GetCurrentDirectory().Trim(new char[] { '\\' }) + "\\panda pc suite.exe";

            if (File.Exists(targetApp))
            {
                // Reports FileVersion here, whereas GetiTunesVersion reports ProductVersion.
                return FileVersionInfo.GetVersionInfo(targetApp).FileVersion;
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取当前执行文件版本
        /// </summary>
        public static string GetNdAndroidUpdateVersion()
        {
            string targetApp = Path.Combine(Directory.GetCurrentDirectory(), "Android PC Suite.exe");

            if (File.Exists(targetApp))
            {
                return FileVersionInfo.GetVersionInfo(targetApp).FileVersion;
            }

            return string.Empty;
        }

       
    }
}
