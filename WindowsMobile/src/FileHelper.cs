/*
 * Copies files and folders between the desktop and a connected device in both directions, and
 * wraps device-side delete, listing and size queries. Each public batch copy first resets the stop
 * and overwrite-all flags and totals the sizes for progress. It then walks the list: folders
 * recurse through a directory copier, which calls the file copier for each file, and the file
 * copier moves the data in 64 KB chunks. All copy methods share one progress object and the stop
 * and overwrite-all flags, so a Cancel or CoverageAll answer to the exists prompt, or setting
 * CopyCancel to true, affects the rest of the batch. The static helpers build a request with
 * ByteWriter, send it through Device.Instance.Command with Function.FileWork, and read the reply
 * with ByteReader.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections.Generic;


namespace WindowsMobile
{
    public class FileHelper
    {
        #region 文件复制

        /// <summary>
        /// Size of the buffer used for each read and write, 65536 bytes. For example, a
        /// 150,000-byte file is moved in three chunks of 65536, 65536 and 18928 bytes.
        /// </summary>
        private const int defaultCopySize = 64 * 1024;//each copy data length
        //CREATE_ALWAYS creation disposition for device files
        private const int createAlways = 2;
        #region 事件
        /// <summary>
        /// Once set by a CoverageAll answer, later files in the batch skip the existence check
        /// entirely and overwrite their target. CopyCancel = false clears it at the start of every
        /// batch, so the answer lasts for one batch only.
        /// </summary>
        private bool fileCoverageAll = false;
        /// <summary>
        /// Same as fileCoverageAll but for target folders that already exist. Files inside those
        /// folders are still checked one by one unless fileCoverageAll is also set.
        /// </summary>
        private bool folderCoverageAll = false;

        //当前指示器
        private CopyEventArgs ci = new CopyEventArgs();

        //Operator state
        private object tag = 0;

        /// <summary>
        /// Operating status
        /// </summary>
        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        //复制中事件
        public event CopyHandler CopyEvent;
        //复制完成事件
        public event CopyFinishHandler CopyFinishEvent;
        //如果目标磁盘或者目录上已经存在相同名字的文件时事件
        public event CopyExistsHandler CopyExistsEvent;
        #endregion

        #region 属性
        //是否正在进行复制操作
        private bool m_IsCopy = false;
        /// <summary>
        /// Set to true when a batch copy starts and back to false when it ends, including when
        /// nothing was copied. The public setter lets a caller change it directly.
        /// </summary>
        public bool IsCopy
        {
            get
            {
                return this.m_IsCopy;
            }
            set
            {
                this.m_IsCopy = value;
            }
        }
        /// <summary>
        /// 取消复制
        /// </summary>
        public bool CopyCancel
        {
            // Passing true raises the stop flag, which the batch loops, the directory loops and
            // each per-chunk loop check, and also marks the stop as manual. Passing false resets
            // every per-batch flag, including both overwrite-all answers and IsCopy. Both batch
            // methods do this on entry.
            set
            {
                if (value)
                {
                    m_StopFileCopy = true;
                    m_Manuallystop = true;
                }
                else
                {
                    m_Manuallystop = false;
                    m_StopFileCopy = false;
                    fileCoverageAll = false;
                    folderCoverageAll = false;
                    m_IsCopy = false;
                }
            }
        }

        /// <summary>
        /// Set either by CopyCancel = true or by a Cancel answer to the exists prompt. It is
        /// checked before each top-level item, before each directory entry and before each chunk.
        /// </summary>
        private bool m_StopFileCopy = false;

        private bool m_Manuallystop = false;
        /// <summary>
        /// True only when the stop came from CopyCancel = true. A Cancel answer to the exists
        /// prompt sets the stop flag but leaves this false, so a caller can tell the two apart.
        /// </summary>
        public bool Manuallystop
        {
            get
            {
                return m_Manuallystop;
            }
        }
        #endregion

        #region 从设备复制功能
        /// <summary>
        /// 从设备复制文件到PC
        /// </summary>
        /// <param name="copyStruct"></param>
        /// <returns></returns>
        public bool CopyFromDevice(CopyStruct copyStruct)
        {
            return this.CopyFromDevice(copyStruct.SourceFileName, copyStruct.DestFileName);
        }
        /// <summary>
        /// 从设备复制文件到PC
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <returns></returns>
        public bool CopyFromDevice(string sourceFileName, string destFileName)
        {
            // Wraps the single pair in a one-item batch. The method returns true only when that
            // item ends up in the success list.
            List<CopyStruct> list = new List<CopyStruct>();
            list.Add(new CopyStruct(sourceFileName, destFileName));
            StringCollection successCopy = this.CopyFromDevice(list);
            return successCopy.Count == 1;
        }

        public StringCollection CopyFromDevice(List<KeyValuePair<string, string>> copyList)
        {
            List<CopyStruct> list = new List<CopyStruct>();
            // Key is taken as the source path and Value as the destination. List order is kept.
            foreach (KeyValuePair<string, string> pair in copyList)
            {
                list.Add(new CopyStruct(pair.Key, pair.Value));
            }
            return this.CopyFromDevice(list);
        }

        /// <summary>
        /// Batch replication
        /// </summary>
        /// <param name="copyList"></param>
        /// <returns></returns>
        public StringCollection CopyFromDevice(List<CopyStruct> copyList)
        {
            // Clears any stop request or overwrite-all answer left over from an earlier batch
            // before the copy begins.
            this.CopyCancel = false;
            this.m_IsCopy = true;
            //记录已成功复制的文件
            StringCollection successCopy = new StringCollection();
            StringCollection destCopy = new StringCollection();
            // Totals are gathered only when someone listens to CopyEvent. One device query covers
            // all sources, and its per-path file counts and sizes are summed into Count and
            // TotalSize.
            if (this.CopyEvent != null)
            {
                //Obtain a total file size and count
                StringCollection lists = new StringCollection();
                foreach (CopyStruct copyStruct in copyList)
                {
                    lists.Add(copyStruct.SourceFileName);
                }
                List<FileStructItem> infoList = GetPathInfo(lists);
                long size = 0;
                int count = 0;
                foreach (FileStructItem info in infoList)
                {
                    size += info.FilesSize;
                    count += info.FilesCount;
                }
                //初始化指示器
                this.ci = new CopyEventArgs();
                this.ci.TotalSize = size;
                this.ci.Count = count;
                this.ci.CopyDirection = Direction.CopyFromPhone;
            }

            //循环复制列表
            foreach (CopyStruct info in copyList)
            {
                // A stop between items ends the batch. Items already copied stay in the success
                // list and are still reported by the finish event.
                if (this.m_StopFileCopy)
                {
                    break;
                }
                string sourceFileName = info.SourceFileName;
                string destFileName = info.DestFileName;
                bool isSuccess = false;
                //If it's a directory, loop on subdirectory copy the entire directory, and then go back to calling Copy Itself
                if (DirectoryDevice.Exists(sourceFileName))
                {
                    isSuccess = this.CopyDirectoryFromDevice(sourceFileName, destFileName, false);
                }
                else if (FileDevice.Exists(sourceFileName))
                {
                    // Index counts files, not top-level items, and is bumped before each copy. The
                    // directory copier bumps it once for every file it copies.
                    this.ci.Index++;
                    isSuccess = this.CopyFileFromDevice(sourceFileName, destFileName, false);
                }

                if (isSuccess)
                {
                    successCopy.Add(info.SourceFileName);
                    destCopy.Add(info.DestFileName);
                }
            }
            // The finish event receives source and destination lists whose entries line up by
            // position. For a folder, the list holds only the folder path, not the files inside
            // it.
            if (this.CopyFinishEvent != null)
            {
                CopyFinishEventArgs cfea = new CopyFinishEventArgs();
                cfea.SuccessFile = successCopy;
                cfea.DestinationFile = destCopy;
                this.CopyFinishEvent(this, cfea);
            }
            this.m_IsCopy = false;
            return successCopy;
        }

        /// <summary>
        /// Copies one device file to a desktop path. It returns true only when every chunk was read
        /// and written. Failures, cancellation and Skip or Cancel answers all return false. Every
        /// exception is caught and printed to the console, so callers see only the boolean result.
        /// </summary>
        private bool CopyFileFromDevice(string sourceFileName, string destFileName, bool overwrite)
        {
            bool success = false;
            IntPtr deviceFileHandle = System.IntPtr.Zero;

            FileStream desktopFileStream = null;
            //重置计数
            this.ci.CopySourceFileName = sourceFileName;
            this.ci.CopyDestFileName = destFileName;
            this.ci.CopyFileUseSize = 0;
            try
            {
                // Connection problems surface here as an exception and end in the catch block with
                // a false result.
                Device.Instance.RAPI.CheckConnection();
                #region 文件存在检查
                // Defaults to overwriting with FileMode.Create. This value is used unchanged when
                // fileCoverageAll is already set or the handler answers CoverageAll.
                ExistsEvent existsEvent = ExistsEvent.Coverage;
                FileMode fileMode = FileMode.Create;
                if (!this.fileCoverageAll)
                {
                    // Every call in this file passes false here, so an existing destination always
                    // goes through the exists check unless fileCoverageAll is set.
                    if (overwrite)
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    //如果目标磁盘或者目录上已经存在相同名字的文件
                    else if (File.Exists(destFileName))
                    {
                        //目标磁盘或者目录上已经存在相同名字的文件
                        if (this.CopyExistsEvent != null)
                        {
                            CopyExistsEventArgs e = new CopyExistsEventArgs();
                            e.IsFolder = false;
                            e.sourceFileName = sourceFileName;
                            e.destFileName = destFileName;
                            e.Direction = CopyExistsEventArgs.CopyDirection.FromDevice;
                            // The handler's return value chooses what happens to the existing
                            // destination file.
                            existsEvent = this.CopyExistsEvent(this, e);
                        }
                        else
                        {
                            // With no handler attached, an existing destination is simply
                            // overwritten.
                            existsEvent = ExistsEvent.Coverage;
                        }
                    }
                    #region 根据处理方式进行相应的处理
                    switch (existsEvent)
                    {
                        case ExistsEvent.Coverage:
                            fileMode = FileMode.Create;
                            break;
                        case ExistsEvent.CoverageAll:
                            // Overwrites this file with the default FileMode.Create and suppresses
                            // the prompt for all later files in the batch.
                            this.fileCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            //说明文件已经复制完成
                            if (this.CopyEvent != null)
                            {
                                // A skipped file still adds its device-side size to UseSize, so
                                // overall progress can still reach TotalSize.
                                this.ci.UseSize += Device.Instance.RAPI.GetDeviceFileSize(sourceFileName);
                                this.CopyEvent(this, this.ci);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            //停止复制文件
                            this.m_StopFileCopy = true;
                            return false;
                    }
                    #endregion
                }
                #endregion

                //Open the device for the remote file to be read. Add 0x80000000 to make it a ReadOnly
                deviceFileHandle = RAPI.CeCreateFile(sourceFileName, RAPI.GENERIC_READ, 0, 0, RAPI.OPEN_EXISTING, RAPI.FILE_ATTRIBUTE_NORMAL, 0);
                // An unopenable source throws, and the catch block turns that into a false result.
                if (Device.Instance.RAPI.IsInvalidHandLeValue(deviceFileHandle))
                {
                    throw new RAPIException("Could not open remote file");
                }
                #region 获取要复制的文件的大小
                /*
                 * 获取要复制的文件的大小
                 * */
                if (this.CopyEvent != null)
                {
                    UInt32 fileSizeLo = 0;
                    UInt32 fileSizeHi = 0;

                    // The device is asked for the file size only when a listener will use it for
                    // per-file progress. The returned low part is checked against 0xffffffff
                    // before it is used.
                    fileSizeLo = RAPI.CeGetFileSize(deviceFileHandle, ref fileSizeHi);
                    if (fileSizeLo != 0xffffffff)
                    {
                        this.ci.CopyFileTotalSize = fileSizeLo + fileSizeHi;
                    }
                    //触发复制开始事件
                    this.CopyEvent(this, this.ci);
                    //让程序继续向下执行
                    Application.DoEvents();
                }
                #endregion

                int totalBytesRead = 0;
                int maximumBufferSize = defaultCopySize;
                int pdwBytesRead = 0;
                //意志用于存储读取的指针数量
                Byte[] deviceFileData = new Byte[maximumBufferSize];
                // The destination is opened only after all checks pass. FileMode.Create truncates
                // an existing file.
                desktopFileStream = new FileStream(destFileName, fileMode, FileAccess.Write, FileShare.ReadWrite);
                //开始从设备读取
                RAPI.CeReadFile(deviceFileHandle, deviceFileData, maximumBufferSize, ref pdwBytesRead, 0);
                while (pdwBytesRead > 0)
                {
                    //取消复制
                    if (this.m_StopFileCopy)
                    {
                        desktopFileStream.Close();
                        File.Delete(destFileName);
                        //inform destinationstream that no need any more
                        desktopFileStream = null;
                        throw new RAPIException("Cancel copy");
                    }
                    desktopFileStream.Write(deviceFileData, 0, pdwBytesRead);
                    totalBytesRead += pdwBytesRead;
                    //文件复制中事件  numberOfBytesRead表文件的总大小
                    if (this.CopyEvent != null && this.ci.CopyFileTotalSize >= totalBytesRead)
                    {
                        this.ci.CopyFileUseSize = totalBytesRead;
                        this.ci.UseSize += pdwBytesRead;
                        //复制
                        this.CopyEvent(this, this.ci);
                        //让程序继续向下执行
                        Application.DoEvents();
                    }
                    // A zero return from CeReadFile means the read failed, which aborts the copy.
                    // At end of file the call succeeds with zero bytes, and the loop condition
                    // then ends the loop.
                    if (RAPI.CeReadFile(deviceFileHandle, deviceFileData, maximumBufferSize, ref pdwBytesRead, 0) == 0)
                    {
                        //Failed read device data
                        throw new RAPIException("Failed to read device data");
                    }
                }
                // SuccessFile on the progress object collects every individual file copied,
                // including files inside folders. This differs from the batch result, which holds
                // only top-level items.
                this.ci.SuccessFile.Add(sourceFileName);
                success = true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
            finally
            {
                //Close device file
                RAPI.CeCloseHandle(deviceFileHandle);
                //Close desktop file
                if (desktopFileStream != null)
                {
                    // Flushes before closing so buffered bytes reach the desktop file.
                    desktopFileStream.Flush();
                    desktopFileStream.Close();
                }
            }
            return success;
        }
        /// <summary>
        /// Copies a device folder tree into a desktop folder. It returns false only when the folder
        /// was skipped, cancelled or stopped. Results of the copies inside it are not checked, so
        /// the folder counts as copied even if some files inside failed.
        /// </summary>
        private bool CopyDirectoryFromDevice(string sourceFileName, string destFileName, bool overwrite)
        {
            // Normalises the target to exactly one trailing backslash, for example "C:\Backup\\"
            // becomes "C:\Backup\", so child names can be appended directly.
            destFileName = destFileName.TrimEnd('\\') + "\\";
            #region 如果目标磁盘或者目录上已经存在相同名字的文件
            // A missing target folder is created without asking. The exists prompt is used only
            // when the folder is already there.
            if (!Directory.Exists(destFileName))
            {
                Directory.CreateDirectory(destFileName);
            }
            else
            {
                ExistsEvent existsEvent = ExistsEvent.Coverage;
                if (!this.folderCoverageAll)
                {
                    //如果目标磁盘或者目录上已经存在相同名字的文件
                    if (this.CopyExistsEvent != null)
                    {
                        CopyExistsEventArgs e = new CopyExistsEventArgs();
                        e.IsFolder = true;
                        e.sourceFileName = sourceFileName;
                        e.destFileName = destFileName;
                        e.Direction = CopyExistsEventArgs.CopyDirection.FromDevice;
                        // The handler's answer decides whether copying goes on into the existing
                        // folder, skips it, or stops the batch.
                        existsEvent = this.CopyExistsEvent(this, e);
                    }
                    else
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    #region 根据处理方式进行相应的处理
                    switch (existsEvent)
                    {
                        case ExistsEvent.Coverage:
                            break;
                        case ExistsEvent.CoverageAll:
                            this.folderCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            //说明文件夹已经复制完成
                            if (this.CopyEvent != null)
                            {
                                // A skipped folder adds the device-reported total size of its
                                // contents to UseSize, so overall progress still matches
                                // TotalSize.
                                FileStructItem structItem = GetPathInfo(sourceFileName);
                                this.ci.CopySourceFileName = sourceFileName;
                                this.ci.CopyDestFileName = destFileName;
                                this.ci.UseSize += structItem.FilesSize;
                                this.CopyEvent(this, this.ci);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            //停止复制文件
                            this.m_StopFileCopy = true;
                            return false;
                    }
                    #endregion
                }
            }
            #endregion

            // Lists the folder's direct entries on the device. Subfolders recurse and files are
            // copied in the order the listing returns them.
            List<FileItem> list = DirectoryDevice.GetDirectorysAndFiles(DirectoryDevice.UnifiedPath(sourceFileName));
            foreach (FileItem info in list)
            {
                // Checked before each entry, so a stop ends this level and each enclosing level in
                // turn.
                if (this.m_StopFileCopy)
                {
                    return false;
                }
                //If it is a directory
                if (info.IsFolder)
                {
                    string newDestFileName = destFileName + info.FileName;
                    // Nested folders are appended to the already slash-terminated target. Their
                    // boolean result is discarded.
                    this.CopyDirectoryFromDevice(info.FileFullPath, newDestFileName, overwrite);
                }
                else
                {
                    this.ci.Index++;
                    this.CopyFileFromDevice(info.FileFullPath, destFileName + info.FileName, overwrite);
                }
            }
            // Reached when no stop occurred during this folder's loop, whether or not each child
            // copy succeeded.
            return true;
        }

        #endregion

        #region 复制到设备功能
        /// <summary>
        /// 从PC复制文件到设备
        /// </summary>
        /// <param name="copyStruct"></param>
        /// <returns></returns>
        public bool CopyToDevice(CopyStruct copyStruct)
        {
            // Single-item convenience wrapper over the batch copy to the device.
            return this.CopyToDevice(copyStruct.SourceFileName, copyStruct.DestFileName);
        }
        /// <summary>
        ///  从PC复制文件到设备
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <returns></returns>
        public bool CopyToDevice(string sourceFileName, string destFileName)
        {
            // Wraps the pair in a one-item batch. The method returns true only when that item was
            // copied.
            List<CopyStruct> list = new List<CopyStruct>();
            list.Add(new CopyStruct(sourceFileName, destFileName));
            StringCollection successCopy = this.CopyToDevice(list);
            return successCopy.Count == 1;
        }

        public StringCollection CopyToDevice(List<KeyValuePair<string, string>> copyList)
        {
            List<CopyStruct> list = new List<CopyStruct>();
            // Key is the desktop source and Value the device destination, in list order.
            foreach (KeyValuePair<string, string> pair in copyList)
            {
                list.Add(new CopyStruct(pair.Key, pair.Value));
            }
            return this.CopyToDevice(list);
        }

        /// <summary>
        /// Batch replication
        /// </summary>
        /// <param name="copyList"></param>
        /// <returns></returns>
        public StringCollection CopyToDevice(List<CopyStruct> copyList)
        {
            // Clears leftover stop and overwrite-all state, as in the copy from the device.
            this.CopyCancel = false;
            this.m_IsCopy = true;
            //记录已成功复制的文件
            StringCollection successCopy = new StringCollection();
            StringCollection destCopy = new StringCollection();
            StringCollection fileList = new StringCollection();
            StringCollection cardFileList = new StringCollection();
            //Whether it is stored on the device list, a file is separated by size to avoid insufficient storage space device
            //Determine whether the device is mounted on the card
            string carName = DeviceInformation.CardName;
            foreach (CopyStruct struc in copyList)
            {
                // A destination whose path contains the storage card name, compared
                // case-insensitively, is counted against card space. For example, with the card
                // name "Storage Card", "\Storage Card\a.mp3" goes to the card list and "\My
                // Documents\a.mp3" to the main list. With no card name, everything counts against
                // main storage.
                if (!string.IsNullOrEmpty(carName) && struc.DestFileName.ToLower().IndexOf(carName.ToLower()) != -1)
                {
                    cardFileList.Add(struc.SourceFileName);
                }
                else
                {
                    fileList.Add(struc.SourceFileName);
                }
            }

            // Local sizes are always computed here, unlike the copy from the device, because the
            // free-space check needs them even without a listener.
            List<FileStructItem> fileInfoList = GetComputerFileStructItem(fileList);
            List<FileStructItem> cardFileInfoList = GetComputerFileStructItem(cardFileList);
            long size = 0;
            long cardsize = 0;
            int count = 0;
            foreach (FileStructItem info in fileInfoList)
            {
                size += info.FilesSize;
                count += info.FilesCount;
            }
            foreach (FileStructItem info in cardFileInfoList)
            {
                cardsize += info.FilesSize;
                count += info.FilesCount;
            }
            // Without a connection or with Agent.IsCorrect false, nothing is copied, but the
            // finish event below still fires with empty lists.
            if (Device.Instance.IsConnected && Agent.IsCorrect)
            {
                // Because && binds tighter than ||, copying is refused when main storage is too
                // small (and StoreSize is non-zero) or when card space is too small (and a card
                // name exists). Byte totals are divided by 1024 first, so 3,145,728 bytes is
                // compared as 3072 against the free size.
                if (((size / 1024) > DeviceInformation.FreeSize) && (DeviceInformation.StoreSize != 0) || ((cardsize / 1024) > DeviceInformation.CardFreeSize) && !string.IsNullOrEmpty(carName))
                {
                    // The user is told there is not enough space and no item is copied. The empty
                    // success list is still returned and reported.
                    MessageBox.Show("无法复制选定的文件。设备上的可用空间不足", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (this.CopyEvent != null)
                    {
                        //初始化指示器
                        this.ci = new CopyEventArgs();
                        this.ci.TotalSize = size + cardsize;
                        this.ci.Count = count;
                        this.ci.CopyDirection = Direction.CopyFromPC;
                    }

                    //Loop copy list
                    foreach (CopyStruct info in copyList)
                    {
                        if (this.m_StopFileCopy)
                        {
                            break;
                        }
                        string sourceFileName = info.SourceFileName;
                        string destFileName = info.DestFileName;
                        bool isSuccess = false;
                        //If it is a directory, it will loop the subdirectory copy the entire directory, then go back to calling the function itself (LOOP!)
                        if (Directory.Exists(sourceFileName))
                        {
                            isSuccess = this.CopyDirectoryToDevice(sourceFileName, destFileName, false);
                        }
                        else
                        {
                            this.ci.Index++;
                            isSuccess = this.CopyFileToDevice(sourceFileName, destFileName, false);
                        }

                        if (isSuccess)
                        {
                            successCopy.Add(info.SourceFileName);
                            destCopy.Add(info.DestFileName);
                        }
                    }
                }
            }
            // IsCopy is cleared before the finish event here, whereas the copy from the device
            // clears it afterwards. A finish handler therefore sees different IsCopy values in the
            // two directions.
            this.m_IsCopy = false;
            //Copy Completion Events
            if (this.CopyFinishEvent != null)
            {
                CopyFinishEventArgs cfea = new CopyFinishEventArgs();
                cfea.SuccessFile = successCopy;
                cfea.DestinationFile = destCopy;
                this.CopyFinishEvent(this, cfea);
            }
            return successCopy;
        }

        /// <summary>
        /// Copies one desktop file to a device path, then stamps the device file's times. It
        /// returns true only when all chunks were written. All exceptions are caught, printed and
        /// turned into false.
        /// </summary>
        private bool CopyFileToDevice(string sourceFileName, string destFileName, bool overwrite)
        {
            bool success = false;
            System.IO.FileStream sourceFileStream = null;
            IntPtr deviceFileHandle = System.IntPtr.Zero;

            #region  Reset count
            this.ci.CopySourceFileName = sourceFileName;
            this.ci.CopyDestFileName = destFileName;
            this.ci.CopyFileUseSize = 0;
            #endregion

            try
            {
                Device.Instance.RAPI.CheckConnection();
                #region check file exist before copying to device
                ExistsEvent existsEvent = ExistsEvent.Coverage;
                // Creation disposition passed to CeCreateFile. Every branch keeps it at
                // createAlways, so an existing device file is replaced.
                int fileMode = createAlways;

                if (!this.fileCoverageAll)
                {
                    if (overwrite)
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    //Target disk or directory has been the same name as the file
                    else if (FileDevice.Exists(destFileName))
                    {
                        //Target disk or directory has been the same name as the file
                        if (this.CopyExistsEvent != null)
                        {
                            // Measures how many milliseconds the handler takes to answer. For
                            // example, a start tick of 1000 and an end tick of 4500 add 3500 to
                            // InvalidTickCount.
                            int t = Environment.TickCount;
                            CopyExistsEventArgs e = new CopyExistsEventArgs();
                            e.IsFolder = false;
                            e.sourceFileName = sourceFileName;
                            e.destFileName = destFileName;
                            e.Direction = CopyExistsEventArgs.CopyDirection.ToDevice;
                            existsEvent = this.CopyExistsEvent(this, e);

                            this.ci.InvalidTickCount += Environment.TickCount - t;
                        }
                        else
                        {
                            existsEvent = ExistsEvent.Coverage;
                        }
                    }
                    //Based on processing scheme for the corresponding processing
                    switch (existsEvent)
                    {
                        case ExistsEvent.Coverage:
                            fileMode = createAlways;
                            break;
                        case ExistsEvent.CoverageAll:
                            // Overwrites this file and stops prompting for later files in the
                            // batch.
                            this.fileCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            if (this.CopyEvent != null)
                            {
                                //Description files have been Copy 
                                System.IO.FileInfo f = new FileInfo(sourceFileName);
                                this.ci.CopySourceFileName = sourceFileName;
                                this.ci.CopyDestFileName = destFileName;
                                // A skipped file adds its local length to UseSize so overall
                                // progress stays consistent with TotalSize.
                                this.ci.UseSize += f.Length;
                                this.CopyEvent(this, this.ci);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            //Stop Copying
                            this.m_StopFileCopy = true;
                            return false;
                    }
                }
                #endregion

                // The source is opened before the device file is created. A missing or locked
                // source therefore throws without leaving an empty file on the device.
                sourceFileStream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read);
                #region Get to copy the file size
                /**
                 * Get to copy the file size
                 *                 * */
                if (this.CopyEvent != null)
                {
                    // Per-file totals come from the local file length and are announced with one
                    // CopyEvent before any data moves.
                    System.IO.FileInfo f = new FileInfo(sourceFileName);
                    this.ci.CopySourceFileName = sourceFileName;
                    this.ci.CopyDestFileName = destFileName;
                    this.ci.CopyFileTotalSize = f.Length;
                    this.ci.CopyFileUseSize = 0;
                    //Trigger copy start event
                    this.CopyEvent(this, this.ci);
                }
                #endregion
                int totalBytesRead = 0;
                int maximumBufferSize = defaultCopySize;
                int numberOfBytesRead = 0;
                int numberOfBytesWritten = 0;
                Byte[] buffer = new Byte[maximumBufferSize];
                // The handle is opened for writing with share mode 0. An invalid handle throws,
                // and the copy returns false.
                deviceFileHandle = RAPI.CeCreateFile(destFileName, RAPI.GENERIC_WRITE, 0, 0, fileMode, RAPI.FILE_ATTRIBUTE_NORMAL, 0);
                if (Device.Instance.RAPI.IsInvalidHandLeValue(deviceFileHandle))
                {
                    throw new RAPIException("Could not create remote file");
                }

                // The first read passes totalBytesRead as the offset, which is still 0 here. Later
                // reads pass 0 explicitly.
                numberOfBytesRead = sourceFileStream.Read(buffer, totalBytesRead, buffer.Length);
                //Start writing to the device
                while (numberOfBytesRead > 0)
                {
                    // On cancel, the handle is closed and the partial device file deleted before
                    // the exception ends the copy with false.
                    if (this.m_StopFileCopy)
                    {
                        RAPI.CeCloseHandle(deviceFileHandle);
                        FileDevice.Delete(destFileName);
                        throw new RAPIException("Cancel copy");
                    }
                    totalBytesRead += numberOfBytesRead;
                    // A zero result from CeWriteFile means the write failed. The handle is closed
                    // and the copy aborted.
                    if (!Convert.ToBoolean(RAPI.CeWriteFile(deviceFileHandle, buffer, numberOfBytesRead, ref numberOfBytesWritten, 0)))
                    {
                        RAPI.CeCloseHandle(deviceFileHandle);
                        throw new RAPIException("Could not write to remote file");
                    }
                    //Copy Events
                    /*
                     * numberOfBytesRead represents the total size of the document
                    */
                    if (this.CopyEvent != null && this.ci.CopyFileTotalSize >= totalBytesRead)
                    {
                        // Reported only while the running total does not exceed the local file
                        // length, mirroring the copy from the device.
                        this.ci.CopyFileUseSize = totalBytesRead;
                        this.ci.UseSize += numberOfBytesRead;
                        this.CopyEvent(this, this.ci);
                    }
                    numberOfBytesRead = sourceFileStream.Read(buffer, 0, buffer.Length);
                }
                // The write handle is closed before SetDeviceFileTime reopens the file by name,
                // since the handle was opened with share mode 0. The device file gets the source's
                // creation and last-write times, with the current time as last access.
                RAPI.CeCloseHandle(deviceFileHandle);
                sourceFileStream.Close();
                //Set Device file time
                this.SetDeviceFileTime(destFileName, File.GetCreationTime(sourceFileName), System.DateTime.Now, File.GetLastWriteTime(sourceFileName));
                //Notification events listener copy completed a file / folder
                this.ci.SuccessFile.Add(sourceFileName);
                // success is set only after the timestamp call, but that call's own result is not
                // checked.
                success = true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
            finally
            {//Close device file
                // Runs on every exit, including Skip and Cancel returns, and releases the device
                // handle and the source stream.
                RAPI.CeCloseHandle(deviceFileHandle);
                if (sourceFileStream != null)
                {
                    sourceFileStream.Close();
                }
            }
            return success;
        }
        /// <summary>
        /// Copies a desktop folder tree to the device. Subfolders are handled before files. The
        /// method returns false only on skip, cancel or stop, and child results are ignored.
        /// </summary>
        private bool CopyDirectoryToDevice(string sourceFileName, string destFileName, bool overwrite)
        {
            // Forces a device path with one leading and one trailing backslash. For example, "My
            // Documents\Music" and "\\My Documents\Music\" both become "\My Documents\Music\".
            destFileName = @"\" + destFileName.TrimEnd('\\').TrimStart('\\') + "\\";
            sourceFileName = sourceFileName.TrimEnd('\\') + "\\";

            // A missing device folder is created without asking. The exists prompt applies only
            // when it is already there.
            if (!DirectoryDevice.Exists(destFileName))
            {
                DirectoryDevice.Create(destFileName);
            }
            else
            {
                ExistsEvent existsEvent = ExistsEvent.Coverage;
                if (!this.folderCoverageAll)
                {
                    //Target disk or directory has been the same name as the file
                    if (this.CopyExistsEvent != null)
                    {
                        // Time spent in the folder prompt is added to InvalidTickCount, as in the
                        // file copier.
                        int t = Environment.TickCount;
                        CopyExistsEventArgs e = new CopyExistsEventArgs();
                        e.IsFolder = true;
                        e.sourceFileName = sourceFileName;
                        e.destFileName = destFileName;
                        e.Direction = CopyExistsEventArgs.CopyDirection.ToDevice;
                        existsEvent = this.CopyExistsEvent(this, e);

                        this.ci.InvalidTickCount += Environment.TickCount - t;
                    }
                    else
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    //Depending on how handling the corresponding points
                    switch (existsEvent)
                    {
                        case ExistsEvent.Coverage:
                            break;
                        case ExistsEvent.CoverageAll:
                            this.folderCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            //Description folder has been Copy complete
                            if (this.CopyEvent != null)
                            {
                                // A skipped folder adds the local total size of everything under
                                // it, from a recursive scan, to UseSize.
                                FileStructItem structItem = GetComputerFileStructItem(sourceFileName);
                                this.ci.CopySourceFileName = sourceFileName;
                                this.ci.CopyDestFileName = destFileName;
                                this.ci.UseSize += structItem.FilesSize;
                                this.CopyEvent(this, this.ci);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            //Stop copying the folder
                            this.m_StopFileCopy = true;
                            return false;
                    }
                }
            }

            // Subfolders are recursed first, then the files of this folder are copied. A stop
            // checked between entries ends this level.
            foreach (string directroy in Directory.GetDirectories(sourceFileName))
            {
                //Cancel Copy 
                if (this.m_StopFileCopy)
                {
                    return false;
                }
                // Trims the trailing backslash so GetFileName returns the last folder name. For
                // example, "C:\Data\Photos\" becomes "Photos", and the target becomes
                // "\Card\Photos".
                string dFile = destFileName + System.IO.Path.GetFileName(directroy.TrimEnd('\\'));
                this.CopyDirectoryToDevice(directroy, dFile, overwrite);
            }

            foreach (string file in Directory.GetFiles(sourceFileName))
            {
                if (this.m_StopFileCopy)
                {
                    return false;
                }
                // Index counts each file before its copy, so listeners see a 1-based position
                // against Count.
                this.ci.Index++;
                this.CopyFileToDevice(file, destFileName + System.IO.Path.GetFileName(file), overwrite);
            }
            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// 删除多个文件或者文件夹
        /// </summary>
        /// <param name="deleteListPath"></param>
        /// <returns></returns>
        public static List<string> Delete(List<string> deleteListPath)
        {
            // Copies the list into a StringCollection, calls the collection overload, then
            // converts the returned paths back to a List<string>.
            StringCollection arrylist = new StringCollection();
            foreach (string str in deleteListPath)
            {
                arrylist.Add(str);
            }
            return new List<string>(System.Linq.Enumerable.Cast<string>(Delete(arrylist)));
        }
        /// <summary>
        /// 删除多个文件或者文件夹
        /// </summary>
        /// <param name="deleteListPath"></param>
        /// <returns></returns>
        public static StringCollection Delete(StringCollection deleteListPath)
        {
            // Collects the paths the device reports back after the request. An empty result means
            // the reply named no path.
            StringCollection notOpearteList = new StringCollection();
            ByteWriter writer = new ByteWriter();
            //Code
            writer.Write((int)1);
            // A null input returns an empty collection without contacting the device.
            if (deleteListPath == null)
            {
                return notOpearteList;
            }
            foreach (string str in deleteListPath)
            {
                //set each path
                writer.Write(str);
            }
            // All paths go in a single request after the leading code 1. GetPathInfo and GetFiles
            // use 2 and 3 on the same Function.FileWork channel.
            byte[] buffer = Device.Instance.Command.Invoke(Function.FileWork, writer.Buffer);

            // A null or empty reply yields an empty list, the same result as when no path is
            // reported back.
            if (buffer != null && buffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref buffer);
                //Analysis files have not been successfully deleted
                while (!reader.IsEnd)
                {
                    // The reply is read as a plain sequence of strings until the reader reaches
                    // its end.
                    notOpearteList.Add(reader.ReadString());
                }
            }
            return notOpearteList;
        }

        /// <summary>
        /// 批量获取指定文件信息
        /// </summary>
        /// <param name="pathList"></param>
        /// <returns></returns>
        public static List<FileItem> GetFiles(StringCollection pathList)
        {
            // Sends code 3 followed by every path in one request. The reply is parsed as a run of
            // fixed-layout records until it is used up.
            List<FileItem> fileItemList = new List<FileItem>();
            ByteWriter writer = new ByteWriter();
            //Code
            writer.Write((int)3);
            foreach (string path in pathList)
            {
                //获取指定文件信息路径 repetitious
                writer.Write(path);
            }
            byte[] buffer = Device.Instance.Command.Invoke(Function.FileWork, writer.Buffer);
            if (buffer != null && buffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref buffer);
                // Each record is read field by field in a fixed order: path, attributes, three
                // time strings, size, OID, name and two flags. Reading any field out of order
                // would shift every later value.
                while (!reader.IsEnd)
                {
                    FileItem item = new FileItem();
                    item.FileFullPath = reader.ReadString();
                    item.FileAttributes = reader.ReadInt32();
                    // Each time arrives as text, is parsed with Convert.ToDateTime under the
                    // current culture, and is converted with ToLocalTime. Text without an offset
                    // is treated as UTC by ToLocalTime.
                    DateTime _dateTime = Convert.ToDateTime(reader.ReadString());
                    item.CreationTime = _dateTime.ToLocalTime();
                    _dateTime = Convert.ToDateTime(reader.ReadString());
                    item.LastAccessTime = _dateTime.ToLocalTime();
                    _dateTime = Convert.ToDateTime(reader.ReadString());
                    item.LastWriteTime = _dateTime.ToLocalTime();
                    item.FileSize = reader.ReadInt32();
                    item.OID = reader.ReadInt32();
                    item.FileName = reader.ReadString();
                    // Any non-zero integer counts as true for the two child-existence flags.
                    item.SubFileOrDirectoryExist = reader.ReadInt32() == 0 ? false : true;
                    item.SubDirectoryExist = reader.ReadInt32() == 0 ? false : true;

                    // Entries whose attributes include the directory bit are marked as folders and
                    // get a trailing backslash added to the full path. Other entries are added
                    // unchanged.
                    if ((item.FileAttributes & (int)RAPI.FileAttributes.Directory) == (int)RAPI.FileAttributes.Directory)
                    {
                        item.IsFolder = true;
                        item.FileFullPath += @"\";
                        fileItemList.Add(item);
                    }
                    else
                    {
                        fileItemList.Add(item);
                    }
                }
            }
            return fileItemList;
        }

        /// <summary>
        /// 获取文件或者文件夹的大小
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static long GetSize(string path)
        {
            // Returns 0 when the device query gave no entry for the path.
            FileStructItem item = GetPathInfo(path);
            if (item != null)
            {
                return item.FilesSize;
            }
            return 0;
        }

        /// <summary>
        /// 获取文件或者文件夹的大小
        /// </summary>
        /// <param name="pathList"></param>
        /// <returns></returns>
        public static long GetSize(StringCollection pathList)
        {
            // Sums the sizes of every entry the device returned. Paths past the end of a short
            // reply add nothing.
            List<FileStructItem> getSizelist = GetPathInfo(pathList);
            long size = 0;
            foreach (FileStructItem structItem in getSizelist)
            {
                size += structItem.FilesSize;
            }
            return size;
        }

        /// <summary>
        /// 获取文件或文件夹的 文件大小，文件个数，文件夹个数信息
        /// </summary>
        /// <param name="getsizePath"></param>
        /// <returns></returns>
        public static FileStructItem GetPathInfo(string getsizePath)
        {
            // Wraps one path in a collection and returns the first entry, or null when the reply
            // was empty.
            StringCollection pathList = new StringCollection();
            pathList.Add(getsizePath);
            List<FileStructItem> filestructitems = FileHelper.GetPathInfo(pathList);
            if (filestructitems.Count > 0)
            {
                return filestructitems[0];
            }
            return null;
        }

        /// <summary>
        /// 获取文件或文件夹的 文件大小，文件个数，文件夹个数信息
        /// </summary>
        /// <param name="getsizeListPath"></param>
        /// <returns></returns>
        public static List<FileStructItem> GetPathInfo(StringCollection getsizeListPath)
        {
            // Sends code 2 followed by every path. The reply holds three values per path, in the
            // same order the paths were sent.
            List<FileStructItem> getSizelist = new List<FileStructItem>();
            ByteWriter writer = new ByteWriter();
            //Code
            writer.Write((int)2);
            foreach (string str in getsizeListPath)
            {
                writer.Write(str);
            }

            byte[] buffer = Device.Instance.Command.Invoke(Function.FileWork, writer.Buffer);
            if (buffer != null && buffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref buffer);
                // Entries are matched to paths by position. If the reply ends early, the loop
                // stops, so the result can be shorter than the input and lines up with its first
                // paths only.
                foreach (string str in getsizeListPath)
                {
                    if (reader.IsEnd)
                    {
                        break;
                    }
                    FileStructItem item = new FileStructItem();
                    item.Path = str;
                    item.FilesCount = reader.ReadInt32();
                    item.FoldersCount = reader.ReadInt32();
                    // The size arrives as an unsigned 64-bit value and is cast to long for
                    // FileStructItem.
                    item.FilesSize = (long)reader.ReadUInt64();
                    getSizelist.Add(item);
                }
            }
            return getSizelist;
        }

        /// <summary>
        /// 获取切分好的预复制对象集合
        /// </summary>
        /// <param name="pathList"></param>
        /// <returns></returns>
        private static List<FileStructItem> GetComputerFileStructItem(StringCollection pathList)
        {
            // Returns one entry per path in input order. Paths that exist neither as folder nor
            // file produce an entry with zero counts.
            List<FileStructItem> structItems = new List<FileStructItem>();
            foreach (string path in pathList)
            {
                structItems.Add(GetComputerFileStructItem(path));
            }
            return structItems;
        }

        /// <summary>
        /// 获取指定路径的文件或者文件夹大小
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static FileStructItem GetComputerFileStructItem(string path)
        {
            // Recursively totals a local path. For a folder holding one subfolder with two
            // 100-byte files, plus a 50-byte file of its own, the result is FilesSize 250,
            // FilesCount 3 and FoldersCount 1.
            FileStructItem structItem = new FileStructItem();
            structItem.Path = path;
            if (Directory.Exists(path))
            {
                //获取下面的文件大小
                foreach (string diri in System.IO.Directory.GetDirectories(path))
                {
                    FileStructItem _structItem = GetComputerFileStructItem(diri);
                    structItem.FilesSize += _structItem.FilesSize;
                    structItem.FilesCount += _structItem.FilesCount;
                    // Only direct subfolders are counted here. The subfolder's own FoldersCount is
                    // not added.
                    structItem.FoldersCount += 1;
                }
                //获取文件夹下的文件大小
                foreach (string file in System.IO.Directory.GetFiles(path))
                {
                    FileStructItem _structItem = GetComputerFileStructItem(file);
                    structItem.FilesSize += _structItem.FilesSize;
                    structItem.FilesCount += _structItem.FilesCount;
                }
            }
            else if (System.IO.File.Exists(path))
            {
                // A plain file contributes its length and a count of one.
                System.IO.FileInfo f = new System.IO.FileInfo(path);
                structItem.FilesSize = f.Length;
                structItem.FilesCount = 1;
            }
            return structItem;
        }

        /// <summary>
        /// Set device file time
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="CreateTime"></param>
        /// <param name="LastAccessTime"></param>
        /// <param name="LastModifiedTime"></param>
        /// <returns></returns>
        public bool SetDeviceFileTime(string FileName, System.DateTime CreateTime, System.DateTime LastAccessTime, System.DateTime LastModifiedTime)
        {
            // Any failure, whether no connection, an unopenable file or a failed set, is caught
            // and printed, and the method returns false.
            try
            {
                Device.Instance.RAPI.CheckConnection();
                IntPtr hFile = System.IntPtr.Zero;

                // Reopens the existing device file for writing, with read sharing, only to change
                // its times. The file must already exist because the disposition is OPEN_EXISTING.
                hFile = RAPI.CeCreateFile(FileName, RAPI.GENERIC_WRITE, Device.Instance.RAPI.FILE_SHARE_READ, 0, RAPI.OPEN_EXISTING, 0, 0);
                if (Device.Instance.RAPI.IsInvalidHandLeValue(hFile))
                {
                    throw new RAPIException("Could not open remote file");
                }
                // Each DateTime is wrapped in SYSTEMTIME and then cast to Int64 for CeSetFileTime,
                // which takes the three values by reference.
                SYSTEMTIME stCreateTime = new SYSTEMTIME(CreateTime);
                SYSTEMTIME stLastAccessTime = new SYSTEMTIME(LastAccessTime);
                SYSTEMTIME stLastModifiedTime = new SYSTEMTIME(LastModifiedTime);

                Int64 ict = (Int64)stCreateTime;
                Int64 ila = (Int64)stLastAccessTime;
                Int64 ilm = (Int64)stLastModifiedTime;

                // A zero result means the times were not set. The handle is closed before the
                // exception so it is not left open.
                if (!Convert.ToBoolean(RAPI.CeSetFileTime(hFile, ref ict, ref ila, ref ilm)))
                {
                    RAPI.CeCloseHandle(hFile);
                    throw new RAPIException("Could not get file time");
                }
                RAPI.CeCloseHandle(hFile);
                return true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
            return false;
        }
    }
}
