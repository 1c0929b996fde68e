/*
 * Backs up a caller-chosen list of device file paths into a CustomerFiles folder and writes them
 * back to the device on restore. Backup downloads each remote file to a local path that mirrors it
 * under CustomerFiles, then serializes the remote/local pairs to a fileMapping file. Restore reads
 * those pairs back and uploads them. For backups whose major version is below 2, it converts the
 * event args' original file mappings instead. Transfer handlers report progress and record
 * per-file errors in the event args saved at the start of each call, and a recorded message turns
 * an Ok result into SomeItemError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PriviZo.Framework;
using System.IO;
using PriviZo.Devices;
using PriviZo.zalraTra;

namespace PriviZo.Plugin
{
    class CustomerFileBackupRestoreItem : IBackupRestoreItem
    {
        /// <summary>
        /// Set at the start of Backup and Restore before any transfer starts, because the progress
        /// and error handlers read and write it.
        /// </summary>
        private BackupRestoreEventArgs context;
        private AndroidDataRestore plugin;
        private List<String> files;
        /// <summary>
        /// Filled by Backup and serialized to the fileMapping file at the end of Backup.
        /// </summary>
        private List<CustomerFileMapping> mappings;
        /// <summary>
        /// A null list becomes an empty one, so Backup then downloads nothing but still writes a
        /// mapping file.
        /// </summary>
        public CustomerFileBackupRestoreItem(AndroidDataRestore plugin) : this(plugin,null)
        {
        }
        public CustomerFileBackupRestoreItem(AndroidDataRestore plugin, List<String> files)
        {
            this.plugin = plugin;
            this.files = files ?? new List<String>();
            this.mappings = new List<CustomerFileMapping>();
        }
        #region IBackupRestoreItem 成员
        public RestoreGroup RestoreGroup
        {
            get { return RestoreGroup.AllGroup; }
        }
        public RestoreCompatible Compatible
        {
            get { return RestoreCompatible.WindowsOnly; }
        }
        public String Name
        {
            get { return GetKey(BackupRestoreType.Backup); }
        }
        public String Display
        {
            get { return plugin.LanguageService.GetString("Backup.Lable.CustomerBackup"); }
        }
        public int BackupIndex
        {
            get { return 99999; }
        }
        public int RestoreIndex
        {
            get { return 99999; }
        }
        public RestoreResult Backup(BackupRestoreEventArgs e)
        {
            context = e;
            string itemDir = Path.Combine(e.Path, "CustomerFiles");
            Directory.CreateDirectory(itemDir);
            FileTransfer transfer = new FileTransfer(plugin.Android);
            transfer.ReportProgress += transfer_BackupReportProgress;
            transfer.EachTransfered += transfer_EachTransfered;
            List<String> remotes = new List<string>();
            List<String> locals = new List<string>();
            foreach (String file in files)
            {
                // The leading '/' is trimmed so Path.Combine does not treat the path as rooted and
                // drop itemDir; e.g. /sdcard/a/b.txt becomes X\CustomerFiles\sdcard\a\b.txt.
                String local = Path.Combine(itemDir, file.TrimStart(new char[] { '/' })).Replace('/', '\\');
                remotes.Add(file);
                locals.Add(local);
                CustomerFileMapping map = new CustomerFileMapping();
                // Local is stored relative to CustomerFiles, e.g. sdcard\a\b.txt, so Restore can
                // rebase it onto wherever the backup folder now sits.
                map.Local = file.TrimStart(new char[] { '/' }).Replace('/', '\\');
                map.Remote = file;
                mappings.Add(map);
            }
            // The download result is not checked here; failures surface only through the
            // EachTransfered handler setting context.Message.
            transfer.DownloadFiles(remotes, locals);
            transfer.ReportProgress -= transfer_BackupReportProgress;
            transfer.EachTransfered -= transfer_EachTransfered;
            String mappingFilePath = Path.Combine(itemDir, "fileMapping");
            // A failed serialization gives AllItemError. Otherwise the result is Ok, unless a
            // handler recorded a message during the download.
            if (BinarySerialize.Serialize(mappingFilePath, mappings))
            {
                return String.IsNullOrEmpty(context.Message) ? RestoreResult.Ok : RestoreResult.SomeItemError;
            }
            else
            {
                return RestoreResult.AllItemError;
            }
        }
        public RestoreResult Restore(BackupRestoreEventArgs e)
        {
            context = e;
            string itemDir = Path.Combine(e.Path, "CustomerFiles");
            string mappingFilePath = Path.Combine(itemDir, "fileMapping");
            List<CustomerFileMapping> maps = null;
            // Older backups are not read from fileMapping; their mappings come from
            // e.OriginalFileMappings and their local paths are used as given.
            if (e.BackupVersion.Major < 2)
            {
                maps = new List<CustomerFileMapping>();
                foreach (FileMapping map in e.OriginalFileMappings)
                {
                    CustomerFileMapping newMap = new CustomerFileMapping();
                    newMap.Local = map.LocalPath;
                    newMap.Remote = map.RemotePath;
                    maps.Add(newMap);
                }
            }
            else
            {
                maps = BinarySerialize.Deserialize<List<CustomerFileMapping>>(mappingFilePath);
            }
            // If no mapping list is obtained, nothing is uploaded and the method returns
            // AllItemError.
            if (maps != null)
            {
                List<string> locals = new List<string>();
                List<string> remotes = new List<string>();
                foreach (CustomerFileMapping map in maps)
                {
                    // Version 2 and later store Local relative to CustomerFiles, so it is joined
                    // with itemDir here.
                    if (e.BackupVersion.Major >= 2)
                    {
                        locals.Add(Path.Combine(itemDir, map.Local));
                    }
                    else
                    {
                        locals.Add(map.Local);
                    }
                    remotes.Add(map.Remote);
                }
                FileTransfer transfer = new FileTransfer(plugin.Android);
                transfer.ReportProgress += transfer_ReportProgress;
                transfer.EachTransfered += transfer_EachUploaded;
                TransferResult result = transfer.UploadFiles(locals, remotes);
                transfer.ReportProgress -= transfer_ReportProgress;
                transfer.EachTransfered -= transfer_EachUploaded;
                // Any overall upload result other than OK gives AllItemError, even if some files
                // were uploaded.
                if (result == TransferResult.OK)
                {
                    return String.IsNullOrEmpty(context.Message) ? RestoreResult.Ok : RestoreResult.SomeItemError;
                }
            }
            return RestoreResult.AllItemError;
        }
        public bool Support(IDeviceInfo device, BackupRestoreType backupType)
        {
            // Every other type returns false, whatever the device.
            if (backupType == BackupRestoreType.Backup)
            {
                return true;
            }
            return false;
        }
        public String GetKey(BackupRestoreType type)
        {
            // The same key is returned for every type; Name relies on it too.
            return "CustomerFiles";
        }
        private void transfer_BackupReportProgress(object sender, FileTransferProgressEventArgs e)
        {
            // The localized label comes first, as "{label} {path}", and progress is reported on a
            // 0-100 scale. Copying context.Cancel back onto e lets a user cancel stop the
            // transfer.
            context.ReportProgress(e.TotalPercent, 100, String.Format("{1} {0}", e.RemotePath, plugin.LanguageService.GetString("Rings.Message.Buckup")));
            e.Cancel = context.Cancel;
        }
        private void transfer_ReportProgress(object sender, FileTransferProgressEventArgs e)
        {
            context.ReportProgress(e.TotalPercent, 100, String.Format("{1} {0}", e.RemotePath, plugin.LanguageService.GetString("Rings.Message.Restore")));
            e.Cancel = context.Cancel;
        }
        private void transfer_EachTransfered(object sender, AndroidTransferedEventArgs e)
        {
            // Only the message is set and the transfer goes on; repeated errors overwrite it with
            // the same text.
            if (e.Result == TransferResult.DownloadError)
            {
                context.Message = plugin.LanguageService.GetString("Backup.Message.SomeFileBackupError");
            }
        }
        private void transfer_EachUploaded(object sender, AndroidTransferedEventArgs e)
        {
            if (e.Result == TransferResult.DownloadError)
            {
                context.Message = plugin.LanguageService.GetString("Backup.Message.SomeFileRestoreError");
            }
        }
        #endregion

        #region IBackupRestoreItem 成员
        public string ItemFolder
        {
            // Matches the CustomerFiles folder that Backup and Restore combine with e.Path.
            get { return "CustomerFiles"; }
        }
        public string ItemFile
        {
            get { return string.Empty; }
        }
        #endregion
    }
    /// <summary>
    /// Marked Serializable so BinarySerialize can write and read the mapping list; Remote holds the
    /// device path.
    /// </summary>
    [Serializable]
    class CustomerFileMapping
    {
        private string local;
        public string Local
        {
            get { return local; }
            set { local = value; }
        }
        private string remote;
        public string Remote
        {
            get { return remote; }
            set { remote = value; }
        }
    }
}
