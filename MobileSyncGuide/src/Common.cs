/*
 * Shared helpers used by the sync code. They marshal strings to and from unmanaged memory in a
 * chosen encoding and detect a text file's encoding from its byte-order mark, falling back to a
 * full UTF-8 conversion through the native iconv library. They also convert between DateTime and a
 * seconds count from a fixed reference instant, clean numbers and phone strings, and save or load
 * objects as DataContract XML files. CheckUTF8 passes encoding names to iconv through
 * StringToHeap, and CheckEncoding calls CheckUTF8 only when no mark matches.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace MobileSyncGuide
{
    public static class Common
    {
        /// <summary>
        /// Native iconv entry points with the C calling convention; libiconv advances the buffer
        /// pointers and reduces the byte counts passed by reference as it converts.
        /// </summary>
        [DllImport("iconv.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr libiconv_open(IntPtr tocode, IntPtr fromcode);
        [DllImport("iconv.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int libiconv(IntPtr cd, ref IntPtr inbuf, ref int inbytesleft, ref IntPtr outbuf, ref int outbytesleft);
        [DllImport("iconv.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int libiconv_close(IntPtr cd);
        /// <summary>
        /// 将堆上的Unicode字符串转换成System.String。
        /// </summary>
        /// <param name="p">存在堆上的Unicode字符串的地址</param>
        /// <param name="encoding">字符串编码方式</param>
        /// <returns>返回的托管字符串</returns>
        public static unsafe string HeapToString(IntPtr p, Encoding encoding)
        {
            // A null encoding uses ANSI marshalling; only the explicit-encoding path returns null
            // for a zero pointer.
            if (encoding == null)
            {
                return Marshal.PtrToStringAnsi(p);
            }
            else
            {
                if (p == IntPtr.Zero)
                {
                    return null;
                }

                int index = 0;
                // Counts bytes up to the first zero byte, so the input must end with a single zero
                // byte; checked makes the counter throw instead of wrapping.
                while (Marshal.ReadByte(p, index) != (byte)0)
                {
                    checked { ++index; }
                }
                string result = new string((sbyte*)(void*)p, 0, index, encoding);
                index = result.Length;
                // Trims trailing '\0' characters from the decoded text; Substring is used only
                // when at least one was removed.
                while (index > 0 && result[index - 1] == '\0')
                {
                    --index;
                }
                if (index == result.Length)
                {
                    return result;
                }
                return result.Substring(0, index);
            }
        }
        /// <summary>
        /// Translates(转换) the s string(字符串) using the given encond encodeing.
        /// </summary>
        /// <param name="s">string to translate.</param>
        /// <param name="encoding">encoding to use.</param>
        /// <returns>a pointer to a null-terminated string.</returns>
        public static IntPtr StringToHeap(string s, Encoding encoding)
        {
            if (encoding == null)
            {
                return Marshal.StringToCoTaskMemAnsi(s);
            }
            else
            {
                // count null-character.
                int count = encoding.GetMaxByteCount(1);

                char[] charArray = s.ToCharArray();
                // Sized for the encoded text plus the widest single character; the zero-filled
                // tail acts as the terminator whatever the character width.
                byte[] b = new byte[encoding.GetByteCount(charArray) + count];
                int i = encoding.GetBytes(charArray, 0, charArray.Length, b, 0);
                // A byte count that differs from GetByteCount raises NotSupportedException instead
                // of returning a buffer whose terminator position would be wrong.
                if (i != (b.Length - count))
                {
                    throw new NotSupportedException("encoding.GetBytes() doesn't equal encoding.GetByteCount()!");
                }

                IntPtr p = Marshal.AllocCoTaskMem(b.Length);
                if (p == IntPtr.Zero)
                {
                    throw new OutOfMemoryException();
                }

                // The flag frees the block when Copy throws, so memory is released whenever the
                // pointer is not returned.
                bool flag = false;
                try
                {
                    Marshal.Copy(b, 0, p, b.Length);
                    flag = true;
                }
                finally
                {
                    if (flag == false)
                    {
                        Marshal.FreeCoTaskMem(p);
                    }
                }

                return p;
            }
        }
        /// <summary>
        /// Returns true when iconv converts the whole file from UTF-8 to UCS-2 without error and
        /// consumes every input byte; the file is read fully into memory first.
        /// </summary>
        public static bool CheckUTF8(string file)
        {
            IntPtr cd = libiconv_open(StringToHeap("UCS-2-INTERNAL", Encoding.Default), StringToHeap("UTF-8", Encoding.Default));
            FileStream fs = new FileStream(file, FileMode.Open);
            int InBytesLeft = (int)fs.Length;
            // Output space is twice the input, since each UTF-8 byte yields at most one two-byte
            // UCS-2 unit.
            int OutBytesLeft = InBytesLeft * 2;
            byte[] b = new byte[InBytesLeft];
            fs.Read(b, 0, InBytesLeft);
            fs.Close();
            IntPtr cInBytesLeft = Marshal.AllocCoTaskMem(InBytesLeft);
            IntPtr cOutBytesLeft = Marshal.AllocCoTaskMem(OutBytesLeft);
            IntPtr inBuffer = cInBytesLeft;
            IntPtr outBuffer = cOutBytesLeft;
            if (cInBytesLeft == IntPtr.Zero)
            {
                throw new OutOfMemoryException();
            }
            Marshal.Copy(b, 0, cInBytesLeft, InBytesLeft);
            // On return, InBytesLeft holds the unconsumed input. A status of -1 means failure, and
            // a successful return with bytes left also counts as not UTF-8.
            int status = libiconv(cd, ref cInBytesLeft, ref InBytesLeft, ref cOutBytesLeft, ref OutBytesLeft);
            libiconv_close(cd);
            Marshal.FreeCoTaskMem(inBuffer);
            Marshal.FreeCoTaskMem(outBuffer);
            if (status == -1)
                return false;
            else
            {
                if (InBytesLeft == 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 检查文件编码
        /// </summary>
        /// <param name="file">文件路径</param>
        /// <returns>文件编码</returns>
        public static Encoding CheckEncoding(string file)
        {
            Encoding result = Encoding.Default;
            try
            {
                using (FileStream stream = new FileStream(file, FileMode.Open))
                {
                    byte[] beginBytes = new byte[2];
                    stream.Read(beginBytes, 0, 2);
                    // Formats each byte in hex without padding and joins the two, so EF BB gives
                    // "EFBB". Only the first two bytes of the three-byte UTF-8 mark are compared.
                    switch ((beginBytes[0].ToString("X") + beginBytes[1].ToString("X")))
                    {
                        case "EFBB":  //UTF-8
                            result = Encoding.UTF8;
                            break;
                        case "FEFF":  //UTF-16 BE
                            result = Encoding.BigEndianUnicode;
                            break;
                        case "FFFE":  //UTF-16 LE
                            result = Encoding.Unicode;
                            break;
                        default:
                            result = Encoding.Default;
                            break;
                    }
                }
                // The reference comparison works because the default branch assigns
                // Encoding.Default itself. With no mark matched, the whole file is tested as
                // UTF-8.
                if (object.ReferenceEquals(result,Encoding.Default) &&
                    CheckUTF8(file))
                {
                    result = Encoding.UTF8;
                }
            }
            catch
            {
                // Any failure, such as a missing or locked file, falls back to the system default
                // encoding.
                result = Encoding.Default;
            }
            return result;
        }

        /// <summary>
        /// 将Date类型转换为手机日期型整数
        /// </summary>
        /// <param name="date_time">日期</param>
        /// <returns>返回手机日期整数</returns>
        public static long GetPhoneTime(DateTime date_time)
        {
            // The one-argument overloads share this reference instant, parsed with DateTime.Parse
            // into an unspecified-kind DateTime.
            return GetPhoneTime(date_time, DateTime.Parse("2001-01-01 08:00"));
        }

        /// <summary>
        /// 将Date类型转换为手机日期型整数
        /// </summary>
        /// <param name="date_time">日期</param>
        /// <param name="standard_time">标准时间</param>
        /// <returns>返回手机日期整数</returns>
        public static long GetPhoneTime(DateTime date_time, DateTime standard_time)
        {
            // The cast truncates toward zero: 90.9 seconds after the reference gives 90, and 1.5
            // seconds before it gives -1.
            return (long)(date_time - standard_time).TotalSeconds;
        }

        /// <summary>
        /// 将手机日期型整数转换为Date类型
        /// </summary>
        /// <param name="date_integer">手机日期整数</param>
        /// <returns>返回Date类型值</returns>
        public static DateTime GetPcTime(long date_integer)
        {
            return GetPcTime(date_integer, DateTime.Parse("2001-01-01 08:00"));
        }

        /// <summary>
        /// 将手机日期型整数转换为Date类型
        /// </summary>
        /// <param name="date_integer">手机日期整数</param>
        /// <param name="standard_time">标准时间</param>
        /// <returns>返回Date类型值</returns>
        public static DateTime GetPcTime(long date_integer, DateTime standard_time)
        {
            // Inverse of GetPhoneTime for whole seconds: GetPcTime(90) is the reference plus 90
            // seconds.
            return standard_time.AddSeconds(date_integer);
        }

        public static DateTime? GetDateTimeFromString(string dateTimeString)
        {
            DateTime result;
            // Returns null instead of throwing when the text is null or not a date in the current
            // culture.
            if (DateTime.TryParse(dateTimeString, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        public static Int32? CInteger(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // Drops everything from the first dot before parsing, so "12.7" gives 12 and
                // "-3.9" gives -3. ".5" leaves an empty string and returns null, as do null, empty
                // or out-of-range input.
                int indexOfDot = value.IndexOf(".");
                if (indexOfDot != -1)
                {
                    value = value.Substring(0, indexOfDot);
                }
            }
            Int32 result;
            if (Int32.TryParse(value, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Null or empty input gives "". Otherwise the listed country codes are stripped, every
        /// character except digits and commas is dropped, and with TrimPrefixion the listed
        /// dialling prefixes are stripped too; "+86 12-34" becomes "1234".
        /// </summary>
        public static string PhoneNumberFormat(string tel,bool TrimPrefixion)
        {
            if (string.IsNullOrEmpty(tel))
            {
                return "";
            }
            string oldTel= tel;
            tel = ndTrimStart(oldTel, "+86", "+852", "+886", "+853", "+1", "+7", "+44", "+61");
            string str = "";
            char ch = '\0';
            for (int i = 0; i < tel.Length; i++)
            {
                ch = tel[i];
                if (((ch >= '0') && (ch <= '9')) || (ch == ','))
                {
                    str = str + ch;
                }
            }
            if (TrimPrefixion)
            {
                str = ndTrimStart(str, "12593", "17909", "79458", "11618", "197202", "12591", "17911", "17951", "17996", "11808", "10131", "10193", "12520", "106");
            }
            return str.Trim();
        }

        /// <summary>
        /// Tests the prefixes in argument order, ignoring case, and removes each at most once. One
        /// removal can expose the next prefix, so "+1+7 5" with "+1" and "+7" leaves " 5".
        /// </summary>
        public static string ndTrimStart(string text,params string[] args)
        {
            foreach (string flag in args)
            {
                if (text.ToLower().StartsWith(flag.ToLower()))
                {
                    text = text.Substring(flag.Length);
                }
            }
            return text;
        }

        /// <summary>
        /// 从文件中恢复序列化的对象
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="file">文件路径</param>
        /// <returns>返回对象实例(T)</returns>
        public static T Deserialize<T>(string file)
        {
            // Swallows any error opening or reading the file and returns default(T), which is null
            // for reference types, so callers must check the result.
            T result = default(T);
            try
            {
                System.Runtime.Serialization.DataContractSerializer serializer =
                    new System.Runtime.Serialization.DataContractSerializer(typeof(T));
                using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read,
                        FileShare.Read))
                {
                    result = (T)serializer.ReadObject(stream);
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 序列化对象至指定的文件
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="file">文件路径</param>
        /// <param name="tObj">对象实例</param>
        /// <returns>bool</returns>
        public static bool Serialize<T>(string file, T tObj)
        {
            try
            {
                System.Runtime.Serialization.DataContractSerializer serializer =
                        new System.Runtime.Serialization.DataContractSerializer(typeof(T));
                Stream stream = new FileStream(file, FileMode.Create,
                        FileAccess.Write, FileShare.None);
                // FileMode.Create overwrites an existing file; any exception yields false instead
                // of propagating.
                serializer.WriteObject(stream, tObj);
                stream.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool CheckFolder(string path)
        {
            return PriviZo.zalraTra.Util.CheckFolder(path);
        }

        public static T GetValue<T>(object DBData, object defaultValue)
        {
            return PriviZo.zalraTra.Util.GetValue<T>(DBData, defaultValue);
        }

    }
}
