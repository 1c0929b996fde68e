using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace PriviZo.zalraTra
{
    /// <summary>
    /// 文件类型获写入取
    /// </summary>
    public class FileInfoHelper
    {
        /// <summary>
        /// Layout for the Win32 SHFILEINFO struct; the fixed sizes 260 and 80 must match the native
        /// buffers for marshalling to work.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
              SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
              SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Ansi charset: the strings in the struct are marshalled as narrow characters, so names
        /// outside the system code page may not survive.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Ansi)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint
          dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint
          uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public const uint SHGFI_ICON = 0x000000100;    // get icon
        public const uint SHGFI_DISPLAYNAME = 0x000000200;    // get display
        // name
        public const uint SHGFI_TYPENAME = 0x000000400;    // get type name
        public const uint SHGFI_ATTRIBUTES = 0x000000800;    // get
        // attributes
        public const uint SHGFI_ICONLOCATION = 0x000001000;    // get icon
        // location
        public const uint SHGFI_EXETYPE = 0x000002000;    // return
        // exe type
        public const uint SHGFI_SYSICONINDEX = 0x000004000;    // get
        // system
        // icon
        // index
        public const uint SHGFI_LINKOVERLAY = 0x000008000;    // put a link
        // overlay on
        // icon
        public const uint SHGFI_SELECTED = 0x000010000;    // show icon in
        // selected
        // state
        public const uint SHGFI_ATTR_SPECIFIED = 0x000020000;    // get only
        // specified
        // attributes
        public const uint SHGFI_LARGEICON = 0x000000000;    // get large
        // icon
        public const uint SHGFI_SMALLICON = 0x000000001;    // get small
        // icon
        public const uint SHGFI_OPENICON = 0x000000002;    // get open icon
        public const uint SHGFI_SHELLICONSIZE = 0x000000004;  // get shell
        // size icon
        public const uint SHGFI_PIDL = 0x000000008;    // pszPath is a
        // pidl
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;  // use
        // passed
        // dwFileAttribu
        // te
        public const uint SHGFI_ADDOVERLAYS = 0x000000020;    // apply the
        // appropriate
        // overlays
        public const uint SHGFI_OVERLAYINDEX = 0x000000040;    // Get the
        // index of
        // the overlay
        // in the
        // upper 8
        // bits of the
        // iIcon
        public enum FileAttributeFlags : int
        {
            FILE_ATTRIBUTE_READONLY = 0x00000001,
            FILE_ATTRIBUTE_HIDDEN = 0x00000002,
            FILE_ATTRIBUTE_SYSTEM = 0x00000004,
            FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
            FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
            FILE_ATTRIBUTE_DEVICE = 0x00000040,
            FILE_ATTRIBUTE_NORMAL = 0x00000080,
            FILE_ATTRIBUTE_TEMPORARY = 0x00000100,
            FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
            FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
            FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
            FILE_ATTRIBUTE_OFFLINE = 0x00001000,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
            FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,
        }

        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="name">文件名</param>
        /// <returns></returns>
        public static Icon GetFileIcon(string name)
        {
            return GetFileIcon(name, false);
        }
        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="name">文件名</param>
        /// <param name="bSmallIcon">是否小图标</param>
        /// <returns></returns>
        public static Icon GetFileIcon(string name, bool bSmallIcon)
        {
            return GetFileIcon(name, bSmallIcon, false);
        }
        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="name">文件名</param>
        /// <param name="bSmallIcon">是否小图标</param>
        /// <param name="link">是否需要复合图标</param>
        /// <returns></returns>
        public static Icon GetFileIcon(string name, bool bSmallIcon, bool link)
        {
            try
            {
                string key = Path.GetExtension(name).ToLower();
                if (string.IsNullOrEmpty(key)) key = "nd.empty";
                key += (bSmallIcon ? "|s" : "|l") + (link ? "|k" : "");
                // The cache key includes size and link overlay, so each combination of flags
                // for an extension is cached separately.
                if (IconList.ContainsKey(key))
                {
                    return IconList[key];
                }

                FileInfoHelper.SHFILEINFO info = new FileInfoHelper.SHFILEINFO();
                // SHGFI_USEFILEATTRIBUTES means the file need not exist; the shell picks the icon
                // from the name alone.
                uint flags = FileInfoHelper.SHGFI_ICON | FileInfoHelper.SHGFI_USEFILEATTRIBUTES;
                if (bSmallIcon)
                {
                    flags |= FileInfoHelper.SHGFI_SMALLICON;
                }
                if (link)
                {
                    flags |= SHGFI_LINKOVERLAY;
                }
                FileInfoHelper.SHGetFileInfo(name, 0, ref info, (uint)Marshal.SizeOf(info), flags);
                // The icon is cloned so it doesn't rely on the shell-owned handle; that native
                // handle is never destroyed here.
                Icon ret = (Icon)Icon.FromHandle(info.hIcon).Clone();
                IconList.Add(key, ret);
                return ret;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Static and unsynchronised; concurrent callers can race on Add and get an exception,
        /// which is caught and turns into a null result.
        /// </summary>
        private static SortedList<string, Icon> IconList = new SortedList<string, Icon>();

        /// <summary>
        /// Returns a copy drawn under a 150-alpha white wash (about 59% white), giving a faded
        /// look. The caller owns the new image.
        /// </summary>
        public static Image ConvertTransparentImage(Image objImage)
        {
            Image img = new Bitmap(objImage.Width,objImage.Height,PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.DrawImage(objImage, 0, 0);
                g.FillRectangle(new SolidBrush(Color.FromArgb(150, 255, 255, 255)), 0, 0, objImage.Width, objImage.Height);
            }
            return img;
        }

        /// <summary>
        /// 取得透明图标
        /// </summary>
        /// <param name="name"></param>
        /// <param name="bSmallIcon"></param>
        /// <returns></returns>
        public static Icon GetFileTransparentIcon(string name, bool bSmallIcon)
        {

            try
            {
                Icon icon = GetFileIcon(name, bSmallIcon);
                Image img = new Bitmap(icon.Width, icon.Height, PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(img);
                g.DrawIcon(icon, 0, 0);
                g.FillRectangle(new SolidBrush(Color.FromArgb(180, 255, 255, 255)), 0, 0, icon.Width, icon.Height);
                g.Save();

                MemoryStream ms = new MemoryStream();
                img.Save(ms, ImageFormat.Png);
                // Round-trips through a PNG stream, which keeps the alpha, into a new Bitmap to make
                // the HICON. The handle from GetHicon is released once the icon has been copied.
                using (Bitmap bmp = new Bitmap(ms))
                {
                    IntPtr hIcon = bmp.GetHicon();
                    Icon ret = (Icon)Icon.FromHandle(hIcon).Clone();
                    DestroyIcon(hIcon);
                    return ret;
                }
            }
            catch
            {

                return null;
            }
        }


        /// <summary>
        /// 获取文件类型
        /// </summary>
        /// <param name="name">类型</param>
        /// <returns></returns>
        public static string GetFileTypeName(string name)
        {
            try
            {
                string key = Path.GetExtension(name).ToLower();
                if (string.IsNullOrEmpty(key)) key = "nd.empty";
                if (TypeList.ContainsKey(key)) { return TypeList[key]; }

                // Creates a real empty file with the same name in the temp folder unless one is
                // already there, queries it, then deletes only a file it created. Trailing
                // backslashes are trimmed so a folder-like path still gives a file name.
                string tempname = Path.GetTempPath() + Path.GetFileName(name.TrimEnd('\\'));
                bool existed = File.Exists(tempname);
                FileStream fs = existed ? null : File.Create(tempname);
                if (fs != null) fs.Close();
                SHFILEINFO info = new SHFILEINFO();
                uint ff = SHGFI_TYPENAME | SHGFI_USEFILEATTRIBUTES | SHGFI_DISPLAYNAME;
                FileInfoHelper.SHGetFileInfo(
                    tempname,
                    (uint)FileAttributeFlags.FILE_ATTRIBUTE_NORMAL, ref info,
                    (uint)Marshal.SizeOf(info),
                    ff);
                // If the shell call or the delete throws, the temp file may stay behind, and the
                // fallback name is returned without being cached.
                if (!existed) System.IO.File.Delete(tempname);
                TypeList.Add(key, info.szTypeName);
                return info.szTypeName;
            }
            catch (Exception)
            {
                // Fallback is the upper-cased extension plus "文件", for example "report.pdf"
                // becomes "PDF文件".
                return Path.GetExtension(name).TrimStart('.').ToUpper() + "文件";
            }
        }
        private static SortedList<string, string> TypeList = new SortedList<string, string>();
    }
}
