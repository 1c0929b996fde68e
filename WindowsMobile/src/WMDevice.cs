/*
 * Wraps a handheld reader device's commands for reading history, bookmarks and chapter positions,
 * themes and the backlight, and defines plain carrier types for file-copy progress, finish and
 * conflict events. Each command method builds a request with ByteWriter and sends it through
 * Device.Instance.Command.Invoke under a Function code. Where a reply is read, it is parsed with
 * ByteReader. The classes keep no state of their own between calls; the only thing they share is
 * the Device.Instance singleton. The event-argument classes only hold values that other code fills
 * in and reads.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using WindowsCE.CommandHelper;

namespace WindowsMobile
{
    /// <summary>
    /// All members are static and stateless, so calls can be made in any order; each one is a
    /// single request to the device.
    /// </summary>
    public class PandaReader
    {
        /// <summary>
        /// 读取最近读过的图书记录
        ///文件完整路径-章-Offset-时间
        /// </summary>
        /// <returns></returns>
        public static List<ReaderHistoryItem> GetHistory()
        {
            List<ReaderHistoryItem> list = new List<ReaderHistoryItem>();

            // The history request carries no payload; a null or empty reply gives back the empty
            // list, never null.
            byte[] data = Device.Instance.Command.Invoke(Function.FindReaderHistory, null);
            if (data != null && data.Length > 0)
            {
                ByteReader reader = new ByteReader(ref data);
                // Records sit back to back in the reply, and the loop reads until the reader is
                // exhausted: path, offset, chapter, time string, comment, bookmark count, then
                // that many chapter/offset/name triples.
                while(!reader.IsEnd)
                {
                    ReaderHistoryItem item = new ReaderHistoryItem();
                    item.FileFullPath = reader.ReadString();
                    item.Offset = reader.ReadInt32();
                    item.Chapter = reader.ReadInt32();
                    // Convert.ToDateTime parses with the current culture, and a string it cannot
                    // parse throws FormatException, which nothing here catches.
                    item.DateTime = Convert.ToDateTime(reader.ReadString());
                    item.Comment = reader.ReadString();
                    // A count of zero simply skips the inner loop, so the item keeps whatever
                    // bookmark list it was constructed with.
                    int bookMarkcount = reader.ReadInt32();
                    for (int j = 0; j < bookMarkcount; j++)                    
                    {
                        BookMark mark = new BookMark();
                        mark.Chapter = reader.ReadInt32();
                        mark.Offset = reader.ReadInt32();
                        mark.MarkName = reader.ReadString();
                        item.bookMarkList.Add(mark);
                    }

                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Wraps the single item in a list and reports success only when the reply yielded exactly
        /// one string; zero strings or several give false.
        /// </summary>
        public static bool AddHistory(ReaderHistoryItem add)
        {
            List<ReaderHistoryItem> list = new List<ReaderHistoryItem>();
            list.Add(add);
            StringCollection Result = AddHistory(list);
            if (Result.Count == 1)
                return true;
            else
                return false;
        }

        public static StringCollection AddHistory(List<ReaderHistoryItem> addList)
        {
            StringCollection Result = new StringCollection();
            ByteWriter writer = new ByteWriter();

            // The leading Int32 1 sets this request apart from AddBookMark's request, which sends
            // 2 to the same ReaderWork function; no record count follows it here.
            writer.Write(1);
            foreach (ReaderHistoryItem item in addList)
            {
                writer.Write(item.FileFullPath);
                writer.Write(item.Offset);
                writer.Write(item.Chapter);
                writer.Write(item.Comment);
                // Fields go out as path, offset, chapter, comment, time, the position in the
                // order GetHistory reads it.
                writer.Write(item.DateTime);
            }

            // The reply is read as a run of strings until the end, each added to the result; a
            // null or empty reply leaves the collection empty.
            byte[] data = Device.Instance.Command.Invoke(Function.ReaderWork, writer.Buffer);
            if (data != null && data.Length > 0)
            {
                ByteReader reader = new ByteReader(ref data);               
                while (!reader.IsEnd)
                {
                    Result.Add(reader.ReadString());
                }
            }

            return Result;
        }

        /// <summary>
        /// Convenience overload that sends one bookmark through the list version below; it returns
        /// nothing because the list version discards the reply.
        /// </summary>
        public static void AddBookMark(BookMark bookMark)
        {
            List<BookMark> list = new List<BookMark>();
            list.Add(bookMark);
            AddBookMark(list);
        }      

        public static void AddBookMark(List<BookMark> addList)
        {
            ByteWriter writer = new ByteWriter();

            // Tag 2 followed by the record count, so two bookmarks produce 2, 2, then name,
            // chapter, offset, mark name for each.
            writer.Write(2);
            writer.Write(addList.Count);
            for (int i = 0; i < addList.Count; i++)                
            {
                BookMark item = addList[i];
                writer.Write(item.BookName);
                writer.Write(item.Chapter);
                writer.Write(item.Offset);
                writer.Write(item.MarkName);
            }

            // The device's reply is ignored, so a caller gets no signal of success or failure.
            Device.Instance.Command.Invoke(Function.ReaderWork, writer.Buffer);
        }

        /// <summary>
        /// The payload is the book path, the entry count, then a chapter/offset pair per entry; for
        /// example, two entries send file, 2, c1, o1, c2, o2. There is no leading tag and the reply
        /// is dropped.
        /// </summary>
        public static void AddChapInfo(string file,List<ChapInfo> addList)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(file);
            writer.Write(addList.Count);
            for (int i = 0; i < addList.Count; i++)
            {
                ChapInfo info = addList[i];
                writer.Write(info.Chapter);
                writer.Write(info.offset);
            }

            Device.Instance.Command.Invoke(Function.AddAutomateBooKMark, writer.Buffer);
        }
    }
    /// <summary>
    /// 主题设置
    /// </summary>
    public class Theme
    {
        /// <summary>
        /// 取得主题列表
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllTheme()
        {
            // This empty array is what a caller gets on every failure path: no reply, a zero
            // status, or any exception, which the empty catch swallows.
            string[] ThemeList=new string[0];
            try
            {
                byte[] data2 = new byte[0];
                byte[] data = Device.Instance.Command.Invoke(
                    WindowsCE.CommandHelper.Function.GetAllTheme, data2, true);

                if (data != null && data.Length > 0)
                {
                    WindowsCE.CommandHelper.ByteReader reader = new WindowsCE.CommandHelper.ByteReader(
                        ref data);
                    // The first Int32 of the reply is a status; zero means no list follows.
                    bool Result = reader.ReadInt32() == 0 ? false : true;
                    if (Result)
                    {
                        StringBuilder sb = new StringBuilder();
                        while (!reader.IsEnd)
                        {
                            // Each name is joined with a '|' and split afterwards. For example,
                            // "Blue" and "Dark" give "Blue|Dark|", which splits into two entries,
                            // with RemoveEmptyEntries dropping the trailing empty piece and any
                            // empty names. A name containing '|' comes out as several entries.
                            sb.Append(reader.ReadString()+"|");
                        }
                        if (sb.Length > 0)
                        {
                            ThemeList = sb.ToString().Split(new char[] { '|' },
                                 StringSplitOptions.RemoveEmptyEntries);
                        }
                    }
                }
            }
            catch {
            }
            return ThemeList;
        }
        /// <summary>
        /// 取得当前主题
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentTheme()
        { 
            // Returns the theme name only when the status Int32 is nonzero; a zero status, no
            // reply or an exception all give string.Empty, so callers cannot tell these cases
            // apart.
            try
            {
                byte[] data2 = new byte[0];
                byte[] data = Device.Instance.Command.Invoke(
                    WindowsCE.CommandHelper.Function.GetCurrentTheme, data2);

                if (data != null && data.Length > 0)
                {
                    WindowsCE.CommandHelper.ByteReader reader = new WindowsCE.CommandHelper.ByteReader(
                        ref data);
                    bool Result = reader.ReadInt32() == 0 ? false : true;
                    if (Result)
                    {
                        return reader.ReadString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            catch {
            }
            return string.Empty;
        }

        public static bool SetTheme(string LocalFileName, string RemoteFileName)
        {
            // The theme is applied only after the local file exists and FileHelper.CopyToDevice
            // reports true; otherwise false is returned and no SetTheme command is sent.
            if (File.Exists(LocalFileName) == true)
            {
                FileHelper fh = new FileHelper();
                if (fh.CopyToDevice(LocalFileName, RemoteFileName) == true)
                {
                    return SetTheme(RemoteFileName);
                }
            }
            return false;


        }

        public static bool SetTheme(string RemoteFileName)
        {
            try
            {
                // Sends the device-side path of an already copied theme file; the reply's first
                // Int32 is read as the success flag.
                WindowsCE.CommandHelper.ByteWriter writer = new WindowsCE.CommandHelper.ByteWriter();
                writer.Write(RemoteFileName);
                byte[] data = Device.Instance.Command.Invoke(
                    WindowsCE.CommandHelper.Function.SetTheme, writer.Buffer);

                if (data != null && data.Length > 0)
                {
                    WindowsCE.CommandHelper.ByteReader reader = new WindowsCE.CommandHelper.ByteReader(
                        ref data);
                    bool Result = reader.ReadInt32() == 0 ? false : true;
                    return Result;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are written to the console and end as a false result, not rethrown.
                System.Console.WriteLine(ex.ToString());
            }
            return false;

        }
    }
    public class BackLight
    {
        /// <summary>
        /// The numbers are the raw Int32 values exchanged with the device in both directions, so
        /// they must not be renumbered.
        /// </summary>
        public enum VIDEO_POWER_STATE
        {        
            VideoPowerOn = 1,     // 背光开
            VideoPowerStandBy = 2,
            VideoPowerSuspend = 3,    // 设备挂起
            VideoPowerOff = 4,    // 背光关

            /// <summary>
            /// Never sent by the device in the shown code; GetBackLightState returns it when no
            /// reply data arrives.
            /// </summary>
            UnKnown = -1
        }

        public static VIDEO_POWER_STATE GetBackLightState()
        {
            byte[] data = Device.Instance.Command.Invoke(WindowsCE.CommandHelper.Function.GetBacklightState, null);
            if (data != null && data.Length > 0)
            {
                WindowsCE.CommandHelper.ByteReader reader = new WindowsCE.CommandHelper.ByteReader(ref data);
                // The cast does not validate, so a reply of 7 yields a VIDEO_POWER_STATE with no
                // named member, not UnKnown.
                VIDEO_POWER_STATE Result = (VIDEO_POWER_STATE )reader.ReadInt32();
                return Result;
            }
            return  VIDEO_POWER_STATE.UnKnown;
        }
        public static bool SetBackLightState(VIDEO_POWER_STATE state)
        {
            WindowsCE.CommandHelper.ByteWriter writer = new WindowsCE.CommandHelper.ByteWriter();
            writer.Write((int)state);
            byte[] data = Device.Instance.Command.Invoke(WindowsCE.CommandHelper.Function.SetBacklightState, writer.Buffer);
            if (data != null && data.Length > 0)
            {
                WindowsCE.CommandHelper.ByteReader reader = new WindowsCE.CommandHelper.ByteReader(ref data);             
                // A nonzero status Int32 from the device means the state was set.
                return reader.ReadInt32() != 0;
            }
            return false;
        }
    }
    /// <summary>
    /// Mutable holder for copy progress: overall file and byte counts, the current file's names and
    /// sizes, timing and direction. Whoever raises the event updates it.
    /// </summary>
    public class CopyEventArgs
    {

        public CopyEventArgs()
        {
            // Both clocks are stamped at construction, so creating the object marks the start of
            // the copy unless the setters overwrite the values later.
            this.BeginTime = DateTime.Now;
            this.BeginTickCount = Environment.TickCount;
        }

        #region 数据成员
        /// <summary>
        /// 文件个数
        /// </summary>
        private int count;
        /// <summary>
        /// 已拷贝文件个数
        /// </summary>
        private int index;
        /// <summary>
        /// 拷贝字节总数
        /// </summary>
        private long totalsize;
        /// <summary>
        /// 已拷贝字节数
        /// </summary>
        private long usesize;
        /// <summary>
        /// 源文件名
        /// </summary>
        private string copySourceFileName = String.Empty;
        /// <summary>
        /// 目的文件名
        /// </summary>
        private string copyDestFileName = String.Empty;
        /// <summary>
        /// 拷贝单个文件文件大小
        /// </summary>
        private long copyFileTotalSize;
        /// <summary>
        /// 已拷贝单个文件字节大小
        /// </summary>
        private long copyFileUseSize;
        /// <summary>
        /// 开始拷贝时刻
        /// </summary>
        private DateTime beginTime = DateTime.MinValue;
        /// <summary>
        /// Milliseconds from Environment.TickCount at construction; NowTickCount minus this value
        /// is the elapsed time. For example, 15000 - 12000 gives 3000 ms.
        /// </summary>
        private int beginTickCount;
        /// <summary>
        /// 跳过文件集合
        /// </summary>
        private StringCollection skipArray = new StringCollection();
        /// <summary>
        /// Only stored and returned here; nothing in this class sets or interprets it.
        /// </summary>
        private int invalidTickCount;
        private Direction way;
        #endregion

        #region 公共属性
        /// <summary>
        /// 文件个数
        /// </summary>
        public int Count
        {
            set { count = value; }
            get { return count; }
        }
        /// <summary>
        /// 已拷贝文件个数
        /// </summary>
        public int Index
        {
            set { index = value; }
            get { return index; }
        }
        /// <summary>
        /// 拷贝字节总数
        /// </summary>
        public long TotalSize
        {
            set { totalsize = value; }
            get { return totalsize; }
        }
        /// <summary>
        /// 已拷贝字节数
        /// </summary>
        public long UseSize
        {
            set { usesize = value; }
            get { return usesize; }
        }
        /// <summary>
        /// 源文件名
        /// </summary>
        public string CopySourceFileName
        {
            set { copySourceFileName = value; }
            get { return copySourceFileName; }
        }
        /// <summary>
        /// 目的文件名
        /// </summary>
        public string CopyDestFileName
        {
            set { copyDestFileName = value; }
            get { return copyDestFileName; }
        }

        /// <summary>
        /// 拷贝单个文件文件大小
        /// </summary>
        public long CopyFileTotalSize
        {
            set { copyFileTotalSize = value; }
            get { return copyFileTotalSize; }
        }
        /// <summary>
        /// 已拷贝单个文件字节大小
        /// </summary>
        public long CopyFileUseSize
        {
            set { copyFileUseSize = value; }
            get { return copyFileUseSize; }
        }
        /// <summary>
        /// 已拷贝成功文件集合
        /// </summary>
        public StringCollection SuccessFile
        {
            // Reads and writes the skipArray field, so this collection is the one the field
            // comment calls skipped files; replacing it swaps the whole collection.
            set { skipArray = value; }
            get { return skipArray; }
        }
        /// <summary>
        /// 开始拷贝时刻
        /// </summary>
        public DateTime BeginTime
        {
            set { beginTime = value; }
            get { return beginTime; }
        }
        public int BeginTickCount
        {
            get { return beginTickCount; }
            set { beginTickCount = value; }
        }

        public int NowTickCount
        {
            // Computed on every read, not stored, so two reads can differ; DateTime and TickCount
            // are sampled separately in NowTime and here.
            get  {  return Environment.TickCount; }
        }

        public int InvalidTickCount
        {
            get { return invalidTickCount; }
            set { invalidTickCount = value; }
        }

        public DateTime NowTime
        {
            get  {   return System.DateTime.Now; }
        }

        public Direction CopyDirection
        {
            // Holds a Direction value, a separate type from CopyExistsEventArgs.CopyDirection.
            set { way = value; }
            get { return way; }
        }
        #endregion

    }
    /// <summary>
    /// 文件复制完成事件参数类
    /// </summary>
    public class CopyFinishEventArgs
    {
        /// <summary>
        /// 已拷贝成功文件集合
        /// </summary>
        public StringCollection SuccessFile
        {
            // Both collections start empty, never null, unless a setter assigns null.
            get { return skipArray; }
            set { skipArray = value; }
        }
        /// <summary>
        /// 目标位置文件集合
        /// </summary>
        public StringCollection DestinationFile
        {
            get { return destArray; }
            set { destArray = value; }
        }
        /// <summary>
        /// 已拷贝成功文件集合
        /// </summary>
        private StringCollection skipArray = new StringCollection();
        /// <summary>
        /// 目标位置文件集合
        /// </summary>
        private StringCollection destArray = new StringCollection();
    }
    /// <summary>
    /// 文件已存在事件参数类
    /// </summary>
    public class CopyExistsEventArgs
    {
        /// <summary>
        /// Describes a copy target that already exists, so the handler can see which paths collide
        /// and in which direction the copy runs.
        /// </summary>
        private bool isFolder;
        /// <summary>
        /// 是否文件夹
        /// </summary>
        public bool IsFolder
        {
            get { return isFolder; }
            set { isFolder = value; }
        }
        public string sourceFileName
        {
            // sourceFileName is backed by devicePath and destFileName by path, whatever the
            // direction.
            get { return devicePath; }
            set { devicePath = value; }
        }
        public string destFileName
        {
            get { return path; }
            set { path = value; }
        }
        public CopyDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        private string devicePath = String.Empty;
        private string path = String.Empty;
        /// <summary>
        /// Defaults to FromDevice until a caller sets Direction.
        /// </summary>
        private CopyDirection direction = CopyDirection.FromDevice;
        public enum CopyDirection
        {
            ToDevice = 1,
            FromDevice = 2
        }
    }
    /// <summary>
    /// Plain source/destination path pair; the parameterless constructor leaves both as
    /// String.Empty, not null.
    /// </summary>
    public class CopyStruct
    {
        private string source = String.Empty;
        private string dest = String.Empty;

        public CopyStruct()
        {
        }

        public CopyStruct(string sourceFileName, string destFileName)
        {
            source = sourceFileName;
            dest = destFileName;
        }

        public string SourceFileName
        {
            get { return source; }
            set { source = value; }
        }
        public string DestFileName
        {
            get { return dest; }
            set { dest = value; }
        }
    }
}
