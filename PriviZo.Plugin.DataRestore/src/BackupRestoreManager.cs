/*
 * Lazily loads and caches two lists on first property access: the backup items and the saved
 * restore records, both obtained through the application's IBackupRestoreService. Restore records
 * are found by scanning two folder levels below the parent of the default backup path for files
 * named restore.info. They are then sorted newest first by this class's own comparer.
 * LoadRestoredInfos is public and rebuilds the list from scratch, so calling it refreshes what
 * RestoredInfos returns.
 */
using System;
using System.Collections.Generic;
using PriviZo.Framework;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using PriviZo.Devices;
using PriviZo.zalraTra;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Acts as its own comparer, so LoadRestoredInfos can sort by passing this instance to
    /// List.Sort.
    /// </summary>
    class BackupRestoreManager:IComparer<IRestoreInfo>
    {
        private AndroidDataRestore plugin;
        private List<IBackupRestoreItem> mItems;
        private List<IRestoreInfo> restoreInfos;
        public BackupRestoreManager(AndroidDataRestore plugin)
        {
            this.plugin = plugin;
        }
        public List<IBackupRestoreItem> RestoredItems
        {
            get
            {
                // mItems stays null until the first read; later reads return the same cached list.
                if (mItems == null)
                {
                    LoadBackupRestoreItems();
                }
                return mItems;
            }
        }
        public List<IRestoreInfo> RestoredInfos
        {
            get
            {
                if (restoreInfos == null)
                {
                    LoadRestoredInfos();
                }
                return restoreInfos;
            }
        }
        public string DefaultBackupPath
        {
            get
            {
                // Computed again on every read; it is not cached.
                string defaultBackupFolder = BackupRemindForm.PhoneBackupFolder(plugin);
                return defaultBackupFolder;
            }
        }
        private void LoadBackupRestoreItems()
        {
            IBackupRestoreService service = plugin.Application.GetService<IBackupRestoreService>();
            mItems = service.LoadBackupRestoreItems(BackupRestoreType.Backup);
        }
        public void LoadRestoredInfos()
        {
            restoreInfos = new List<IRestoreInfo>();
            // Scanning the parent folder expects the layout root\device\set\restore.info, e.g.
            // with DefaultBackupPath C:\B\Phone the root is C:\B and C:\B\dev1\set1\restore.info
            // is found.
            String rootPath = Path.GetDirectoryName(DefaultBackupPath);
            // Returning here still leaves an empty, non-null list, so RestoredInfos will not retry
            // the scan on its next read.
            if (!Directory.Exists(rootPath)) return;
            String[] files= Directory.GetDirectories(rootPath);
            foreach (String devicePath in files)
            {
                String[] infoPaths = Directory.GetDirectories(devicePath);
                foreach (String infoPath in infoPaths)
                {
                    String[] infoFiles = Directory.GetFiles(infoPath);
                    foreach (String infoFile in infoFiles)
                    {
                        // The name match ignores case; other files are ignored and deeper
                        // subfolders are never searched.
                        if (Path.GetFileName(infoFile).Equals("restore.info", StringComparison.CurrentCultureIgnoreCase))
                        {
                            IRestoreInfo restoreInfo = LoadRestoreInfo(infoFile);
                            // Files the service cannot load come back null and are left out.
                            if (restoreInfo != null)
                            {
                                restoreInfos.Add(restoreInfo);
                            }
                        }
                    }
                }
            }
            restoreInfos.Sort(this);
        }
        public IRestoreInfo LoadRestoreInfo(String path)
        {
            IBackupRestoreService service = plugin.Application.GetService<IBackupRestoreService>();
            return service.LoadRestoreInfo(path);
        }
        public IBackupRestoreItem GetRestoreItem(String key)
        {
            IBackupRestoreService service = plugin.Application.GetService<IBackupRestoreService>();
            return service.GetBackupRestoreItem(key); ;
        }
        #region IComparer<IRestoreInfo> 成员
        int IComparer<IRestoreInfo>.Compare(IRestoreInfo x, IRestoreInfo y)
        {
            // The arguments are swapped to give descending order: if y is later than x the result
            // is positive, so y sorts ahead of x.
            return y.BackupDate.CompareTo(x.BackupDate);
        }
        #endregion
    }
}
