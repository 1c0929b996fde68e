/*
 * Exposes alarm clock data as a backup and restore item in the app group. Backup and Restore each
 * build a new AlarmProvider from the plugin, load its data, then hand the event arguments to it.
 * If loading fails they return Failed without calling the provider.
 */
using System.Text;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    public class AlarmBackupRestore : IBackupRestoreItem
    {
        /// <summary>
        /// Used for the localized Display text and passed to every AlarmProvider created here.
        /// </summary>
        private PluginBase mPlugin;
        public AlarmBackupRestore(PluginBase plugin)
        {
            mPlugin = plugin;
        }
        #region IBackupRestoreItem 成员

        public RestoreGroup RestoreGroup
        {
            get { return RestoreGroup.APP; }
        }

        public RestoreCompatible Compatible
        {
            get { return RestoreCompatible.Full; }
        }

        public string Name
        {
            get
            {
                return "AlarmClock";
            }
        }

        public string Display
        {
            // Looked up again on each read, so it follows the current language.
            get { return mPlugin.LanguageService.GetString("Clock.Text"); }
        }

        public int BackupIndex
        {
            get { return 101; }
        }

        public int RestoreIndex
        {
            get { return 101; }
        }

        public RestoreResult Backup(BackupRestoreEventArgs e)
        {
            AlarmProvider provider = new AlarmProvider(mPlugin);
            // Loading must succeed before BackUp is called.
            if (provider.LoadData())
            {
                return provider.BackUp(e);
            }
            return RestoreResult.Failed;
        }

        public RestoreResult Restore(BackupRestoreEventArgs e)
        {
            AlarmProvider provider = new AlarmProvider(mPlugin);
            // Restore also loads the existing data first and fails the same way.
            if (provider.LoadData())
            {
                return provider.Restore(e);
            }
            return RestoreResult.Failed;
        }

        /// <summary>
        /// Ignores both arguments, so every device and backup type is accepted.
        /// </summary>
        public bool Support(IDeviceInfo device, BackupRestoreType backupType)
        {
            return true;
        }

        public string GetKey(BackupRestoreType type)
        {
            // Same key for every type.
            return "ItemAlarm";
        }

        #endregion

        #region IBackupRestoreItem 成员

        public string ItemFolder
        {
            get { return "AlarmClock";} 
        }

        #endregion

        public string ItemFile {
            get { return "AlarmClock.dat";}
        }
    }
}
