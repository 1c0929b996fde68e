using System;
using System.Collections.Generic;

namespace PriviZo.Framework
{
    public interface IRestoreInfo
    {
        DateTime BackupDate { get; }
    }

    /// <summary>
    /// A second-generation backup item: it backs its data up into, and restores it from, the
    /// folder that BackupRestoreEventArgs.Path names.
    /// </summary>
    public interface IBackupRestoreItem
    {
        RestoreGroup RestoreGroup { get; }
        RestoreCompatible Compatible { get; }
        string Name { get; }
        string Display { get; }
        int BackupIndex { get; }
        int RestoreIndex { get; }
        string ItemFolder { get; }
        string ItemFile { get; }
        RestoreResult Backup(BackupRestoreEventArgs e);
        RestoreResult Restore(BackupRestoreEventArgs e);
        bool Support(IDeviceInfo device, BackupRestoreType backupType);
        string GetKey(BackupRestoreType type);
    }

    public interface IBackupRestoreService
    {
        List<IBackupRestoreItem> LoadBackupRestoreItems(BackupRestoreType type);
        IRestoreInfo LoadRestoreInfo(string file);
        IBackupRestoreItem GetBackupRestoreItem(string key);
    }

    /// <summary>
    /// A local file and where it was on the phone.
    /// </summary>
    [Serializable]
    public class FileMapping
    {
        public string LocalPath { get; set; }
        public string RemotePath { get; set; }
    }

    /// <summary>
    /// What an item backs up into or restores from, and its way to report progress; a handler of
    /// Progress that sets Cancel stops the item.
    /// </summary>
    public class BackupRestoreEventArgs : EventArgs
    {
        public BackupRestoreEventArgs(string path, Version backupVersion, IEnumerable<FileMapping> originalFileMappings)
        {
            this.Path = path;
            this.BackupVersion = backupVersion;
            // A null list becomes an empty array, so items can enumerate OriginalFileMappings
            // without a null check.
            this.OriginalFileMappings = originalFileMappings ?? new FileMapping[0];
        }

        public event EventHandler<BackupRestoreProgressEventArgs> Progress;

        public IBackupRestoreItem Item { get; set; }
        public string Path { get; private set; }
        public Version BackupVersion { get; private set; }
        public IEnumerable<FileMapping> OriginalFileMappings { get; private set; }
        public string Message { get; set; }
        public bool Cancel { get; set; }
        public bool Skip { get; set; }

        public void ReportProgress(int current, int total, string text)
        {
            // Progress is current / total as a fraction, e.g. 3 of 12 gives 0.25. A zero or
            // negative total gives 0 rather than infinity or NaN.
            BackupRestoreProgressEventArgs e = new BackupRestoreProgressEventArgs(this.Item, total > 0 ? (float)current / total : 0f, text);
            Progress?.Invoke(this, e);
            // Cancel and Skip only latch on. A later report never clears a request from an earlier
            // handler.
            this.Cancel |= e.Cancel;
            this.Skip |= e.SkipItem;
        }
    }

    /// <summary>
    /// Built once for each report. The handler answers through Cancel and Skip, and ReportProgress
    /// copies both back.
    /// </summary>
    public class BackupRestoreProgressEventArgs : EventArgs
    {
        public BackupRestoreProgressEventArgs(IBackupRestoreItem item, float currentProgress, string message)
        {
            this.Item = item;
            this.CurrentProgress = currentProgress;
            this.Message = message;
        }

        public IBackupRestoreItem Item { get; private set; }
        public float CurrentProgress { get; private set; }
        public float TotalProgress { get; set; }
        public string Message { get; private set; }
        public bool Cancel { get; set; }

        /// <summary>
        /// Set through the write-only Skip and read back only inside this assembly, by
        /// ReportProgress.
        /// </summary>
        internal bool SkipItem;

        public bool Skip
        {
            set { SkipItem = value; }
        }
    }
}
