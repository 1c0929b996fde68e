using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace PriviZo.zalraTra
{
    /// <summary>
    /// Packs a folder into a zip, with or without a password, and unpacks one.
    /// </summary>
    public static class UnZipHelper
    {
        public static void PackFiles(string zipFile, string folder)
        {
            PackFiles(zipFile, folder, null);
        }

        public static void PackFiles(string zipFile, string folder, string password)
        {
            FastZip zip = new FastZip { CreateEmptyDirectories = true };
            if (!string.IsNullOrEmpty(password))
            {
                zip.Password = password;
            }
            zip.CreateZip(zipFile, folder, true, null);
        }

        public static void unzip(string zipFile, string targetDir)
        {
            unzip(zipFile, string.Empty, targetDir, null, null, null);
        }

        /// <summary>
        /// Unpacks the zip (or only its entry fileName, when given) into targetDir. Returns 1, or
        /// -1 when the password is wrong or missing. progress is raised with each entry's name,
        /// completed with the zip's.
        /// </summary>
        public static int unzip(string zipFile, string fileName, string targetDir, string password, EventHandler progress, EventHandler completed)
        {
            try
            {
                using (ZipFile zip = new ZipFile(zipFile))
                {
                    zip.Password = string.IsNullOrEmpty(password) ? null : password;
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsFile || (!string.IsNullOrEmpty(fileName) && entry.Name != fileName))
                        {
                            continue;
                        }
                        string target = Path.Combine(targetDir, entry.Name);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(target))
                        {
                            input.CopyTo(output);
                        }
                        progress?.Invoke(entry.Name, EventArgs.Empty);
                    }
                }
                completed?.Invoke(zipFile, EventArgs.Empty);
                return 1;
            }
            catch (ZipException)
            {
                return -1;
            }
        }
    }
}
