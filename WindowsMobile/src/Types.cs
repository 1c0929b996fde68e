using System;
using System.Collections.Generic;

namespace WindowsMobile
{
    public class KeyItem
    {
        public Registry Key;
        public string KeyName;
        public bool IsSubKey;
        public string FullPath;
    }

    public class ContactSIMItem
    {
        public int ID;
        public string Name;
        public string Address;
    }

    public enum OlItemType
    {
        olContactItem = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so Changed is 2 and Deleted 3; the default value 0 names no member.
    /// </summary>
    public enum PimItemChangeType
    {
        Added = 1,
        Changed,
        Deleted,
    }

    public enum OlDefaultFolders
    {
        UnKnown = 0,
    }

    public class FileItem
    {
        public string FileFullPath;
        public string FileName;
        public int FileAttributes;
        /// <summary>
        /// An int, so sizes above 2,147,483,647 bytes do not fit; FileStructItem keeps its total in
        /// a long.
        /// </summary>
        public int FileSize;
        public int OID;
        public DateTime CreationTime;
        public DateTime LastAccessTime;
        public DateTime LastWriteTime;
        public bool SubFileOrDirectoryExist;
        public bool SubDirectoryExist;
        public bool IsFolder;
    }

    public class FileStructItem
    {
        public string Path;
        public int FilesCount;
        public int FoldersCount;
        public long FilesSize;
    }

    public class AppFileItem
    {
    }

    /// <summary>
    /// The answer a CopyExistsHandler returns. The values are implicit, from Coverage 0 to Cancel
    /// 3, so reordering the members changes them.
    /// </summary>
    public enum ExistsEvent
    {
        Coverage,
        CoverageAll,
        Skip,
        Cancel,
    }

    public enum Direction
    {
        CopyFromPhone,
        CopyFromPC,
    }

    public delegate void CopyHandler(object sender, CopyEventArgs e);
    public delegate void CopyFinishHandler(object sender, CopyFinishEventArgs e);
    public delegate ExistsEvent CopyExistsHandler(object sender, CopyExistsEventArgs e);

    public class ReaderHistoryItem
    {
        public string FileFullPath;
        public int Offset;
        public int Chapter;
        public DateTime DateTime;
        public string Comment;
        /// <summary>
        /// Created with the item, so a new item's list is empty, not null.
        /// </summary>
        public List<BookMark> bookMarkList = new List<BookMark>();
    }

    public class BookMark
    {
        public string BookName;
        public int Chapter;
        public int Offset;
        public string MarkName;
    }

    public class ChapInfo
    {
        public int Chapter;
        public int offset;
    }

    public static class DebugDLL
    {
        /// <summary>
        /// Set while debugging the agent: it is pushed and started again each time.
        /// </summary>
        public static bool IsDebug;
    }
}

namespace WindowsMobile
{
    /// <summary>
    /// Starts at 1 like PimItemChangeType: Outgoing is 2 and Missed 3, and 0 names no member.
    /// </summary>
    public enum CallLogType
    {
        Incoming = 1,
        Outgoing,
        Missed,
    }

    public class CallLogItem
    {
        public int OID;
        public string AddressNumber;
        public DateTime StartTime;
        public TimeSpan Duration;
        public CallLogType CallLogType;
    }

    public class AppItem
    {
        public string AppName;
        public string Identifier;
        public string Version;
    }
}
