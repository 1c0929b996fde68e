/*
 * Backs up a device's wallpapers into a WallPaper subfolder of the temp folder and restores them.
 * Export counts image files in the device wallpaper folders in main storage and on the storage
 * card, and saves that count in wallpaper.dat. It then copies the images recursively into local
 * "system" and "card" folders and copies the current wallpaper under a name built from the screen
 * values. Import uploads the files in each local subfolder to a single device wallpaper folder.
 * When exactly one file sits directly in WallPaper, Import sets that file as the wallpaper, asking
 * first if its name does not match the screen. One progress args object is threaded through every
 * recursive call, and failNum collects upload failures for the report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using WindowsMobile;

namespace MobileSyncGuide
{
    public class WallPaperSyncWM : SyncInterface
    {
        private Device mobile;
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        /// <summary>
        /// Incremented in UploadWallpaper for each copy to the device that returns false, and read
        /// by Import to build the report string.
        /// </summary>
        int failNum;

        private string tmpFolder = string.Empty;
        private FileHelper fileHelper = new FileHelper();
        DeviceFolder deviceFolder = new DeviceFolder();

        public WallPaperSyncWM(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            // The WallPaper subfolder is created up front, so the current wallpaper has a place
            // even when the device has no wallpaper folder.
            this.tmpFolder = System.IO.Path.Combine(tmpFolder, "WallPaper");

            if (!System.IO.Directory.Exists(this.tmpFolder))
            {
                System.IO.Directory.CreateDirectory(this.tmpFolder);
            }
        }

        public bool Export()
        {
            if (mobile != null && mobile.IsConnected)
            {
                using (DataTable table = new DataTable("wallpaper"))
                {
                    // The table holds a single row whose count is the image total found on the
                    // device.
                    table.Columns.Add("count", Type.GetType("System.Int32"));

                    List<string> folders = new List<string>();
                    // Only wallpaper folders that exist are passed to GetWallPaperCount. The
                    // storage card folder also needs a non-empty card path.
                    if (DirectoryDevice.Exists(deviceFolder.Mobile91 + "Wallpaper\\"))
                    {
                        folders.Add(deviceFolder.Mobile91 + "Wallpaper\\");
                    }
                    if (!string.IsNullOrEmpty(deviceFolder.Mobile91FlashCard) && DirectoryDevice.Exists(deviceFolder.Mobile91FlashCard + "Wallpaper\\"))
                    {
                        folders.Add(deviceFolder.Mobile91FlashCard + "Wallpaper\\");
                    }
                    // This count is both the saved value and the progress total for the downloads
                    // that follow.
                    int count = GetWallPaperCount(folders);
                    DataRow row = table.NewRow();
                    row["count"] = count;
                    table.Rows.Add(row);

                    string display = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportWallpaper", "正在读取壁纸...({0}/{1})"), 0, count);
                    SyncProgressEventArgs args = new SyncProgressEventArgs(0, count, display);
                    if (DirectoryDevice.Exists(deviceFolder.Mobile91 + "Wallpaper\\"))
                    {
                        // Images from main storage go under "system" and those from the card under
                        // "card". Import later treats each of these subfolders the same way.
                        DownloadWallper(deviceFolder.Mobile91 + "Wallpaper\\", tmpFolder + "\\" + "system", args);
                    }
                    if (DirectoryDevice.Exists(deviceFolder.Mobile91FlashCard + "Wallpaper\\"))
                    {
                        DownloadWallper(deviceFolder.Mobile91FlashCard + "Wallpaper\\", tmpFolder + "\\" + "card", args);
                    }
                    //default wallpaper
                    if (!string.IsNullOrEmpty(WallPaper.Path))
                    {
                        // The two screen values are joined with '&' and the wallpaper's extension
                        // is kept, so 480 and 800 with a .jpg wallpaper give 480&800.jpg.
                        // UploadWallpaper splits this name to compare it with the target screen.
                        string x = DeviceInformation.CXScreen.ToString();
                        string y = DeviceInformation.CYScreen.ToString();

                        string wallpaperName = x + "&" + y + Path.GetExtension(WallPaper.Path);
                        string localWallPaper = Path.Combine(tmpFolder, wallpaperName);
                        fileHelper.CopyFromDevice(WallPaper.Path, localWallPaper);
                    }

                    // Cancel set during the downloads skips writing wallpaper.dat, and the method
                    // returns false.
                    if (!args.Cancel)
                    {
                        // wallpaper.dat goes beside the WallPaper folder, next to application.dat.
                        bool b = Common.Serialize<DataTable>(Path.Combine(Path.GetDirectoryName(tmpFolder), "wallpaper.dat"), table);
                        if (b == true)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        public bool Import(ref string info)
        {
            if (mobile != null && mobile.IsConnected)
            {
                // Number of wallpapers reported as restored.
                int Num = 0;
                if (Directory.Exists(tmpFolder))
                {

                    int count = 0;
                    // Counts every local file in all subfolders, including any lying directly in
                    // WallPaper.
                    GetFileCount(tmpFolder, ref count);
                    if (count > 0 && Directory.GetFiles(tmpFolder).Length > 0)
                    {
                        // One is subtracted for the screen-named wallpaper that Export places
                        // directly in WallPaper, because UploadWallpaper sets it rather than
                        // counting it as a step. For example, 6 images in system and card plus
                        // that file give a total of 6.
                        count--;
                    }

                    string display = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportWallpaper", "正在写入壁纸...({0}/{1})"), 0, count);
                    SyncProgressEventArgs args = new SyncProgressEventArgs(0, count, display);
                    UploadWallpaper(tmpFolder, args);
                    if (!args.Cancel)
                    {
                        // Successes are the total minus failures: a total of 10 with 2 failed
                        // copies reports 8.
                        Num = args.Total - failNum;
                        // Appends an entry of the form label-total-succeeded-failed ending in '|'.
                        // With += each sync step adds its own entry to the same string, e.g.
                        // "-10-8-2|" after the label.
                        info += LanguageManager.GetInstance().GetString("Backup.WallPaper", "壁纸") + "-" + (args.Total) + "-" + (Num) + "-" + string.Format("{0}|", failNum);
                        return true;
                    }
                }
                else
                {
                    // With no local WallPaper folder the entry reports a total and success count
                    // of zero and still returns true.
                    Num = 0;
                    info += LanguageManager.GetInstance().GetString("Backup.WallPaper", "壁纸") + "-" + 0 + "-" + (Num) + "-" + string.Format("{0}|", failNum);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Counts the non-folder entries returned for each folder whose path ends in .jpg, .png,
        /// .bmp or .gif, compared in lower case. A folder whose listing is null adds nothing.
        /// </summary>
        private int GetWallPaperCount(List<string> folders)
        {
            int count = 0;
            List<FileItem> itemList = new List<FileItem>();
            new StringCollection();
            foreach (string v in folders)
            {
                // The listing is requested twice: once for the null check and once to collect the
                // items.
                if (DirectoryDevice.GetDirectorysAndFiles(v) != null)
                    itemList.AddRange(DirectoryDevice.GetDirectorysAndFiles(v));
            }
            foreach (FileItem folderItem in itemList)
            {
                if (!folderItem.IsFolder)
                {
                    if (folderItem.FileFullPath.ToLower().EndsWith(".jpg") || folderItem.FileFullPath.ToLower().EndsWith(".png") ||
                        folderItem.FileFullPath.ToLower().EndsWith(".bmp") || folderItem.FileFullPath.ToLower().EndsWith(".gif"))
                    {
                        count++;
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Adds the files directly in folder to count, then recurses into each subdirectory, so the
        /// result covers the whole tree.
        /// </summary>
        private void GetFileCount(string folder, ref int count)
        {
            count += System.IO.Directory.GetFiles(folder).Length;
            foreach (string item in System.IO.Directory.GetDirectories(folder))
            {
                GetFileCount(item, ref count);
            }
        }

        /// <summary>
        /// Mirrors remote into local. Subfolders are recursed first, each into a local folder of
        /// the same name, and then matching image files are copied. Each copied image advances the
        /// shared args by one step.
        /// </summary>
        private void DownloadWallper(string remote, string local, SyncProgressEventArgs args)
        {
            if (!System.IO.Directory.Exists(local))
            {
                System.IO.Directory.CreateDirectory(local);
            }

            if (Directory.Exists(local))
            {
                List<FileItem> folders = DirectoryDevice.GetDirectorys(remote);
                if (folders != null && folders.Count > 0)
                {
                    foreach (FileItem item in folders)
                    {
                        DownloadWallper(item.FileFullPath, local + "\\" + item.FileName, args);
                    }
                }

                List<FileItem> files = DirectoryDevice.GetFiles(remote);
                if (files != null && files.Count > 0)
                {
                    foreach (FileItem item in files)
                    {
                        // Uses the same four extensions as GetWallPaperCount, compared in lower
                        // case.
                        if (item.FileName.ToLower().EndsWith(".jpg") || item.FileName.ToLower().EndsWith(".png") || item.FileName.ToLower().EndsWith(".bmp")
                            || item.FileName.ToLower().EndsWith(".gif"))
                        {
                            fileHelper.CopyFromDevice(item.FileFullPath, local + "\\" + item.FileName);
                            args.Step++;
                            args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.DownloadFile", "正在下载文件 {0} ...( {1}/{2} )"), item.FileName, args.Step, args.Total);
                            if (SyncProgress != null)
                            {
                                SyncProgress(this, args);
                                // The Interrupt check and DoEvents run only when a SyncProgress
                                // handler is attached.
                                if (args.Interrupt)
                                {
                                    return;
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
        }
        private void UploadWallpaper(string folder, SyncProgressEventArgs args)
        {
            #region upload dir
            // Each top-level local subfolder, such as "system" or "card", has only its own files
            // uploaded, and files keep just their name. Files from all subfolders therefore land
            // flat in one device wallpaper folder.
            string[] dirs = Directory.GetDirectories(folder);
            foreach (string dir in dirs)
            {
                // A non-empty FlashCard path sends everything to the card's wallpaper folder;
                // otherwise everything goes to the main storage wallpaper folder. The target
                // folder is created if missing and checked again before copying.
                if (!string.IsNullOrEmpty(deviceFolder.FlashCard))
                {
                    if (!DirectoryDevice.Exists(deviceFolder.Mobile91FlashCard + "Wallpaper\\"))
                    {
                        DirectoryDevice.Create(deviceFolder.Mobile91FlashCard + "Wallpaper\\");
                    }
                    if (DirectoryDevice.Exists(deviceFolder.Mobile91FlashCard + "Wallpaper\\"))
                    {
                        foreach (string file in Directory.GetFiles(dir))
                        {
                            if (!fileHelper.CopyToDevice(file, deviceFolder.Mobile91FlashCard + "Wallpaper\\" + Path.GetFileName(file)))
                            {
                                failNum++;
                            }
                            // A step is counted whether or not the copy succeeded, so Step can
                            // reach Total even when failNum is non-zero.
                            args.Step++;
                            args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.UploadWallpaper", "正在上传壁纸 {0} ...( {1}/{2} )"), Path.GetFileName(file), args.Step, args.Total);
                            if (SyncProgress != null)
                            {
                                SyncProgress(this, args);
                                if (args.Interrupt)
                                {
                                    return;
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                }
                else
                {
                    if (!DirectoryDevice.Exists(deviceFolder.Mobile91 + "Wallpaper\\"))
                    {
                        DirectoryDevice.Create(deviceFolder.Mobile91 + "Wallpaper\\");
                    }
                    if (DirectoryDevice.Exists(deviceFolder.Mobile91 + "Wallpaper\\"))
                    {
                        foreach (string file in Directory.GetFiles(dir))
                        {
                            if (!fileHelper.CopyToDevice(file, deviceFolder.Mobile91 + "Wallpaper\\" + Path.GetFileName(file)))
                            {
                                failNum++;
                            }
                            args.Step++;
                            args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.UploadWallpaper", "正在上传壁纸 {0} ...( {1}/{2} )"), Path.GetFileName(file), args.Step, args.Total);
                            if (SyncProgress != null)
                            {
                                SyncProgress(this, args);
                                if (args.Interrupt)
                                {
                                    return;
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            #endregion

            #region upload file
            string[] files1 = Directory.GetFiles(folder);
            // Only a lone file directly in WallPaper is treated as the screen-named wallpaper from
            // Export. With zero files, or with two or more, no wallpaper is set.
            if (files1.Length == 1)
            {
                string x = DeviceInformation.CXScreen.ToString();
                string y = DeviceInformation.CYScreen.ToString();
                string[] wallpaperName = Path.GetFileNameWithoutExtension(files1[0]).Split('&');
                // A name without exactly one '&' is skipped. For 480&800.jpg the split gives "480"
                // and "800", which are compared as text with the current screen values.
                if (wallpaperName.Length == 2)
                {
                    if (wallpaperName[0] != x || wallpaperName[1] != y)
                    {
                        // On a mismatch the user is asked whether to continue, and only Yes sets
                        // the wallpaper.
                        if (DialogResult.Yes == MessageBox.Show(LanguageManager.GetInstance().GetString("Restore.WallPaper.Error", "壁纸的大小与手机屏幕不一致,是否继续？"),
                                LanguageManager.GetInstance().GetString("Information", "信息"), MessageBoxButtons.YesNo))
                        {
                            // The local file is passed with a target path under the main storage
                            // folder, whichever storage received the other images.
                            WallPaper.SetWallPaper(files1[0], Path.Combine(deviceFolder.Mobile91, Path.GetFileName(files1[0])));
                        }
                    }
                    else
                    {
                        WallPaper.SetWallPaper(files1[0], Path.Combine(deviceFolder.Mobile91, Path.GetFileName(files1[0])));
                    }
                }
            }
            #endregion
        }
    }
}
