// Stand-in for copying files between the phone and the PC: the phone's storage is the stand-in
// phone's folder, so a transfer is a copy between that folder and the PC's.
using System;
using System.Collections.Generic;
using System.IO;

namespace PriviZo.Devices
{
    public class FileTransferProgressEventArgs : EventArgs
    {
        public int TotalPercent { get; set; }
        public string RemotePath { get; set; }
        public bool Cancel { get; set; }
    }

    public class AndroidTransferedEventArgs : EventArgs
    {
        public string RemotePath { get; set; }
        public TransferResult Result { get; set; }
    }

    /// <summary>
    /// Copies files and folders to and from the phone, reporting the share of files done and each
    /// file's result. A folder is copied with everything in it.
    /// </summary>
    public class FileTransfer
    {
        private readonly AndroidInterface android;
        private bool cancelled;

        public event EventHandler<FileTransferProgressEventArgs> ReportProgress;
        public event EventHandler<AndroidTransferedEventArgs> EachTransfered;

        public FileTransfer(AndroidInterface android)
        {
            this.android = android;
        }

        public void Cancel()
        {
            cancelled = true;
        }

        /// <summary>
        /// Each local file goes into the phone folder; a local folder's contents go into it.
        /// </summary>
        public TransferResult UploadFiles(string remoteFolder, string[] localFiles)
        {
            List<string> locals = new List<string>();
            List<string> remotes = new List<string>();
            foreach (string local in localFiles)
            {
                string target = Directory.Exists(local) ? remoteFolder : remoteFolder.TrimEnd('/') + "/" + Path.GetFileName(local);
                Expand(local, target, locals, remotes, (folder, name) => folder.TrimEnd('/') + "/" + name);
            }
            return Copy(locals, remotes, true);
        }

        public TransferResult UploadFiles(List<string> locals, List<string> remotes)
        {
            return Copy(locals, remotes, true);
        }

        /// <summary>
        /// Each phone file or folder goes into the local folder under its own name.
        /// </summary>
        public TransferResult DownloadFiles(string localFolder, string[] remoteFiles)
        {
            List<string> locals = new List<string>();
            List<string> remotes = new List<string>();
            foreach (string remote in remoteFiles)
            {
                Expand(android.GetLocalPath(remote), Path.Combine(localFolder, Path.GetFileName(remote.TrimEnd('/'))), remotes, locals, Path.Combine);
            }
            for (int i = 0; i < remotes.Count; i++)
            {
                remotes[i] = "/" + remotes[i].Substring(android.Folder.Length).Replace('\\', '/').TrimStart('/');
            }
            return Copy(remotes, locals, false);
        }

        public TransferResult DownloadFiles(List<string> remotes, List<string> locals)
        {
            return Copy(remotes, locals, false);
        }

        /// <summary>
        /// Lists the files under source (itself, if it is a file) with where each one goes.
        /// </summary>
        private static void Expand(string source, string target, List<string> sources, List<string> targets, Func<string, string, string> join)
        {
            if (Directory.Exists(source))
            {
                foreach (string entry in Directory.GetFileSystemEntries(source))
                {
                    string name = Path.GetFileName(entry);
                    Expand(entry, join(target, name), sources, targets, join);
                }
            }
            else
            {
                sources.Add(source);
                targets.Add(target);
            }
        }

        private TransferResult Copy(List<string> from, List<string> to, bool upload)
        {
            cancelled = false;
            if (!android.IsConnected)
            {
                return TransferResult.Fail;
            }
            TransferResult result = TransferResult.Success;
            for (int i = 0; i < from.Count; i++)
            {
                string remote = upload ? to[i] : from[i];
                FileTransferProgressEventArgs progress = new FileTransferProgressEventArgs { RemotePath = remote, TotalPercent = 100 * i / from.Count };
                ReportProgress?.Invoke(this, progress);
                if (progress.Cancel || cancelled)
                {
                    return TransferResult.Cancel;
                }
                string source = upload ? from[i] : android.GetLocalPath(from[i]);
                string target = upload ? android.GetLocalPath(to[i]) : to[i];
                TransferResult each = TransferResult.Success;
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(source, target, true);
                }
                catch (Exception)
                {
                    each = TransferResult.Fail;
                    result = TransferResult.Fail;
                }
                EachTransfered?.Invoke(this, new AndroidTransferedEventArgs { RemotePath = remote, Result = each });
            }
            ReportProgress?.Invoke(this, new FileTransferProgressEventArgs { RemotePath = string.Empty, TotalPercent = 100 });
            return result;
        }
    }
}
