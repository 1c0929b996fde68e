/*
 * Runs a backup or a restore over the items of a RestoreInfo, using the IRestore found under each
 * item's name, and reports it on two levels. Main progress is raised once before the loop and
 * after each item, then one main completed event at the end. Per-item progress and completion are
 * relayed from each IRestore. DoSync is synchronous and pumps Windows messages with
 * Application.DoEvents between steps so a UI can repaint.
 */
using System;
using PriviZo.Framework;
using PriviZo.ndUtilityPlus;
using System.Windows.Forms;
using System.Collections.Generic;
using PriviZo.zalraTra;

namespace PriviZo.Plugin
{
    class WebBackupManager
    {
        /// <summary>
        /// Passed to the CompletedEventArgs raised at the end of DoSync.
        /// </summary>
        private string tmpFolder = "";
        /// <summary>
        /// Takes the Cancel flag of the latest sub-progress event.
        /// </summary>
        private bool isSkip;
        public WebBackupManager(string tmpFolder)
        {
            this.tmpFolder = tmpFolder;
        }
        /// <summary>
        /// Returns without raising any event when the info or its item list is null. Example: three
        /// items give main progress 0/3, 1/3, 2/3 and 3/3, then completed.
        /// </summary>
        internal void DoSync(BackupType type, ILanguageService languageService, RestoreInfo infoRestore, Dictionary<string, IRestore> dictItem)
        {
            if (infoRestore == null || infoRestore.RestoreItems == null)
            {
                return;
            }
            // One object is reused for every main-progress event, so a handler that sets e.Cancel
            // stops the loop before the next item.
            ProgressEventArgs e = new ProgressEventArgs(0, infoRestore.RestoreItems.Count, string.Empty);
            CompletedEventArgs r = new CompletedEventArgs(tmpFolder);
            string t = string.Empty;
            if (type == BackupType.Restore)
            {
                t = languageService.GetString("AndroidSyncGuide.Message.ImportMainProgress");
            }
            else
            {
                t = languageService.GetString("AndroidSyncGuide.Message.ExportMainProgress");
            }
            e.Text = string.Format(t, e.Step, e.Total);

            try
            {
                FireSyncMainProgressEvent(e);
                Application.DoEvents();

                if (infoRestore != null && infoRestore.RestoreItems != null)
                {
                    foreach (RestoreItem renotedInfo in infoRestore.RestoreItems)
                    {
                        if (e.Cancel)
                        {
                            break;
                        }
                        IRestore restoreInstance = dictItem.ContainsKey(renotedInfo.Name) ? dictItem[renotedInfo.Name] : null;
                        // An item with no matching IRestore ends the whole loop, not only that
                        // item; the completed event still fires.
                        if (restoreInstance == null)
                        {
                            break;
                        }
                        // Attached just before the call and removed just after it, so this
                        // instance's events reach this manager only during its own item.
                        restoreInstance.RestoreProgress += instance_RestoreProgress;
                        restoreInstance.RestoreCompleted += instance_RestoreCompleted;
                        if (type == BackupType.Backup)
                        {
                            restoreInstance.Backup(renotedInfo);
                        }
                        else
                        {
                            restoreInstance.Restore(renotedInfo);
                        }
                        restoreInstance.RestoreProgress -= instance_RestoreProgress;
                        restoreInstance.RestoreCompleted -= instance_RestoreCompleted;

                        e.Step++;
                        e.Text = string.Format(t, e.Step, e.Total);
                        FireSyncMainProgressEvent(e);
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception stops the loop and is carried in r.LastErr; the completed event
                // fires with or without an error.
                r.LastErr = err;
            }
            FireSyncMainCompletedEvent(r);
            Application.DoEvents();
        }

        public event EventHandler<ProgressEventArgs> SyncSubProgress;

        /// <summary>
        /// Records the sub-step's Cancel flag, then forwards the event with the IRestore still as
        /// its sender.
        /// </summary>
        void instance_RestoreProgress(object sender, ProgressEventArgs e)
        {
            isSkip = e.Cancel;
            if (SyncSubProgress != null)
            {
                SyncSubProgress(sender, e);
            }
        }

        public event EventHandler<CompletedEventArgs> SyncSubCompleted;

        void instance_RestoreCompleted(object sender, CompletedEventArgs e)
        {
            if (SyncSubCompleted != null)
            {
                SyncSubCompleted(sender, e);
            }
        }

        public event EventHandler<ProgressEventArgs> SyncMainProgress;

        /// <summary>
        /// Main events carry this manager as sender, while the relayed sub events keep the IRestore
        /// as theirs.
        /// </summary>
        private void FireSyncMainProgressEvent(ProgressEventArgs args)
        {
            if (SyncMainProgress != null)
            {
                SyncMainProgress(this, args);
            }
        }

        public event EventHandler<CompletedEventArgs> SyncMainCompleted;

        private void FireSyncMainCompletedEvent(CompletedEventArgs args)
        {
            if (SyncMainCompleted != null)
            {
                SyncMainCompleted(this, args);
            }
        }
    }
}
