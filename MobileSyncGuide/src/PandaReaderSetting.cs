/*
 * Backs up a Panda Reader e-book setup from a connected Windows Mobile device to the PC and
 * restores it. Export reads the reader's registry values and device font into a PandaReaderInfo
 * and writes it as XML to pandareaderinfo.dat, copies the device Book folder tree into a local
 * Books folder, then saves reading history and bookmarks as a DataSet in history.dat; Import
 * replays the same three steps in the same order. Both .dat files sit in the parent of the Books
 * folder, found by removing "\Books" from tmpFolder. Each phase reports through the SyncProgress
 * event with one SyncProgressEventArgs whose Step, Total and Text it updates. After each event, a
 * set Interrupt flag ends the phase at once, and a set Cancel flag skips the phase's final save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using WindowsMobile;
using System.Xml;
using System.Xml.Serialization;
using System.Data;

namespace MobileSyncGuide
{
    /// <summary>
    /// Snapshot of the reader settings moved between device and PC. XmlSerializer ignores
    /// [Serializable] and writes only public members, so the data reaches the file through the
    /// public get/set properties below, not the private fields.
    /// </summary>
    [Serializable]
    public struct PandaReaderInfo
    {
        /// <summary>
        /// Not read from registry data: GetPandaReaderFontInfo fills it from a device command
        /// whenever a "font" value exists.
        /// </summary>
        LOGFONT font;
        CustomColor fontColor;
        /// <summary>
        /// Stays null unless the registry value decodes to a non-empty string;
        /// SetPandaReaderFontInfo writes an empty name in that case.
        /// </summary>
        string backgroundFileName;
        CustomColor backgroundColor;
        /// <summary>
        /// Holds only the first byte of the registry DWORD.
        /// </summary>
        int lineSpace;
        /// <summary>
        /// Comes from the registry value named "back ground type" (with spaces) and, like
        /// LineSpace, keeps only its first byte.
        /// </summary>
        int backgroundType;

        public LOGFONT Font
        {
            get { return font; }
            set { font = value; }
        }

        public CustomColor FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        public string BackgroundFileName
        {
            get { return backgroundFileName; }
            set { backgroundFileName = value; }
        }

        public CustomColor BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public int LineSpace
        {
            get { return lineSpace; }
            set { lineSpace = value; }
        }

        public int BackgroundType
        {
            get { return backgroundType; }
            set { backgroundType = value; }
        }
    }

    /// <summary>
    /// Colour kept as four public byte fields so XmlSerializer can write and read it; the
    /// constructor takes components in the same a, r, g, b order as Color.FromArgb.
    /// </summary>
    [Serializable]
    public struct CustomColor
    {
        public CustomColor(byte a, byte r, byte g, byte b)
        {
            this.a = a;
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public byte a;

        public byte r;

        public byte g;

        public byte b;
    }

    /// <summary>
    /// Carries out backup (Export) and restore (Import) of Panda Reader data for one device,
    /// staging files under the folder given to the constructor.
    /// </summary>
    public class PandaReaderSetting : SyncInterface
    {
        private WindowsMobile.Device mobile;
        /// <summary>
        /// Supplies the device Book folder path that every export and import step uses.
        /// </summary>
        private DeviceFolder deviecFolder = new DeviceFolder();
        private FileHelper fileHelper = new FileHelper();
        /// <summary>
        /// The local Books staging folder; the .dat files go in its parent, found by removing
        /// "\Books" from this path.
        /// </summary>
        private string tmpFolder = string.Empty;
        /// <summary>
        /// Set only by PandaReaderInstalled when the reader's exe is found on the device;
        /// CheckPandaReaderKey builds the default background path from it.
        /// </summary>
        private string pandaReaderUrl = "";
        /// <summary>
        /// It is incremented only in UpLoadBooks, and ImprotBookAndMagazine reads it when building
        /// the result summary.
        /// </summary>
        private int failNum; //取pc上的电子书到手机中，如果手机中已经存在这本书,则复制失败,记录失败的书目.复制完毕后提醒用户
        /// <summary>
        /// Backing delegates for the two events; only SyncProgressEvent is raised in this class.
        /// </summary>
        private EventHandler<SyncProgressEventArgs> SyncProgressEvent;
        private EventHandler<SyncCompletedEventArgs> SyncCompletedEvent;

        public event EventHandler<SyncProgressEventArgs> SyncProgress
        {
            add
            {
                this.SyncProgressEvent += value;
            }
            remove
            {
                this.SyncProgressEvent -= value;
            }
        }

        public event EventHandler<SyncCompletedEventArgs> SyncCompleted
        {
            add
            {
                this.SyncCompletedEvent += value;
            }
            remove
            {
                this.SyncCompletedEvent -= value;
            }
        }
        /// <summary>
        /// Stores the device and prepares the local staging folder; the folder must exist before
        /// DownLoadBooks creates subfolders in it.
        /// </summary>
        public PandaReaderSetting(Device mobile, string tmpFolder)
	    {
            this.mobile = mobile;
            // For example a tmpFolder of C:\Temp\Sync becomes C:\Temp\Sync\Books, and the .dat
            // files later go to C:\Temp\Sync.
            this.tmpFolder = Path.Combine(tmpFolder,"Books");
            if (!Directory.Exists(this.tmpFolder))
            {
                Directory.CreateDirectory(this.tmpFolder);
            }
	    }

        /// <summary>
        /// Returns false without touching anything when the device is null or disconnected;
        /// otherwise runs the three export steps and returns true.
        /// </summary>
        public bool Export()
        {
            if (this.mobile != null && this.mobile.IsConnected)
            {
                #region 读取熊猫看书的字体信息
                // Settings are saved only if the reader's exe is on the device; books and history
                // are exported either way.
                if (PandaReaderInstalled())
                {
                    PandaReaderInfo pandaReaderInfo = GetPandaReaderFontInfo();
                    XmlSerializer serializer = new XmlSerializer(typeof(PandaReaderInfo));
                    // Written to the parent of the Books folder so UpLoadBooks, which walks only
                    // the Books tree, never sends it to the device; Encoding.Default is the PC's
                    // ANSI code page.
                    using (XmlTextWriter write = new XmlTextWriter(tmpFolder.Replace("\\Books", "") + "\\pandareaderinfo.dat", Encoding.Default))
                    {
                        serializer.Serialize(write, pandaReaderInfo);
                        write.Close();
                    }
                }
                #endregion

                // Books are copied before the history, so the history export does not depend on
                // the copy finishing.
                ExportBookAndMagazine();
                ExportReadHistoryAndBookMark();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Restores settings, then books, then history, but only while the device is connected.
        /// Both paths end in return false; the book-copy summary is returned by appending to info.
        /// </summary>
        public bool Import(ref string info)
        {
            if (this.mobile != null && this.mobile.IsConnected)
            {
                #region 导入熊猫看书的字体信息
                // A missing settings file is skipped silently, so a backup without settings still
                // restores its books and history.
                if (File.Exists(Path.Combine(tmpFolder.Replace("\\Books", ""), "pandareaderinfo.dat")))
                {
                    PandaReaderInfo pandaReaderInfo;
                    using (XmlTextReader read = new XmlTextReader(Path.Combine(tmpFolder.Replace("\\Books", ""), "pandareaderinfo.dat")))
                    {
                        pandaReaderInfo = (PandaReaderInfo)new XmlSerializer(typeof(PandaReaderInfo)).Deserialize(read);
                    }
                    // SetPandaReaderFontInfo makes its own installed check, which also sets
                    // pandaReaderUrl for the default values.
                    SetPandaReaderFontInfo(pandaReaderInfo);
                }
                #endregion
                // Appends a "label-total-success-failed|" entry to info unless the upload was
                // cancelled.
                ImprotBookAndMagazine(ref info);
                ImportReadHistoryAndBookMark();
            }
            return false;
        }

        /// <summary>
        /// Builds a PandaReaderInfo by matching each registry value name (lowercased) against the
        /// known setting names; names it does not know are ignored, and settings missing from the
        /// registry keep their default (zero or null) values.
        /// </summary>
        private PandaReaderInfo GetPandaReaderFontInfo()
        {
            #region 取得熊猫看书的字体信息
            string processText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportPandaReaderSetting", "正在读取熊猫看书的设置信息..."));
            // First progress event uses 0/0 to show the text before the registry is read.
            SyncProgressEventArgs args2 = new SyncProgressEventArgs(0, 0, processText);
            if (SyncProgressEvent != null)
            {
                SyncProgressEvent(this, args2);
                Application.DoEvents();
            }
            // Registry key names are case-insensitive, so this spelling and "PriviZo" used
            // elsewhere open the same key.
            RegistryKey rk = new RegistryKey(Registry.LOCAL_MACHINE, @"\Software\Privizo\Panda Reader\");
            PandaReaderInfo pandaReaderInfo = new PandaReaderInfo();
            foreach (KeyValuePair<string, ValueItem> keyValue in rk.ValueCollection)
            {
                if (keyValue.Key.ToLower() == "font")//默认调用PPC的字体
                {
                    // The font is fetched from the device through GetPandaReaderFont, not decoded
                    // from this value's data.
                    LOGFONT logFont = GetPandaReaderFont();
                    pandaReaderInfo.Font = logFont;
                }
                if (keyValue.Key.ToLower() == "fontcolor")
                {
                    Color color = Color.FromArgb(keyValue.Value.ValueData[3], keyValue.Value.ValueData[0], keyValue.Value.ValueData[1], keyValue.Value.ValueData[2]);
                    // Registry bytes are stored R, G, B, then a fourth byte; for example {10, 20,
                    // 30, 0} gives r=10, g=20, b=30, a=0.
                    pandaReaderInfo.FontColor = new CustomColor(keyValue.Value.ValueData[3], keyValue.Value.ValueData[0], keyValue.Value.ValueData[1], keyValue.Value.ValueData[2]);
                }
                if (keyValue.Key.ToLower() == "backgroundfilename")
                {
                    // The string value is UTF-16; Trim does not remove NUL characters, so the
                    // trailing terminators are stripped separately below.
                    string localFile = Encoding.Unicode.GetString(keyValue.Value.ValueData).Trim();
                    if (!string.IsNullOrEmpty(localFile))
                    {
                        pandaReaderInfo.BackgroundFileName = localFile.Trim('\0');
                    }
                }
                if (keyValue.Key.ToLower() == "backgroundcolor")
                {
                    Color color = Color.FromArgb(keyValue.Value.ValueData[3], keyValue.Value.ValueData[0], keyValue.Value.ValueData[1], keyValue.Value.ValueData[2]);
                    pandaReaderInfo.BackgroundColor = new CustomColor(keyValue.Value.ValueData[3], keyValue.Value.ValueData[0], keyValue.Value.ValueData[1], keyValue.Value.ValueData[2]);
                }
                if (keyValue.Key.ToLower() == "linespace" && keyValue.Value.ValueData != null && keyValue.Value.ValueData.Length > 0)
                {
                    // Only the first byte is taken, so stored data {2,0,0,0} gives 2.
                    pandaReaderInfo.LineSpace = keyValue.Value.ValueData[0];
                }
                if (keyValue.Key.ToLower() == "back ground type" && keyValue.Value.ValueData != null && keyValue.Value.ValueData.Length > 0)
                {
                    pandaReaderInfo.BackgroundType = keyValue.Value.ValueData[0];
                }
            }
            // Setting Step and Total to 1 marks the single-step phase as done for the listener.
            args2.Total = 1;
            args2.Step = 1;
            if (SyncProgressEvent != null)
            {
                SyncProgressEvent(this, args2);
                Application.DoEvents();
            }
            return pandaReaderInfo;
            #endregion
        }

        /// <summary>
        /// Writes the saved settings back: the font goes to the device through a command, and the
        /// other values are queued as registry edits on a RegistryBatch.
        /// </summary>
        private void SetPandaReaderFontInfo(PandaReaderInfo pandaReaderInfo)
        {
            // Besides the check, this call sets pandaReaderUrl, which CheckPandaReaderKey needs to
            // build the default background path.
            if (!PandaReaderInstalled())
                return;
            #region 恢复熊猫看书的字体信息
            string processText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImprortPandaReaderSetting", "正在写入熊猫看书的设置信息..."));
            SyncProgressEventArgs args2 = new SyncProgressEventArgs(0, 0, processText);
            if (SyncProgressEvent != null)
            {
                SyncProgressEvent(this, args2);
                // Checked before any registry write, so an interrupt here leaves the settings
                // untouched.
                if (args2.Interrupt)
                    return;
                Application.DoEvents();
            }
            //设置背景和字体
            RegistryKey rk = new RegistryKey(Registry.LOCAL_MACHINE, @"\Software\Privizo\Panda Reader\");
            // Queues any setting that is missing from the key with a default value, and sends a
            // default font if "font" is missing.
            CheckPandaReaderKey(rk);
            RegistryBatch editRegBatch = new RegistryBatch();
            // Only values listed in rk.ValueCollection get the backed-up data; each edit reuses
            // the existing ValueItem, so its name, type and path stay the same.
            foreach (KeyValuePair<string, ValueItem> keyValue in rk.ValueCollection)
            {
                if (keyValue.Key.ToLower() == "font")//默认调用PPC的字体
                {
                    // Sends the font to the device through a command, not as a registry edit.
                    SetPandaReaderFont(pandaReaderInfo.Font);
                }
                if (keyValue.Key.ToLower() == "fontcolor")
                {
                    ValueItem vi = keyValue.Value;
                    Color color = Color.FromArgb(pandaReaderInfo.FontColor.a, pandaReaderInfo.FontColor.r, pandaReaderInfo.FontColor.g, pandaReaderInfo.FontColor.b);
                    // Reverses the read mapping: r, g, b go to bytes 0 to 2 and byte 3 is written
                    // as 0, so a backed-up alpha is not restored; r=10, g=20, b=30 becomes {10,
                    // 20, 30, 0}.
                    byte[] vd = { color.R, color.G, color.B, 0 };
                    vi.ValueData = vd;
                    editRegBatch.EditValue(vi);
                }
                if (keyValue.Key.ToLower() == "backgroundfilename")
                {
                    ValueItem vi = keyValue.Value;
                    UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                    // If the backup had no background file name this is null and an empty name is written.
                    vi.ValueData = unicodeEncoding.GetBytes(pandaReaderInfo.BackgroundFileName ?? string.Empty);
                    editRegBatch.EditValue(vi);
                }
                if (keyValue.Key.ToLower() == "backgroundcolor")
                {
                    ValueItem vi = keyValue.Value;
                    Color color = Color.FromArgb(pandaReaderInfo.BackgroundColor.a, pandaReaderInfo.BackgroundColor.r, pandaReaderInfo.BackgroundColor.g, pandaReaderInfo.BackgroundColor.b);
                    byte[] vd = { color.R, color.G, color.B, 0 };
                    vi.ValueData = vd;
                    editRegBatch.EditValue(vi);
                }
                if (keyValue.Key.ToLower() == "linespace")
                {
                    ValueItem vi = keyValue.Value;
                    // BitConverter writes the int in the machine's byte order, four bytes; on
                    // little-endian hardware 2 becomes {2, 0, 0, 0}, the layout the export read
                    // from byte 0.
                    vi.ValueData = BitConverter.GetBytes(pandaReaderInfo.LineSpace);
                    editRegBatch.EditValue(vi);
                }
                if (keyValue.Key.ToLower() == "back ground type")
                {
                    ValueItem vi = keyValue.Value;
                    vi.ValueData = BitConverter.GetBytes(pandaReaderInfo.BackgroundType);
                    editRegBatch.EditValue(vi);
                }
            }
            args2.Total = 1;
            args2.Step = 1;
            if (SyncProgressEvent != null)
            {
                SyncProgressEvent(this, args2);
                Application.DoEvents();
            }
            #endregion
        }

        /// <summary>
        /// Makes sure the device Book folder exists, counts its files for the progress total, then
        /// mirrors the tree into the local Books folder.
        /// </summary>
        private void ExportBookAndMagazine()
        {
            //下载书籍和杂志       
            if (!DirectoryDevice.Exists(deviecFolder.Book))
            {
                DirectoryDevice.Create(deviecFolder.Book);
            }
            #region 取得手机Book目录下的文件和文件夹的数量
            // The total skips RssNews folders, the same folders DownLoadBooks skips, so Step can
            // reach Total.
            int totalFileCount = GetPhoneFolderTotalFileCount(deviecFolder.Book);
            #endregion            
            string processText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportBookAndMagazine", "正在读取电子书和杂志...( {0}/{1} )"), 0, totalFileCount);
            SyncProgressEventArgs args = new SyncProgressEventArgs(0, totalFileCount, processText);
            DownLoadBooks(deviecFolder.Book, tmpFolder,args);
        }

        /// <summary>
        /// Uploads the local Books tree into the device Book folder and reports totals through
        /// info.
        /// </summary>
        private void ImprotBookAndMagazine(ref string info)
        {
            int total = 0;
            int success = 0;
            if (!DirectoryDevice.Exists(deviecFolder.Book))
            {
                DirectoryDevice.Create(deviecFolder.Book);
            }
            #region 取得本地Book目录下的文件数量
            string processText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportBookAndMagazine", "正在写入电子书和杂志...( {0}/{1} )"), 0, 0);
            SyncProgressEventArgs args = new SyncProgressEventArgs(0, 0, processText);
            int count = 0;
            // Counts every file under the staging folder recursively; this count becomes the
            // progress total and the "total" in the summary.
            GetPcFolderTotalFileCount(tmpFolder, ref count);
            args.Total = count;
            #endregion

            UpLoadBooks(deviecFolder.Book, tmpFolder, args);

            if (!args.Cancel)
            {
                total = args.Total;
                // For example Total 10 with failNum 2 gives success 8.
                success = total - failNum;

                string tableName = string.Format(LanguageManager.GetInstance().GetString("Backup.Book", "电子书") + "-{0}-{1}-", total, success);
                string failedFiles = string.Empty;
                failedFiles = string.Format("{0}|", failNum);
                // With those numbers info gains "<Backup.Book text>-10-8-2|", so callers can add
                // several entries to one string.
                info += tableName + failedFiles;
            }
        }

        /// <summary>
        /// Reads reading history and bookmarks from the device and saves them as a two-table
        /// DataSet; book paths are stored relative to the device Book folder so the import can
        /// rebase them.
        /// </summary>
        private void ExportReadHistoryAndBookMark()
        {
            #region 导出电子书阅读记录和书签
            List<ReaderHistoryItem> readerHistoryItemList = PandaReader.GetHistory();
            if (!DirectoryDevice.Exists(deviecFolder.Book))
            {
                DirectoryDevice.Create(deviecFolder.Book);
            }
            DataSet dataSet = new DataSet();
            // Table and column names must match what ImportReadHistoryAndBookMark reads back.
            DataTable dataTableHistory = dataSet.Tables.Add("history");
            DataTable dataTableBookmark = dataSet.Tables.Add("bookmark");
            // The rowid and times columns are never filled here and stay DBNull.
            dataTableHistory.Columns.Add("rowid", Type.GetType("System.Int32"));
            dataTableHistory.Columns.Add("path", Type.GetType("System.String"));
            dataTableHistory.Columns.Add("bookname", Type.GetType("System.String"));
            dataTableHistory.Columns.Add("contentsnap", Type.GetType("System.String"));
            dataTableHistory.Columns.Add("pos", Type.GetType("System.Int32"));
            dataTableHistory.Columns.Add("lastreadtimer", Type.GetType("System.DateTime"));
            dataTableHistory.Columns.Add("times", Type.GetType("System.String"));
            dataTableHistory.Columns.Add("bookfolder", Type.GetType("System.String"));

            dataTableBookmark.Columns.Add("bookname", Type.GetType("System.String"));
            dataTableBookmark.Columns.Add("chapter", Type.GetType("System.Int32"));
            dataTableBookmark.Columns.Add("offset", Type.GetType("System.Int32"));
            dataTableBookmark.Columns.Add("markname", Type.GetType("System.String"));
            string processText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportBookHistoryAndBookMark", "正在读取电子书的阅读记录和书签...( {0}/{1} )"), 0, readerHistoryItemList.Count);
            SyncProgressEventArgs args = new SyncProgressEventArgs(0, readerHistoryItemList.Count, processText);
            foreach (ReaderHistoryItem readerHistoryItem in readerHistoryItemList)
            {
                DataRow dr = dataTableHistory.NewRow();
                // Removes the lowercased Book folder from the full path; Replace is
                // case-sensitive, so the prefix is removed only when it appears in lowercase. For
                // example, if Book were "\book", "\book\a\x.txt" becomes "\a\x.txt". Paths without
                // a leading backslash are matched against the folder with its backslash trimmed.
                dr["path"] = readerHistoryItem.FileFullPath.StartsWith("\\") ? readerHistoryItem.FileFullPath.Replace(deviecFolder.Book.ToLower(), "") : readerHistoryItem.FileFullPath.Replace(deviecFolder.Book.ToLower().TrimStart('\\'), "");
                dr["bookname"] = Path.GetFileName(readerHistoryItem.FileFullPath);
                dr["contentsnap"] = readerHistoryItem.Comment;
                dr["pos"] = readerHistoryItem.Offset;
                dr["lastreadtimer"] = readerHistoryItem.DateTime;
                // The device folder is recorded, but the import rebases paths on the current Book
                // folder instead of reading this column.
                dr["bookfolder"] = deviecFolder.Book;
                dataTableHistory.Rows.Add(dr);

                int i, j;
                for (i = readerHistoryItem.bookMarkList.Count, j = 0; j < i; j++)
                {
                    BookMark bookMark = readerHistoryItem.bookMarkList[j];
                    DataRow dr1 = dataTableBookmark.NewRow();
                    // The bookmark's bookname is the relative path of its book, not the file name,
                    // so the import can join it with the Book folder.
                    dr1["bookname"] = Common.GetValue<string>(dr["path"],"");
                    dr1["chapter"] = bookMark.Chapter;
                    dr1["offset"] = bookMark.Offset;
                    dr1["markname"] = bookMark.MarkName;
                    dataTableBookmark.Rows.Add(dr1);
                }

                // Progress advances once per history item, however many bookmarks that item has.
                args.Step++;
                args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportBookHistoryAndBookMark", "正在读取电子书的阅读记录和书签...( {0}/{1} )"), args.Step, args.Total);
                if (this.SyncProgressEvent != null)
                {
                    SyncProgressEvent(this, args);
                }
                // An interrupt returns before history.dat is written, so an earlier history.dat is
                // left as it was.
                if (args.Interrupt)
                    return;
                Application.DoEvents();
            }
            if (!args.Cancel)
            {
                // Saved next to pandareaderinfo.dat, outside the Books tree that UpLoadBooks
                // copies.
                Common.Serialize(tmpFolder.Replace("\\Books", "") + "\\history.dat", dataSet);
            }
            #endregion
        }

        /// <summary>
        /// Rebuilds history items and bookmarks from history.dat, placing every relative path under
        /// the device Book folder, then hands each list to PandaReader in one call; does nothing if
        /// the file is missing.
        /// </summary>
        private void ImportReadHistoryAndBookMark()
        {
            #region 导入电子书阅读记录和书签
            string fileName = Path.Combine(tmpFolder.Replace("\\Books", ""), "history.dat");
            if (!File.Exists(fileName))
            {
                return;
            }
            DataSet dataSet = Common.Deserialize<DataSet>(fileName);
            DataTable dataTable = dataSet.Tables["history"];
            //判断是否存在book目录，不存在时创建目录
            if (!DirectoryDevice.Exists(deviecFolder.Book))
            {
                DirectoryDevice.Create(deviecFolder.Book);
            }
            // The using disposes the history table when the block ends; dataSet is still used
            // afterwards to reach the bookmark table.
            using (DataTable dtHistory = dataTable)
            {
                List<ReaderHistoryItem> mobileReaderHis = new List<ReaderHistoryItem>();
                string processText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportBookHistory", "正在写入电子书阅读记录...( {0}/{1} )"), 0, dataTable.Rows.Count);
                SyncProgressEventArgs args = new SyncProgressEventArgs(0, dataTable.Rows.Count, processText);
                string folder = deviecFolder.Book;
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow dataRow = dataTable.Rows[i];
                    ReaderHistoryItem readerHistory = new ReaderHistoryItem();
                    string path = Common.GetValue<string>(dataRow["path"], string.Empty);
                    // The leading backslash is trimmed because Path.Combine returns the second
                    // path on its own when that path is rooted.
                    string file = Path.Combine(folder, path.TrimStart('\\'));
                    readerHistory.FileFullPath = file;
                    readerHistory.Comment = Common.GetValue<string>(dataRow["contentsnap"], string.Empty);
                    // Rows with no timestamp get the import time; the saved pos column is not
                    // copied into the item.
                    readerHistory.DateTime = Common.GetValue<DateTime>(dataRow["lastreadtimer"], DateTime.Now);
                    mobileReaderHis.Add(readerHistory);
                    args.Step++;
                    args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportBookHistory", "正在写入电子书阅读记录...( {0}/{1} )"), args.Step, args.Total);
                    if (this.SyncProgressEvent != null)
                    {
                        SyncProgressEvent(this, args);
                    }
                    // Interrupting here returns from the whole method, so neither the history nor
                    // any bookmarks are added.
                    if (args.Interrupt)
                        return;
                    Application.DoEvents();
                }
                if (!args.Cancel)
                {
                    // History is added only after every row is built, in one call.
                    PandaReader.AddHistory(mobileReaderHis);
                }
            }
            #endregion

            // Bookmarks get their own progress phase with a new args object whose count starts at
            // zero.
            DataTable dataTableBookMark = dataSet.Tables["bookmark"];
            using (DataTable dtBookMark = dataTableBookMark)
            {
                List<BookMark> bookMarkList = new List<BookMark>();
                string processText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportBookMark", "正在写入电子书书签...( {0}/{1} )"), 0, dataTableBookMark.Rows.Count);
                SyncProgressEventArgs args = new SyncProgressEventArgs(0, dataTableBookMark.Rows.Count, processText);
                string folder = deviecFolder.Book;
                for (int i = 0; i < dataTableBookMark.Rows.Count; i++)
                {
                    DataRow dataRow = dataTableBookMark.Rows[i];
                    BookMark bookMark = new BookMark();
                    // "bookname" holds the relative path written on export; the leading backslash
                    // is trimmed so Path.Combine keeps the folder.
                    bookMark.BookName = Path.Combine(folder, Common.GetValue<string>(dataRow["bookname"], string.Empty).TrimStart('\\'));
                    bookMark.Chapter = Common.GetValue<int>(dataRow["chapter"], 0);
                    bookMark.Offset = Common.GetValue<int>(dataRow["offset"], 0);
                    bookMark.MarkName = Common.GetValue<string>(dataRow["markname"], string.Empty);
                    bookMarkList.Add(bookMark);
                    args.Step++;
                    args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportBookMark", "正在写入电子书书签...( {0}/{1} )"), args.Step, args.Total);
                    if (this.SyncProgressEvent != null)
                    {
                        SyncProgressEvent(this, args);
                    }
                    if (args.Interrupt)
                        return;
                    Application.DoEvents();
                }
                // As with history, a cancel skips the single AddBookMark call and nothing is
                // written.
                if (!args.Cancel)
                {
                    PandaReader.AddBookMark(bookMarkList);
                }
            }
        }

        /// <summary>
        /// Depth-first copy from device to PC. At each level it first recreates and recurses into
        /// subfolders other than RssNews, then copies the files of the current folder. All levels
        /// share one args, so Step keeps counting across the whole tree.
        /// </summary>
        private void DownLoadBooks(string remote, string local, SyncProgressEventArgs args)
        {
            #region  取得目录
            List<FileItem> folders = DirectoryDevice.GetDirectorys(remote);
            if (folders != null && folders.Count > 0)
            {
                foreach (FileItem dir in folders)
                {
                    // RssNews folders are skipped at every depth, matching
                    // GetPhoneFolderTotalFileCount.
                    if (dir.FileName == "RssNews")
                        continue;
                    if (!Directory.Exists(local + "\\" + dir.FileName))
                    {
                        Directory.CreateDirectory(local + "\\" + dir.FileName);
                    }
                    // Local paths are built with "\\" so the local tree matches the device folder
                    // names one for one.
                    DownLoadBooks(dir.FileFullPath, local + "\\" + dir.FileName, args);
                }
            }
            #endregion

            #region 下载文件
            {
                List<FileItem> files = DirectoryDevice.GetFiles(remote);
                if (files != null && files.Count > 0)
                {
                    foreach (FileItem file in files)
                    {
                        // Step is advanced after each copy whatever the copy result, because
                        // failures are not counted on export.
                        fileHelper.CopyFromDevice(file.FileFullPath, local + "\\" + file.FileName);
                        args.Step++;
                        args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.DownloadFile", "正在下载文件 {0} ...( {1}/{2} )"), file.FileName, args.Step, args.Total);
                        if (this.SyncProgressEvent != null)
                        {
                            SyncProgressEvent(this, args);
                            // Interrupt is checked only when a handler is attached, since only a
                            // handler receives the args.
                            if (args.Interrupt)
                                return;
                            Application.DoEvents();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Copies the local tree to the device: files of the current folder first, then each
        /// subfolder other than RssNews, creating device folders as needed. Each failed copy adds
        /// one to failNum.
        /// </summary>
        private void UpLoadBooks(string remote, string local, SyncProgressEventArgs args)
        {
            #region 上传文件
            string[] files = Directory.GetFiles(local);
            if (files != null && files.Length > 0)
            {
                foreach (string file in files)
                {
                    // Skips a history.dat found in the tree so it is not sent to the device as a
                    // book.
                    if (Path.GetFileName(file) == "history.dat")
                        continue;
                    // A false result from CopyToDevice counts as a failure but does not stop the
                    // loop.
                    if (!fileHelper.CopyToDevice(file, remote + "\\" + Path.GetFileName(file)))
                    {
                        failNum++;
                    }
                    args.Step++;
                    args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.UploadFile", "正在上传文件 {0} ...( {1}/{2} )"), Path.GetFileName(file), args.Step, args.Total);
                    if (this.SyncProgressEvent != null)
                    {
                        SyncProgressEvent(this, args);
                        if (args.Interrupt)
                            return;
                        Application.DoEvents();
                    }
                }
            }
            #endregion

            #region 文件夹上传
            {
                string[] folders = Directory.GetDirectories(local);
                string folder;
                if (folders != null && folders.Length > 0)
                {
                    foreach (string dir in folders)
                    {
                        if (Path.GetFileName(dir) == "RssNews")
                            continue;
                        // TrimEnd stops a device path ending in a backslash from gaining a doubled
                        // separator.
                        folder = remote.TrimEnd('\\') + "\\" + Path.GetFileName(dir);
                        if (!DirectoryDevice.Exists(folder))
                        {
                            DirectoryDevice.Create(folder);
                        }
                        UpLoadBooks(folder, dir, args);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Counts files directly in the folder, then adds the FilesCount that
        /// FileHelper.GetPathInfo reports for each subfolder except RssNews. For example 3
        /// top-level files plus folders reporting 4 and 5 gives 12.
        /// </summary>
        private int GetPhoneFolderTotalFileCount(string folder)
        {
            int total = 0;
            List<FileItem> folders = DirectoryDevice.GetDirectorysAndFiles(folder);
            StringCollection pathList = new StringCollection();
            foreach (FileItem item in folders)
            {
                if (item.IsFolder)
                {
                    if (item.FileName == "RssNews")
                        continue;
                    pathList.Add(item.FileFullPath);
                }
                else
                {
                    total++;
                }
            }
            // The subfolder counts are requested in one call for all collected paths, not one call
            // per folder.
            List<FileStructItem> pathInfo = FileHelper.GetPathInfo(pathList);
            foreach (FileStructItem item in pathInfo)
            {
                total += item.FilesCount;
            }
            return total;
        }

        /// <summary>
        /// Adds the files of this folder and every subfolder to count by recursion; unlike the
        /// device count, RssNews is not skipped.
        /// </summary>
        private void GetPcFolderTotalFileCount(string folder, ref int count)
        {
            count += Directory.GetFiles(folder).Length;
            string[] names = Directory.GetDirectories(folder);
            foreach (string name in names)
            {
                GetPcFolderTotalFileCount(name, ref count);
            }
        }

        /// <summary>
        /// Asks the device for the reader's font and unpacks the reply into a LOGFONT; with no
        /// reply it returns a LOGFONT with every field at its default.
        /// </summary>
        private LOGFONT GetPandaReaderFont()
        {
            LOGFONT logFont = new LOGFONT();
            // The third argument asks for a reply; its bytes must follow the field order read
            // below, which is the same order SetPandaReaderFont writes.
            byte[] recv = WindowsMobile.Device.Instance.Command.Invoke(WindowsMobile.Function.GetPandaReaderFont, null, true);
            if (recv != null && recv.Length > 0)
            {
                ByteReader br = new ByteReader(ref recv);
                // Reads records until the buffer ends; if the reply held more than one record, the
                // last one wins.
                while (!br.IsEnd)
                {
                    logFont.lfHeight = br.ReadInt32();
                    logFont.lfWidth = br.ReadInt32();
                    logFont.lfEscapement = br.ReadInt32();
                    logFont.lfOrientation = br.ReadInt32();
                    logFont.lfWeight = br.ReadInt32();
                    // The byte fields arrive as 32-bit ints and are cast down, matching the int
                    // writes in SetPandaReaderFont.
                    logFont.lfItalic = (byte)br.ReadInt32();
                    logFont.lfUnderline = (byte)br.ReadInt32();
                    logFont.lfStrikeOut = (byte)br.ReadInt32();
                    logFont.lfCharSet = (byte)br.ReadInt32();
                    logFont.lfOutPrecision = (byte)br.ReadInt32();
                    logFont.lfClipPrecision = (byte)br.ReadInt32();
                    logFont.lfQuality = (byte)br.ReadInt32();
                    logFont.lfPitchAndFamily = (byte)br.ReadInt32();
                    // The face name is the last field, read after the thirteen integers.
                    logFont.lfFaceName = br.ReadString();
                }

            }
            return logFont;
        }

        /// <summary>
        /// Packs a LOGFONT in the order GetPandaReaderFont reads (five ints, eight byte fields
        /// widened to int, then the face name) and sends it to the device; any change here must be
        /// made in both methods.
        /// </summary>
        private void SetPandaReaderFont(LOGFONT logFont)
        {
            ByteWriter bw = new ByteWriter();
            bw.Write(logFont.lfHeight);
            bw.Write(logFont.lfWidth);
            bw.Write(logFont.lfEscapement);
            bw.Write(logFont.lfOrientation);
            bw.Write(logFont.lfWeight);
            bw.Write((int)logFont.lfItalic);
            bw.Write((int)logFont.lfUnderline);
            bw.Write((int)logFont.lfStrikeOut);
            bw.Write((int)logFont.lfCharSet);
            bw.Write((int)logFont.lfOutPrecision);
            bw.Write((int)logFont.lfClipPrecision);
            bw.Write((int)logFont.lfQuality);
            bw.Write((int)logFont.lfPitchAndFamily);
            bw.Write(logFont.lfFaceName);
            byte[] data = bw.Buffer;
            // No reply is requested here, unlike the read call.
            WindowsMobile.Device.Instance.Command.Invoke(WindowsMobile.Function.SetPandaReaderFont, data);
        }

        /// <summary>
        /// Queues a default registry value for each Panda Reader setting that is missing, and sends
        /// a default font straight to the device; names are checked in lowercase, matching the
        /// comparisons in the read and write loops.
        /// </summary>
        private void CheckPandaReaderKey(RegistryKey rk)
        {
            RegistryBatch editRegBatch = new RegistryBatch();
            // Missing type values are created as a DWORD of four zero bytes, that is 0.
            if (!rk.ValueCollection.ContainsKey("back ground type"))
            {
                ValueItem vi = new ValueItem();
                vi.Key = Registry.LOCAL_MACHINE;
                vi.ValueName = "Back Ground Type";
                vi.ValueType = RegistryValueType.REG_DWORD;
                vi.FullPath = @"\Software\PriviZo\Panda Reader\";
                vi.ValueData = new byte[4];
                editRegBatch.EditValue(vi);
            }
            if (!rk.ValueCollection.ContainsKey("fontcolor"))
            {
                ValueItem vi = new ValueItem();
                vi.Key = Registry.LOCAL_MACHINE;
                vi.ValueName = "FontColor";
                vi.ValueType = RegistryValueType.REG_DWORD;
                vi.FullPath = @"\Software\PriviZo\Panda Reader\";
                // Colour bytes follow the R, G, B, 0 layout, so this reads back as r=255, g=255,
                // b=255, a=0.
                vi.ValueData = new byte[] { 255, 255, 255, 0 };
                editRegBatch.EditValue(vi);
            }
            if (!rk.ValueCollection.ContainsKey("backgroundfilename"))
            {
                ValueItem vi = new ValueItem();
                vi.Key = Registry.LOCAL_MACHINE;
                vi.ValueName = "BackGroundFileName";
                vi.ValueType = RegistryValueType.REG_SZ;
                vi.FullPath = @"\Software\PriviZo\Panda Reader\";
                // Takes everything before the exe name from pandaReaderUrl, so it relies on
                // PandaReaderInstalled having set it; for example "\Program Files\Panda
                // Reader\Panda Reader.exe" gives "\Program Files\Panda Reader\background\01.jpg".
                string path = pandaReaderUrl.Substring(0, pandaReaderUrl.IndexOf("Panda Reader.exe"));
                string backgroundFile = path + @"background\01.jpg";
                vi.ValueData = new UnicodeEncoding().GetBytes(backgroundFile);
                editRegBatch.EditValue(vi);
            }
            if (!rk.ValueCollection.ContainsKey("backgroundcolor"))
            {
                ValueItem vi = new ValueItem();
                vi.Key = Registry.LOCAL_MACHINE;
                vi.ValueName = "BackGroundColor";
                vi.ValueType = RegistryValueType.REG_DWORD;
                vi.FullPath = @"\Software\PriviZo\Panda Reader\";
                vi.ValueData = new byte[] { 0, 130, 132, 0 };
                editRegBatch.EditValue(vi);
            }
            if (!rk.ValueCollection.ContainsKey("linespace"))
            {
                ValueItem vi = new ValueItem();
                vi.Key = Registry.LOCAL_MACHINE;
                vi.ValueName = "LineSpace";
                vi.ValueType = RegistryValueType.REG_DWORD;
                vi.FullPath = @"\Software\PriviZo\Panda Reader\";
                vi.ValueData = new byte[] { 2, 0, 0, 0 };
                editRegBatch.EditValue(vi);
            }
            // The default font is sent to the device at once through SetPandaReaderFont instead of
            // being queued on the batch.
            if (!rk.ValueCollection.ContainsKey("font"))
            {
                LOGFONT logFont = new LOGFONT();
                logFont.lfCharSet = 0;
                logFont.lfClipPrecision = 0;
                logFont.lfEscapement = 0;
                logFont.lfFaceName = "System";
                logFont.lfHeight = 12;
                logFont.lfItalic = 0;
                logFont.lfOrientation = 0;
                logFont.lfOutPrecision = 0;
                logFont.lfPitchAndFamily = 0;
                logFont.lfQuality = 5;
                logFont.lfStrikeOut = 0;
                logFont.lfUnderline = 0;
                logFont.lfWeight = 0;
                logFont.lfWidth = 0;
                SetPandaReaderFont(logFont);
            }
        }

        /// <summary>
        /// Returns true only if the key's "default" value names a Panda Reader.exe that exists on
        /// the device, and in that case stores that path in pandaReaderUrl.
        /// </summary>
        private bool PandaReaderInstalled()
        {
            bool installed = false;
            // Keys are case-insensitive, so this finds the same key as "Privizo";
            // RegistryType.String makes the value data be read as a string.
            RegistryKey rkApp = new RegistryKey(Registry.LOCAL_MACHINE, @"\Software\PriviZo\Panda Reader\", RegistryType.String);
            foreach (KeyValuePair<string, ValueItem> keyValue in rkApp.ValueCollection)
            {
                if (keyValue.Key.ToLower() == "default")
                {
                    // The value is UTF-16; trailing NUL terminators are removed so the path can be
                    // searched and checked.
                    string url = Encoding.Unicode.GetString(keyValue.Value.ValueData).Trim().TrimEnd('\0');
                    // Anything after the exe name is cut off, so "\X\Panda Reader.exe /a" becomes
                    // "\X\Panda Reader.exe"; a value without the name is checked as it is.
                    int index = url.IndexOf("Panda Reader.exe");
                    if (index >= 0)
                    {
                        url = url.Substring(0, index);
                        url += "Panda Reader.exe";
                    }
                    // The first existing match ends the loop; a missing file leaves installed
                    // false and pandaReaderUrl unchanged.
                    if (FileDevice.Exists(url))
                    {
                        pandaReaderUrl = url;
                        installed = true;
                        break;
                    }
                }
            }
            return installed;
        }
    }

}
