/*
 * CustomRestore copies a single file between the PC and an Android device through FileTransfer,
 * acting as the IRestore for the custom group. Restore uploads the first item detail's local file
 * to its mobile path, and Backup downloads that mobile path into a folder named after the item.
 * Both methods first rebuild the FileTransfer in InitEvent, then set message, args and
 * completedArgs before starting the transfer. The progress handler reads those shared fields to
 * format progress text and to pass a cancel request on to the transfer. The display properties
 * return empty strings, and both priorities are 99.
 */
using System;
using System.Text;
using PriviZo.Framework;
using PriviZo.ndUtilityPlus;
using PriviZo.Devices;
using System.Windows.Forms;
using System.IO;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 自定义文件还原实现
    /// </summary>
    class CustomRestore : IRestore
    {
        /// <summary>
        /// Localized format string that gets the percent and 100, so a report of 42 fills it with
        /// 42 and 100.
        /// </summary>
        private string message;
        /// <summary>
        /// Null until the first Restore or Backup with items, so progress reports before that are
        /// ignored.
        /// </summary>
        private ProgressEventArgs args;
        /// <summary>
        /// Receives Cancel when a subscriber cancels through args, and is only raised from Backup.
        /// </summary>
        private CompletedEventArgs completedArgs;
        private FileTransfer fileTransfer;
        private AndroidDataRestore dataRestore;
        public event System.EventHandler<ProgressEventArgs> RestoreProgress;
        public event System.EventHandler<CompletedEventArgs> RestoreCompleted;

        internal CustomRestore(AndroidDataRestore dataRestore)
        {
            this.dataRestore = dataRestore;
        }

        /// <summary>
        /// 文件传输完毕事件回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void fileTransfer_EachTransfered(object sender, AndroidTransferedEventArgs e)
        {
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        private void InitEvent()
        {
            // A new FileTransfer is built on every call, so the handlers are attached to the
            // instance this call uses.
            fileTransfer = new FileTransfer(dataRestore.Android);
            fileTransfer.ReportProgress += new EventHandler<FileTransferProgressEventArgs>(fileTransfer_ReportProgress);
            fileTransfer.EachTransfered += new EventHandler<AndroidTransferedEventArgs>(fileTransfer_EachTransfered);
        }

        void fileTransfer_ReportProgress(object sender, FileTransferProgressEventArgs e)
        {
            if (args != null)
            {
                // A subscriber sets Cancel on the shared args during an earlier report, and the
                // flag is copied to completedArgs before the transfer is cancelled. DoEvents lets
                // the Windows Forms message queue run between reports.
                if (args.Cancel)
                {
                    completedArgs.Cancel = true;
                    fileTransfer.Cancel();
                    Application.DoEvents();
                }
                // With e.TotalPercent 42, Step becomes 42 of Total 100.
                args.Text = string.Format(message, e.TotalPercent, 100);
                args.Step = e.TotalPercent;
                args.Total = 100;
                if (RestoreProgress != null)
                {
                    RestoreProgress(this, args);
                    Application.DoEvents();
                }
            }
        }

        #region IRestore Members

        /// <summary>
        /// 还原数据
        /// </summary>
        /// <param name="restoreItem">需要还原的数据项</param>
        /// <returns>成功还原返回True，否则返回False</returns>
        public bool Restore(RestoreItem restoreItem)
        {
            InitEvent();

            // A null item or empty ItemDetails returns false without any transfer, and only
            // ItemDetails[0] is used.
            if (restoreItem != null && restoreItem.ItemDetails.Count > 0)
            {
                message = dataRestore.LanguageService.GetString("Backup.Message.RestoreFileing");
                args = new ProgressEventArgs();
                completedArgs = new CompletedEventArgs();
                ItemDetail detailFile = restoreItem.ItemDetails[0];
                // The destination is the device path, and the sources are a one-element list of
                // local files. Any TransferResult other than Successful returns false.
                TransferResult callResult = fileTransfer.UploadFiles(detailFile.MobilePath, new string[] { detailFile.LocalPath });
                return callResult == TransferResult.Successful;
            }
            return false;
        }

        /// <summary>
        /// 备份数据返回备份的路径
        /// </summary>
        /// <param name="restoreItem">需要备份的数据项</param>
        /// <returns>成功备份返回True，否则返回False</returns>
        public bool Backup(RestoreItem restoreItem)
        {
            InitEvent();
            if (restoreItem != null && restoreItem.ItemDetails.Count > 0)
            {
                message = dataRestore.LanguageService.GetString("Backup.Message.BackupFileing");
                // With BackupFolder "C:\bak" and Name "X", files land in "C:\bak\X".
                string backupFolder = Path.Combine(restoreItem.Owner.BackupFolder, restoreItem.Name);
                args = new ProgressEventArgs();
                completedArgs = new CompletedEventArgs();
                ItemDetail detailFile = restoreItem.ItemDetails[0];
                TransferResult callResult = fileTransfer.DownloadFiles(backupFolder, new string[] { detailFile.MobilePath });
                // Raised after the download whatever its result, and it carries any cancel flag
                // set during progress.
                if (RestoreCompleted != null)
                {
                    RestoreCompleted(this, completedArgs);
                    Application.DoEvents();
                }
                return callResult == TransferResult.Successful;
            }
            return false;
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public RestoreGroup RestoreType
        {
            get { return RestoreGroup.Custom; }
        }

        /// <summary>
        /// 数据种类文档类型
        /// </summary>
        public RestoreKind RestoreKind
        {
            get { return RestoreKind.Normal; }
        }

        /// <summary>
        /// 返回还原的名称
        /// </summary>
        public string RestoreName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// 备份对话框显示的数据名称
        /// </summary>
        public string RestoreText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// 数据列表中显示的数据名称
        /// </summary>
        public string RestoreDisplay
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// 备份对话框显求的优先级，数值越小越高
        /// </summary>
        public int BackupIndex
        {
            get { return 99; }
        }

        /// <summary>
        /// 数据列表中显示的优先级，数值越小越高
        /// </summary>
        public int RestoreIndex
        {
            get { return 99; }
        }

        /// <summary>
        /// 扩展还原实现，如果返回Successful,并且_IsBackupFolder为false，将直接把文件和文件夹直接复制到_BackupFolder目录
        /// </summary>
        /// <param name="folder">插件备份的数据目录</param>
        /// <returns>实现成功返回Successful，否则返回NotBackup或Failure</returns>
        public RestoreResult RestoreExternal(string folder)
        {
            // Always NotBackup, so no external backup is reported for this kind.
            return RestoreResult.NotBackup;
        }

        /// <summary>
        /// 扩展标识确定备份是否存在
        /// </summary>
        public string RestoreExternalKey
        {
            get { return ""; }
        }

        #endregion
    }
}
