/*
 * The plug-in serves the host twice: as a plug-in whose window needs a connected phone with a
 * Contacts channel, and as a backup module. Backup and Restore each pass their work to Run, which
 * makes a new ContactsProvider, reports progress 0 then 1 of 1, and raises RestoreCompleted with
 * the Contact folder and any exception. Both use the same Contact folder under the item owner's
 * backup folder. RestoreExternal answers NotRegister for every folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using PriviZo.Devices;
using PriviZo.Framework;
using PriviZo.ndUtilityPlus;

namespace PriviZo.Plugin
{
    /// <summary>
    /// The contacts plug-in: the backup module AddressBook2, which backs the phone's contacts up to
    /// a vCard file and restores them from the vCard files of its folder. The folder is named
    /// Contact, as the import of a folder of exported data expects it.
    /// </summary>
    public class AddressBook : PluginBase, IRestore
    {
        public AddressBook(IApplication application)
            : base(application, "AddressBook2")
        {
        }

        public event EventHandler<ProgressEventArgs> RestoreProgress;
        public event EventHandler<CompletedEventArgs> RestoreCompleted;

        protected override bool OnInitPlugin()
        {
            return true;
        }

        protected override void DoLoad(IPluginEntry[] entryPoints)
        {
            OnLoad(EventArgs.Empty);
        }

        protected override void DoUnLoad()
        {
            OnUnLoad(EventArgs.Empty);
        }

        protected override void OnShow(Type frmType)
        {
        }

        protected override bool BeforeShow()
        {
            // The && stops at the first failed check, so with no phone only the no-connection
            // message shows and no channel is created.
            return CheckConnection() && CheckChannel(BusinessType.Contacts);
        }

        public RestoreKind RestoreKind
        {
            get { return RestoreKind.CrossPlatform | RestoreKind.CrossVersion; }
        }

        public RestoreGroup RestoreType
        {
            get { return RestoreGroup.Sys; }
        }

        public string RestoreName
        {
            get { return "AddressBook2"; }
        }

        public string RestoreText
        {
            get { return LanguageService.GetString("Backup.Item.Address"); }
        }

        public string RestoreDisplay
        {
            get { return string.Empty; }
        }

        public int BackupIndex
        {
            get { return 1; }
        }

        public int RestoreIndex
        {
            get { return 1; }
        }

        public string RestoreExternalKey
        {
            get { return string.Empty; }
        }

        public RestoreResult RestoreExternal(string folder)
        {
            return RestoreResult.NotRegister;
        }

        /// <summary>
        /// Both Backup and Restore use this folder; for a BackupFolder of "D:\Bak" it is
        /// "D:\Bak\Contact".
        /// </summary>
        private static string Folder(RestoreItem item)
        {
            return Path.Combine(item.Owner.BackupFolder, "Contact");
        }

        /// <summary>
        /// All the phone's contacts go to Contacts.vcf in the item's folder.
        /// </summary>
        public bool Backup(RestoreItem restoreItem)
        {
            return Run(restoreItem, (provider, e) =>
            {
                // CreateDirectory does nothing when the folder already exists, so a repeated
                // backup writes into the same folder.
                Directory.CreateDirectory(Folder(restoreItem));
                provider.LoadBasicInfo();
                // ExportContacts is set after LoadBasicInfo, so the whole list read by that call
                // is exported.
                provider.ExportContacts = provider.Contacts;
                provider.DoExportToVCard(Path.Combine(Folder(restoreItem), "Contacts.vcf"), e);
            });
        }

        /// <summary>
        /// The contacts of every .vcf file in the item's folder go to the phone.
        /// </summary>
        public bool Restore(RestoreItem restoreItem)
        {
            // Directory.GetFiles throws when the Contact folder is missing; Run catches that and
            // returns false.
            return Run(restoreItem, (provider, e) =>
                provider.DoImport(Directory.GetFiles(Folder(restoreItem), "*.vcf"), e));
        }

        private bool Run(RestoreItem item, Action<ContactsProvider, DoWorkEventArgs> work)
        {
            // Progress has a single step, and Step becomes 1 only when the work finishes without
            // throwing.
            ProgressEventArgs progress = new ProgressEventArgs(0, 1, RestoreText);
            CompletedEventArgs completed = new CompletedEventArgs(Folder(item));
            try
            {
                RestoreProgress?.Invoke(this, progress);
                work(new ContactsProvider(this), new DoWorkEventArgs(null));
                progress.Step = 1;
                RestoreProgress?.Invoke(this, progress);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; callers see only false, and handlers get it as
                // LastErr.
                completed.LastErr = ex;
                return false;
            }
            finally
            {
                // RestoreCompleted is raised after success and failure alike; LastErr stays null
                // when the work succeeded.
                RestoreCompleted?.Invoke(this, completed);
            }
        }
    }
}
