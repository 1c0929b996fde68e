/*
 * Declares disposable operations on a device file system: existence checks, listing, moving,
 * copying, renaming, deleting, directories, free space, modification times and permissions, plus
 * transfers between local and remote paths.
 */
using System.Collections.Generic;

namespace PriviZo.Devices
{
    public interface IFileManager : System.IDisposable
    {
        bool Exists(string path);

        TransferResult UploadFile(string local, string remote);

        TransferResult DownloadFile(string remote, string local);

        /// <summary>
        /// These overloads add a DataTransferDelegate for progress and a
        /// DataTransferCompletedDelegate for completion, yet still return a TransferResult.
        /// </summary>
        TransferResult UploadFile(string local, string remote, DataTransferDelegate progressCallback, DataTransferCompletedDelegate completedCallback);

        TransferResult DownloadFile(string remote, string local, DataTransferDelegate progressCallback, DataTransferCompletedDelegate completedCallback);

        AndroidFileInfo[] GetFiles(string path);

        bool Move(string remotePath1, string remotePath2);

        bool CopyFile(string remotePath1, string remotePath2, bool overwrite);

        bool Rename(string remotePath, string name);

        bool Delete(string remoteFile);

        bool RemoveDirectory(string remoteFolder);

        bool CreateDirectory(string remoteFolder);

        /// <summary>
        /// Without a path this returns a list, while the path overload returns a single
        /// AndroidSpaceInfo.
        /// </summary>
        List<AndroidSpaceInfo> GetSpace();

        AndroidSpaceInfo GetSpace(string path);

        int FileModifiedTime(string remoteFile);

        bool Chmod(string remoteFile, string power);

        AndroidFileInfo GetFileInfo(string fileName);
    }
}
