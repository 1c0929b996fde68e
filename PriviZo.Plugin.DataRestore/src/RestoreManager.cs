using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PriviZo.Framework;
using PriviZo.ndUtilityPlus;
using PriviZo.zalraTra;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Runs a local backup or restore. The items come from the modules of the loaded plug-ins
    /// (each IRestore is one item, named by its RestoreName) and from the phone folders the user
    /// adds (items named "Custom", done by CustomRestore). A backup goes into a folder of its own
    /// under the phone's backup folder, with its description in Restore.Info; the backups of the
    /// phone are listed in BackupInfo.
    /// </summary>
    public class RestoreManager
    {
        private const string InfoFile = "Restore.Info";

        private readonly Form owner;
        private readonly AndroidDataRestore plugin;
        private readonly ActionType action;
        private readonly Dictionary<string, IRestore> modules = new Dictionary<string, IRestore>();

        public event EventHandler<ProgressEventArgs> RestoreSubProgress;
        public event EventHandler<ProgressEventArgs> RestoreMainProgress;
        public event EventHandler<CompletedEventArgs> RestoreMainCompleted;

        public RestoreManager(Form owner, AndroidDataRestore plugin, ActionType action)
        {
            this.owner = owner;
            this.plugin = plugin;
            this.action = action;
            foreach (PluginBase module in AllPlugins().Where(p => p is IRestore))
            {
                modules[((IRestore)module).RestoreName] = (IRestore)module;
            }
            modules[RestoreGroup.Custom.ToString()] = new CustomRestore(plugin);

            BackupInfoPath = BackupRemindForm.PhoneBackupFolder(plugin);
            Directory.CreateDirectory(BackupInfoPath);
            BackupInfo = Common.Deserialize<List<string>>(BackupInfoFile) ?? new List<string>();
            RestoreInfos = action == ActionType.Backup ? new List<RestoreInfo> { NewBackup() } : LoadBackups();
        }

        /// <summary>
        /// The phone's backup folder.
        /// </summary>
        public string BackupInfoPath { get; private set; }

        /// <summary>
        /// The folders of the phone's backups, oldest first.
        /// </summary>
        public List<string> BackupInfo { get; private set; }

        public List<RestoreInfo> RestoreInfos { get; private set; }

        public RestoreInfo CurrentRestoreInfo { get; set; }

        /// <summary>
        /// Stops the run before the next item.
        /// </summary>
        public bool Canel { get; set; }

        /// <summary>
        /// Skips the rest of the current item.
        /// </summary>
        public bool IsJump { get; set; }

        private string BackupInfoFile
        {
            get { return Path.Combine(BackupInfoPath, "BackupInfo"); }
        }

        private IEnumerable<IPlugin> AllPlugins()
        {
            IPluginService service = plugin.Application.GetService<IPluginService>();
            return service == null ? new IPlugin[0] : service.GetAllPlugin();
        }

        public PluginBase GetPlugin(string name)
        {
            IRestore module;
            return modules.TryGetValue(name, out module) ? module as PluginBase : null;
        }

        public void SaveBackInfo()
        {
            Common.Serialize(BackupInfoFile, BackupInfo);
        }

        private RestoreInfo NewBackup()
        {
            RestoreInfo info = new RestoreInfo(plugin.Android.Serial, plugin.Android.DeviceName, plugin.Android.Version, DateTime.Now, string.Empty);
            foreach (IRestore module in modules.Values.Where(m => m is PluginBase).OrderBy(m => m.BackupIndex))
            {
                RestoreItem item = new RestoreItem(info, module.RestoreName, module.RestoreText, module.RestoreType, module.RestoreKind);
                item.IsCheck = true;
                item.RestoreIndex = module.RestoreIndex;
                info.RestoreItems.Add(item);
            }
            return info;
        }

        private List<RestoreInfo> LoadBackups()
        {
            List<RestoreInfo> infos = new List<RestoreInfo>();
            foreach (string folder in BackupInfo)
            {
                RestoreInfo info = Common.Deserialize<RestoreInfo>(Path.Combine(folder, InfoFile));
                if (info != null)
                {
                    info.BackupFolder = folder;
                    infos.Add(info);
                }
            }
            return infos;
        }

        /// <summary>
        /// Backs up or restores the checked items of CurrentRestoreInfo through their modules,
        /// behind the progress window. A backup that ran is saved with its Restore.Info, listed in
        /// BackupInfo and noted as the phone's last backup.
        /// </summary>
        public void Execute()
        {
            RestoreInfo info = CurrentRestoreInfo;
            if (info == null)
            {
                return;
            }
            List<RestoreItem> items = info.RestoreItems
                .Where(i => i.IsCheck && (action == ActionType.Backup || i.ExcuSuccess) && modules.ContainsKey(i.Name)).ToList();
            Canel = false;
            IsJump = false;
            if (action == ActionType.Backup)
            {
                info.BackupDate = DateTime.Now;
                info.BackupFolder = Path.Combine(BackupInfoPath, info.BackupDate.ToString("yyyyMMddHHmmss"));
                Directory.CreateDirectory(info.BackupFolder);
            }

            ProgressForm progress = new ProgressForm(plugin, this);
            progress.Show(owner);
            Application.DoEvents();

            string text = plugin.LanguageService.GetString(action == ActionType.Backup ? "AndroidSyncGuide.Message.ExportMainProgress" : "AndroidSyncGuide.Message.ImportMainProgress");
            ProgressEventArgs main = new ProgressEventArgs(0, items.Count, string.Empty);
            CompletedEventArgs completed = new CompletedEventArgs(info.BackupFolder);
            try
            {
                foreach (RestoreItem item in items)
                {
                    main.Text = string.Format(text, main.Step, main.Total);
                    RestoreMainProgress?.Invoke(this, main);
                    if (main.Cancel || Canel)
                    {
                        break;
                    }
                    foreach (ItemDetail detail in item.ItemDetails)
                    {
                        detail.LocalPath = Path.Combine(Path.Combine(info.BackupFolder, item.Name), detail.Name);
                    }
                    IRestore module = modules[item.Name];
                    module.RestoreProgress += Module_RestoreProgress;
                    try
                    {
                        bool done = action == ActionType.Backup ? module.Backup(item) : module.Restore(item);
                        if (action == ActionType.Backup)
                        {
                            item.ExcuSuccess = done && !IsJump;
                        }
                    }
                    finally
                    {
                        module.RestoreProgress -= Module_RestoreProgress;
                    }
                    IsJump = false;
                    main.Step++;
                }
                if (action == ActionType.Backup && !Canel && !main.Cancel)
                {
                    Common.Serialize(Path.Combine(info.BackupFolder, InfoFile), info);
                    BackupInfo.Add(info.BackupFolder);
                    SaveBackInfo();
                    BackupRemindForm.NoteBackup(plugin);
                }
                else if (action == ActionType.Backup)
                {
                    Directory.Delete(info.BackupFolder, true);
                }
            }
            catch (Exception ex)
            {
                completed.LastErr = ex;
            }
            completed.Cancel = Canel || main.Cancel;
            RestoreMainCompleted?.Invoke(this, completed);
            if (!progress.IsDisposed)
            {
                progress.Close();
            }
        }

        /// <summary>
        /// A module's progress goes to the progress window; a cancel or a skip there stops the
        /// module.
        /// </summary>
        private void Module_RestoreProgress(object sender, ProgressEventArgs e)
        {
            RestoreSubProgress?.Invoke(this, e);
            if (Canel || IsJump)
            {
                e.Cancel = true;
            }
        }
    }
}
