/*
 * Defines the kinds of data a sync can cover, plus a font description structure laid out for
 * passing to native code.
 */
using System;
using System.Runtime.InteropServices;

namespace MobileSyncGuide
{
    #region 导出项目

    /// <summary>
    /// 导出项目
    /// </summary>
    public enum ExportOption
    {
        /// <summary>
        /// Each value is a distinct power of two, so choices can be combined with bitwise OR and
        /// tested with AND; for example, AddressBook | CallHistory = 5.
        /// </summary>
        AddressBook = 1,
        MSG = 2,
        CallHistory = 4,
        eBook = 8,
        Application = 16,
        Calendar = 32,
        Note = 64
    }
    #endregion

    #region 字体结构

    /// <summary>
    /// 字体结构
    /// </summary>
    [Serializable]
    public struct LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        /// <summary>
        /// Marshaled as a fixed 32-character buffer inline in the structure, so the face name must
        /// fit that buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }
    #endregion
}
