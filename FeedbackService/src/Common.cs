/*
 * Static helpers for the feedback service. They cover tolerant conversion of database values, file
 * encoding detection, Base64, MD5 and DES helpers, phone-epoch time arithmetic, width-aware string
 * truncation, binary serialization and fire-and-forget HTTP requests. Many methods catch their own
 * exceptions and return a default, the input unchanged, or the literal "error", so callers must
 * inspect results rather than expect throws. HttpPost and HttpGet hand their work to background
 * threads running DoHttpPostAsync and GetCommAsync, through delegates cached in the class's only
 * two static fields. CheckEncoding falls back to CheckUTF8 when no byte-order mark matches, and
 * Deserialize reads the binary format that Serialize writes.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

namespace FeedbackService
{
    public static class Common
    {
        /// <summary>
        /// Delegate for DoHttpPostAsync, created on the first HttpPost call and then reused as the
        /// start routine of every thread that HttpPost launches.
        /// </summary>
        private static ParameterizedThreadStart m_doHttpPostAsync;
        /// <summary>
        /// Delegate for GetCommAsync, created lazily on the first HttpGet call and shared by every
        /// later background GET thread.
        /// </summary>
        private static ParameterizedThreadStart m_getCommAsync;

        #region 获取系统运行时间
        /// <summary>
        /// 获取当天零点至今的秒数
        /// </summary>
        public static double TimerTicks
        {
            get
            {
                // One day holds 86400 s × 10,000,000 ticks = 864000000000 ticks. DateTime ticks
                // count whole days from midnight, so the remainder is the local time of day in
                // ticks, and dividing by 10,000,000 gives seconds. Example: 01:00:00.5 local gives
                // 36005000000 ticks, which is 3600.5.
                return (DateTime.Now.Ticks % 864000000000) / 10000000.0;
            }
        }

        /// <summary>
        /// 获取系统开机后走过的时间的毫秒数
        /// </summary>
        public static int RunningTicks
        {
            get
            {
                // Environment.TickCount is a signed 32-bit millisecond counter, so after roughly
                // 24.9 days of uptime it wraps to negative values. Differences between two
                // readings are only meaningful while that wrap is accounted for.
                return Environment.TickCount;
            }
        }
        #endregion

        #region 数据库返回值友好转换功能

        /// <summary>
        /// 友好的数据库返回值类型转换
        /// </summary>
        /// <param name="dbData"></param>
        /// <returns></returns>
        public static Int16 DBConvertToInt16(object dbData)
        {
            return DBConvertToInt16(dbData, 0);
        }

        /// <summary>
        /// Both null and DBNull map to defaultValue. Any conversion failure, such as a non-numeric
        /// string or a value outside the Int16 range, is swallowed by the empty catch and also
        /// yields defaultValue. The one-argument overload passes 0, so DBConvertToInt16(70000)
        /// returns 0.
        /// </summary>
        public static Int16 DBConvertToInt16(object dbData, Int16 defaultValue)
        {
            Int16 returnValue = defaultValue;
            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    returnValue = defaultValue;
                }
                else
                {
                    // Convert.ToInt16 accepts numeric types and numeric strings. For example "12"
                    // becomes 12, while "1.5" as a string throws a FormatException that the catch
                    // turns into defaultValue.
                    returnValue = Convert.ToInt16(dbData);
                }
            }
            catch { }

            return returnValue;
        }

        /// <summary>
        /// 友好的数据库返回值类型转换
        /// </summary>
        /// <param name="dbData"></param>
        /// <returns></returns>
        public static Int32 DBConvertToInt32(object dbData)
        {
            return DBConvertToInt32(dbData, 0);
        }

        public static Int32 DBConvertToInt32(object dbData, Int32 defaultValue)
        {
            Int32 returnValue = defaultValue;
            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    returnValue = defaultValue;
                }
                else
                {
                    // For floating-point input Convert rounds to the nearest integer with ties
                    // going to even, so 2.5 gives 2 and 3.5 gives 4, rather than truncating.
                    returnValue = Convert.ToInt32(dbData);
                }
            }
            catch { }

            return returnValue;
        }

        /// <summary>
        /// 友好的数据库返回值类型转换
        /// </summary>
        /// <param name="dbData"></param>
        /// <returns></returns>
        public static long DBConvertToInt64(object dbData)
        {
            return DBConvertToInt64(dbData, 0);
        }

        public static long DBConvertToInt64(object dbData, long defaultValue)
        {
            long returnValue = defaultValue;
            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    returnValue = defaultValue;
                }
                else
                {
                    // Same pattern as the Int16 and Int32 versions: null, DBNull or any conversion
                    // exception leaves defaultValue in place.
                    returnValue = Convert.ToInt64(dbData);
                }
            }
            catch { }

            return returnValue;
        }

        /// <summary>
        /// 友好的数据库返回值类型转换
        /// </summary>
        /// <param name="dbData"></param>
        /// <returns></returns>
        public static float DBConvertToSingle(object dbData)
        {
            return DBConvertToSingle(dbData, (float)0.0);
        }

        public static float DBConvertToSingle(object dbData, float defaultValue)
        {
            float returnValue = defaultValue;
            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    returnValue = defaultValue;
                }
                else
                {
                    returnValue = Convert.ToSingle(dbData);
                }
            }
            catch { }

            return returnValue;
        }

        /// <summary>
        /// 友好的数据库返回值类型转换
        /// </summary>
        /// <param name="dbData"></param>
        /// <returns></returns>
        public static double DBConvertToDouble(object dbData)
        {
            return DBConvertToDouble(dbData, (double)0.0);
        }

        public static double DBConvertToDouble(object dbData, double defaultValue)
        {
            double returnValue = defaultValue;
            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    returnValue = defaultValue;
                }
                else
                {
                    returnValue = Convert.ToDouble(dbData);
                }
            }
            catch { }

            return returnValue;
        }

        public static string DBConvertToString(object dbData, string defaultValue)
        {
            string returnValue = defaultValue;
            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    returnValue = defaultValue;
                }
                else
                {
                    // Convert.ToString formats the value with its own ToString under the current
                    // culture, so a double such as 1.5 may render with a comma in some cultures.
                    returnValue = Convert.ToString(dbData);
                }
            }
            catch { }

            return returnValue;
        }

        /// <summary>
        /// This is the generic form of the typed converters above, with the same rule: null, DBNull
        /// or any exception during conversion or the cast returns defaultValue.
        /// </summary>
        public static T DBConvertTo<T>(object dbData, T defaultValue)
        {
            T returnValue = defaultValue;
            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    returnValue = defaultValue;
                }
                else
                {
                    // For a Nullable<T> target the underlying type is used, because
                    // Convert.ChangeType cannot target Nullable directly. Example: with T = int?
                    // and a boxed long 5, ChangeType yields a boxed int 5, which then unboxes to
                    // int? 5.
                    returnValue = (T)Convert.ChangeType(dbData, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                }
            }
            catch { }

            return returnValue;
        }
        #endregion

        #region 取得文件的编码格式
        /// <summary>
        /// 检查文件是否为UTF格式
        /// </summary>
        /// <param name="file">文件路径</param>
        /// <returns></returns>
        public static bool CheckUTF8(string file)
        {
            // Decides UTF-8 by scanning at most five 10000-byte blocks. The scan stops early once
            // a valid multi-byte sequence is seen or an invalid byte appears. An empty or
            // pure-ASCII file returns true. Open failures throw from here, and CheckEncoding
            // catches them.
            bool isUTF8 = true;

            using (FileStream fs = new FileStream(file, FileMode.Open))
            {
                int bufferSize = 10000;
                int checkTimes = 5;
                bool hasChinese = false;
                // Number of continuation bytes still owed by a multi-byte sequence that was cut
                // off at the end of the previous block. The next block must begin with exactly
                // that many bytes in the 0x80–0xBF range.
                int lastLength = 0;

                byte[] data = new byte[bufferSize];
                // The outer loop continues only while no multi-byte character has been confirmed
                // and the data is still valid. One valid sequence is enough to return true.
                for (int i = 0; i < checkTimes && !hasChinese && isUTF8 != false; i++)
                {
                    int j = 0;
                    int readLength = 0;
                    readLength = fs.Read(data, 0, bufferSize);
                    // Verifies the carried-over continuation bytes at the start of the new block.
                    // If the block is shorter than lastLength, the j < readLength test fails and
                    // the file is judged not UTF-8.
                    while (j < lastLength)
                    {
                        if (data[j] >= 0x80 && data[j] <= 0xBF && j < readLength)
                        {
                            j++;
                            continue;
                        }
                        else
                        {
                            isUTF8 = false;
                            break;
                        }
                    }
                    while (j < readLength)
                    {
                        if (!isUTF8)
                        {
                            break;
                        }

                        byte testByte = data[j];
                        // flags becomes the sequence length implied by the lead byte, from 1 for
                        // single-byte values up to 6 for 0xFC and above.
                        int flags = 0;
                        //1111 110x	252
                        if (testByte >= 0xFC)
                        {
                            flags = 6;
                        }
                        //1111 1000  248
                        else if (testByte >= 0xF8 && testByte <= 0xFB)
                        {
                            flags = 5;
                        }
                        //1111 0000	 240
                        else if (testByte >= 0xF0 && testByte <= 0xF7)
                        {
                            flags = 4;
                        }
                        //1110 0000 224
                        else if (testByte >= 0xE0 && testByte <= 0xEF)
                        {
                            flags = 3;
                        }
                        //1100 0000	192
                        else if (testByte >= 0xC0 && testByte <= 0xDF)
                        {
                            flags = 2;
                        }
                        else if (testByte <= 0x80)
                        {
                            // Bytes 0x00–0x80 are counted here as one-byte characters, so they
                            // never set hasChinese.
                            flags = 1;
                        }
                        else
                        {
                            // A byte from 0x81 to 0xBF in lead position is a bare continuation
                            // byte, which marks the file as not UTF-8. flags stays 0 and the next
                            // pass of the loop breaks out.
                            flags = 0;
                            isUTF8 = false;
                        }

                        // The sequence lies entirely inside this block, so its continuation bytes
                        // can be checked here. Otherwise the remainder is deferred to the next
                        // block through lastLength.
                        if (j + flags <= readLength)
                        {
                            if (flags > 1)
                            {
                                // Any lead byte of two or more bytes sets this flag. After the
                                // current block is finished, the outer loop stops and returns the
                                // current validity.
                                hasChinese = true;
                            }

                            for (int checkHead = j + 1; checkHead < j + flags; checkHead++)
                            {
                                if (data[checkHead] < 0x80 || data[checkHead] > 0xBF)
                                {
                                    isUTF8 = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Example: a three-byte lead 0xE4 at index 9999 of a 10000-byte read
                            // gives lastLength = 9999 + 3 − 10000 = 2. The next block's first two
                            // bytes are then checked as continuations.
                            lastLength = j + flags - readLength;
                        }
                        j += flags;
                    }
                }
            }
            return isUTF8;
        }

        /// <summary>
        /// 检查文件的编码格式
        /// </summary>
        /// <param name="file">文件路径</param>
        /// <returns></returns>
        public static Encoding CheckEncoding(string file)
        {
            // Returns UTF-16 LE, UTF-16 BE or UTF-8 when the first two bytes match a byte-order
            // mark. Without a mark it returns UTF-8 when CheckUTF8 accepts the content, and
            // Encoding.Default otherwise, including when any exception occurs.
            Encoding encoding = Encoding.Default;
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open))
                {
                    byte[] bom = new byte[2];
                    fs.Read(bom, 0, 2);
                    // Each byte is formatted as uppercase hex without padding, so bytes FF FE
                    // become "FF" + "FE" = "FFFE". A file shorter than two bytes leaves zeros in
                    // the buffer and falls to the default case.
                    switch (bom[0].ToString("X") + bom[1].ToString("X"))
                    {
                        case "FFFE":
                            encoding = Encoding.Unicode;
                            break;

                        case "FEFF":
                            encoding = Encoding.BigEndianUnicode;
                            break;

                        // Only EF BB, the first two bytes of the UTF-8 byte-order mark, are
                        // compared. The third byte is not read.
                        case "EFBB":
                            encoding = Encoding.UTF8;
                            break;

                        default:
                            encoding = Encoding.Default;
                            break;
                    }
                }

                // The reference check identifies the default branch, so only files without a
                // recognised mark pay for the full UTF-8 scan. The stream is already closed by
                // this point, and CheckUTF8 reopens the file.
                if (object.ReferenceEquals(encoding, Encoding.Default))
                {
                    if (CheckUTF8(file))
                    {
                        encoding = Encoding.UTF8;
                    }
                }
            }
            catch
            {
                encoding = Encoding.Default;
            }

            return encoding;
        }
        #endregion

        #region URL Encode/Decode

        /// <summary>
        /// Base64编码字符串
        /// </summary>
        /// <param name="src">源字符串</param>
        /// <param name="encoding">编码格式</param>
        /// <returns>编码后的字符串</returns>
        public static string Base64Encode(string src, Encoding encoding)
        {
            string re = string.Empty;
            try
            {
                // If src is null or the encoding cannot encode it, the exception is swallowed and
                // src comes back unchanged. For example, a null encoding returns the plain input.
                re = Convert.ToBase64String(encoding.GetBytes(src));
            }
            catch
            {
                re = src;
            }

            return re;
        }

        /// <summary>
        /// Base64解码字符串
        /// </summary>
        /// <param name="src">源字符串</param>
        /// <param name="encoding">编码格式</param>
        /// <returns>解码后的字符串</returns>
        public static string Base64Decode(string src, Encoding encoding)
        {
            string re = string.Empty;
            try
            {
                // Input that is not valid Base64 is returned as is. Callers therefore cannot tell
                // from the result whether decoding happened.
                re = encoding.GetString(Convert.FromBase64String(src));
            }
            catch
            {
                re = src;
            }

            return re;
        }

        /// <summary>
        /// 由键值对字符串拆分出数值
        /// </summary>
        /// <param name="src"></param>
        /// <param name="key"></param>
        /// <param name="spliter"></param>
        /// <returns></returns>
        public static string GetValue(string src, string key, char spliter)
        {
            if (string.IsNullOrEmpty(src))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(key))
            {
                return src;
            }

            // Example: GetValue("a=1; B=2", "b", ';') splits into "a=1" and " B=2". The trimmed
            // part "B=2" matches "b=" case-insensitively, so the result is "2".
            string[] strs = src.Split(spliter);
            foreach (string str in strs)
            {
                // The length test skips a part that holds only "key=" with nothing after it. In
                // that case the scan continues and, if nothing else matches, the method returns an
                // empty string.
                if (str.Trim().StartsWith(key + "=", true, null) && str.Trim().Length > key.Length + 1)
                {
                    return str.Trim().Substring(key.Length + 1);
                }
            }

            return string.Empty;
        }
        #endregion

        #region 和文件验证相关的操作
        /// <summary>
        /// 让输入的两句文件的md5，判断两个文件的内容是否相同
        /// </summary>
        /// <param name="filePath1">文件路径1</param>
        /// <param name="filePath2">文件路径2</param>
        /// <returns></returns>
        public static bool CompareFile(string filePath1, string filePath2)
        {
            // Files of different length are reported as different without hashing. Equal-length
            // files are compared by their MD5 digests. Missing files throw from the FileStream
            // constructors.
            bool re = false;
            FileStream fs1 = new FileStream(filePath1, FileMode.Open, FileAccess.Read);
            FileStream fs2 = new FileStream(filePath2, FileMode.Open, FileAccess.Read);

            //比较两个文件的大小
            if (fs1.Length == fs2.Length)
            {
                // A single MD5 instance hashes both streams. ComputeHash reinitialises its state
                // after each full computation, so the second digest does not depend on the first.
                MD5CryptoServiceProvider dd = new MD5CryptoServiceProvider();
                byte[] a = dd.ComputeHash(fs1);
                byte[] b = dd.ComputeHash(fs2);
                string aString = Convert.ToBase64String(a);
                string bString = Convert.ToBase64String(b);

                if (aString == bString)
                {
                    re = true;
                }
            }

            fs1.Close();
            fs2.Close();
            return re;
        }

        /// <summary>
        /// 比较文件的hash值是否相同
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="hash"></param>
        /// <returns></returns>
        public static bool CompareHash(string filepath, string hash)
        {
            // The hash argument must be the Base64 form of the MD5 digest, as produced by GetHash.
            // The comparison is ordinal and case-sensitive.
            FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            MD5CryptoServiceProvider fs1 = new MD5CryptoServiceProvider();
            byte[] arrByte = fs1.ComputeHash(fs);

            fs.Close();
            string myString = Convert.ToBase64String(arrByte);

            if (myString == hash)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 返回文件的哈希值
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetHash(string filePath)
        {
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            MD5CryptoServiceProvider fs1 = new MD5CryptoServiceProvider();
            byte[] arrByte = fs1.ComputeHash(fs);

            fs.Close();
            // An MD5 digest is 16 bytes, so the result is always a 24-character Base64 string
            // ending in "==".
            return Convert.ToBase64String(arrByte);
        }
        #endregion

        #region 和时间戳相关的操作
        /// <summary>
        /// 获取一个时间戳
        /// </summary>
        /// <param name="date_time"></param>
        /// <returns></returns>
        public static long GetPhoneTime(System.DateTime date_time)
        {
            // The default epoch is 2001-01-01 08:00, parsed as a local DateTime with no time-zone
            // conversion.
            return GetPhoneTime(date_time, DateTime.Parse("2001-01-01 08:00"));
        }

        /// <summary>
        /// 获取手机时间戳
        /// </summary>
        /// <param name="date_time"></param>
        /// <param name="standard_time"></param>
        /// <returns></returns>
        public static long GetPhoneTime(System.DateTime date_time, System.DateTime standard_time)
        {
            // Whole seconds between the two times, with the fraction truncated toward zero.
            // Example: 2001-01-02 08:00 against the default epoch gives 86400. Dates before the
            // epoch give negative values.
            return (long)(date_time - standard_time).TotalSeconds;
        }
        
        /// <summary>
        /// 获取pc时间
        /// </summary>
        /// <param name="date_integer"></param>
        /// <returns></returns>
        public static System.DateTime GetPcTime(long date_integer)
        {
            return GetPcTime(date_integer, System.DateTime.Parse("2001-01-01 08:00"));
        }

        /// <summary>
        /// 获取pc时间
        /// </summary>
        /// <param name="date_integer"></param>
        /// <param name="standard_time"></param>
        /// <returns></returns>
        public static System.DateTime GetPcTime(long date_integer, DateTime standard_time)
        {
            // This inverts GetPhoneTime for the same epoch. For example, 86400 becomes 2001-01-02
            // 08:00, and any fraction dropped by GetPhoneTime is not restored.
            return standard_time.AddSeconds(date_integer);
        }
        #endregion

        #region DateTime操作
        /// <summary>
        /// 字符串生成时间格式
        /// </summary>
        /// <param name="dateTimeString">时间格式字符串</param>
        /// <returns></returns>
        public static DateTime? GetDateTimeFromString(String dateTimeString)
        {
            DateTime dateTime;

            // TryParse uses the current culture, so the same string can parse differently or fail
            // on machines with other regional settings. Failure yields null rather than an
            // exception.
            if (DateTime.TryParse(dateTimeString, out dateTime))
            {
                return dateTime;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 字符串类型转换

        /// <summary>
        /// 将符串转换为整型
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns></returns>
        public static int? CInteger(String value)
        {
            int result;

            if (!String.IsNullOrEmpty(value))
            {
                // Everything from the first '.' onward is dropped, so "12.7" becomes 12 and "-3.9"
                // becomes -3 without rounding. ".5" leaves an empty string, which then parses to
                // null.
                int pos = value.IndexOf(".");
                if (pos != -1)
                {
                    value = value.Substring(0, pos);
                }
            }

            // Null, empty, non-numeric or out-of-range text such as "3000000000" fails TryParse
            // and returns null.
            if (int.TryParse(value, out result))
            {
                return result;
            }

            return null;
        }

        #endregion

        #region 和xml相关的转换
        /// <summary>
        /// 根据节点取出节点为string的值
        /// </summary>
        /// <param name="xmlText"></param>
        /// <param name="xmlKey"></param>
        /// <returns></returns>
        public static string SearchXmlByKey(string xmlText, string xmlKey)
        {
            string output = "";
            int idx = 0, porg = 0;
            // A plain substring search takes the first occurrence of xmlKey anywhere in the text,
            // then the first <string> element after it. Example: "<key>Name</key><string> Bob
            // </string>" with key "Name" gives "Bob".
            idx = xmlText.IndexOf(xmlKey);
            // The test requires idx > 0, so a key found at position 0 is treated the same as not
            // found and yields "".
            if (idx > 0)
            {
                porg = xmlText.IndexOf("<string>", idx);
                if (porg > idx)
                {
                    porg += "<string>".Length;
                    idx = xmlText.IndexOf("</string>", porg);
                    if (idx > porg)
                    {
                        output = xmlText.Substring(porg, idx - porg);
                    }
                }
            }
            return output.Trim();
        }
        #endregion

        #region Object操作
        /// <summary>
        /// 克隆，如果不是支持序列化的类将克隆失败
        /// </summary>
        /// <param name="src">被克隆的object to clone</param>
        /// <returns>object</returns>
        public static object DeepClone(object src)
        {
            try
            {
                // Round-trips the object through BinaryFormatter in memory. Any type or member
                // that is not serializable raises an exception, and the method then returns null
                // instead of a copy.
                MemoryStream memStream = new MemoryStream();
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binaryFormatter.Serialize(memStream, src);
                memStream.Position = 0;
                object tempObject = binaryFormatter.Deserialize(memStream);
                return tempObject;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 临时文件名
        /// <summary>
        /// 得到临时文件名,包括完整路径
        /// </summary>
        /// <returns></returns>
        public static string GetTempFileFullName()
        {
            // Path.GetTempFileName creates a zero-byte file on disk with that name and returns its
            // full path.
            return Path.GetTempFileName();
        }

        /// <summary>
        /// 得到临时文件名
        /// </summary>
        /// <returns></returns>
        public static string GetTempFileName()
        {
            String fileFullName = GetTempFileFullName();

            // Only the part after the last backslash is returned, but the file created by
            // GetTempFileFullName still exists in the temp folder.
            return fileFullName.Substring(fileFullName.LastIndexOf("\\") + 1);   //获取临时的文件名
        }

        #endregion

        #region win系统相关的操作

        /// <summary>
        /// 去除非法的win文件名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetLegalWinName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            // Each of the listed characters becomes an underscore. For example, "a:b?.txt" becomes
            // "a_b_.txt".
            name = name.Replace("\\", "_").Replace("/", "_").Replace(":", "_").Replace("*", "_")
                .Replace("?", "_").Replace("\"", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_")
                .Replace("\t", "_").Replace("\n", "_").Replace("\r", "_");

            return name;
        }

        /// <summary>
        /// 去掉非法的win文件路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetLegalWinPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            string re = string.Empty;
            string[] pathArray = null;
            // The name is everything after the last backslash. With no backslash, LastIndexOf
            // gives −1, so the name is the whole input and the directory part is empty.
            string name = path.Substring(path.LastIndexOf("\\") + 1);
            path = path.Substring(0, path.LastIndexOf("\\") + 1);

            pathArray = path.Split('\\');
            if (pathArray != null)
            {
                foreach (string str in pathArray)
                {
                    re += str.Replace(":", "_").Replace("*", "_")
                        .Replace("?", "_").Replace("\"", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_")
                        .Replace("\t", "_").Replace("\n", "_").Replace("\r", "_");
                }
            }

            return re + GetLegalWinName(name);
        }

        #endregion

        #region 和字符串相关的操作

        /// <summary>
        /// 格式化文件的大小
        /// </summary>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public static string FormatFileSize(int fileSize)
        {
            return FormatFileSize((long)fileSize);
        }

        /// <summary>
        /// 格式化文件的大小
        /// </summary>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public static string FormatFileSize(long fileSize)
        {
            // Sizes below 1024 print as bytes, and larger ones print with two decimals. Example:
            // 1536 gives "1.50 KB". Because the KB branch is tested first, exactly 1048576 gives
            // "1024.00 KB". A negative size such as −5 gives "-5 bytes".
            if (fileSize < 1024)
            {
                return string.Format("{0} bytes", fileSize);
            }
            else if (fileSize >= 1024 && fileSize <= 1024 * 1024)
            {
                return string.Format("{0:F2} KB", fileSize / 1024.0);
            }
            else if (fileSize >= 1024 * 1024 && fileSize <= 1024 * 1024 * 1024)
            {
                return string.Format("{0:F2} MB", fileSize / 1024.0 / 1024);
            }
            else if (fileSize >= 1024 * 1024 * 1024)
            {
                return string.Format("{0:F2} GB", fileSize / 1024.0 / 1024 / 1024);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 按字节长度截取中英文混合字符串，非英文字符按两个字节计算
        /// </summary>
        /// <param name="s">要截取的字符串</param>
        /// <param name="length">截取的长度，以英文字符为单位</param>
        /// <returns>截取后的字符串</returns>
        public static string StringExt(string s, int length)
        {
            return StringExt(s, length, false);
        }

        /// <summary>
        /// 按字节长度截取中英文混合字符串，非英文字符按两个字节计算
        /// </summary>
        /// <param name="s">要截取的字符串</param>
        /// <param name="length">截取的长度，以英文字符为单位</param>
        /// <param name="isDoc">是否在截断处加上 ...</param>
        /// <returns>截取后的字符串</returns>
        public static string StringExt(string s, int length, bool isDoc)
        {
            return StringExt(s, length, isDoc, false);
        }

        /// <summary>
        /// 按字节长度截取中英文混合字符串，非英文字符按两个字节计算
        /// </summary>
        /// <param name="s">要截取的字符串</param>
        /// <param name="length">截取的长度，以英文字符为单位</param>
        /// <param name="isDoc">是否在截断处加上 ...</param>
        /// <param name="isPad">是否用空格补足长度</param>
        /// <returns></returns>
        public static string StringExt(string s, int length, bool isDoc, bool isPad)
        {
            return StringExt(s, length, isDoc, isPad, true);
        }

        /// <summary>
        /// 按字节长度截取中英文混合字符串，非英文字符按两个字节计算
        /// </summary>
        /// <param name="s">要截取的字符串</param>
        /// <param name="length">截取的长度，以英文字符为单位</param>
        /// <param name="isDoc">是否在截断处加上 ...</param>
        /// <param name="isPad">是否用空格补足长度</param>
        /// <param name="padRight">是否在右侧补空格</param>
        /// <returns></returns>
        public static string StringExt(string s, int length, bool isDoc, bool isPad, bool padRight)
        {
            // Display width is counted as one unit for a character whose UTF-16 high byte is zero
            // and two otherwise. Truncation happens on whole characters, with optional "..."
            // marking or space padding up to length units.
            string re = string.Empty;
            int subStringIndex = 0;
            // UTF-16 LE stores each char as a low byte then a high byte. Even indexes are low
            // bytes, and the array length is always even.
            byte[] data = Encoding.Unicode.GetBytes(s);
            int strLength = 0;
            int i = 0;

            // Each low byte adds 1, and a nonzero high byte adds another 1. The loop stops once
            // length units are reached, leaving i one past the last byte counted.
            for (; i < data.Length && strLength < length; i++)
            {
                if (i % 2 == 0)
                {
                    strLength++;
                }
                else if (data[i] > 0)
                {
                    strLength++;
                }
            }

            subStringIndex = i;

            // An odd i means the last character's low byte was counted but its high byte was not.
            // Since the length is even, an odd i is always inside the array. A nonzero high byte
            // means a wide character was only half counted, so it is dropped (i−1). A zero high
            // byte completes a narrow character (i+1). Example: "ab中" with length 3 gives "ab",
            // and "abc" with length 2 gives "ab".
            if (i % 2 == 1)
            {
                if (data[i] > 0)
                {
                    i--;
                }
                else
                {
                    i++;
                }
            }

            if (isDoc)
            {
                // When text was cut off, characters are backed off until at least four width units
                // are freed for the marker. Each step removes one UTF-16 unit and credits 2 if its
                // high byte is nonzero, otherwise 1.
                if (subStringIndex < data.Length && i != data.Length)
                {
                    int docOffset = 0;
                    while (docOffset < 4)
                    {
                        if (data[i - 1] > 0)
                        {
                            docOffset += 2;
                        }
                        else
                        {
                            docOffset++;
                        }

                        i = i - 2;
                    }
                }
            }

            re = Encoding.Unicode.GetString(data, 0, i);
            // Padding applies only when the whole string fit. Example: "ab" with length 5 becomes
            // "ab   ". For "中" with length 4 the width is 2, so the result is "中" plus two spaces.
            if (isPad && strLength < length)
            {
                if (padRight)
                {
                    re = re.PadRight(re.Length + length - strLength);
                }
                else
                {
                    re = re.PadLeft(re.Length + length - strLength);
                }
            }
            else if (isDoc)
            {
                if (subStringIndex < data.Length && i != data.Length)
                {
                    // The width of the kept text is recounted with the same rule as the first
                    // loop, which shows how many units the marker must fill.
                    strLength = 0;
                    for (int j = 0; j < i; j++)
                    {
                        if (j % 2 == 0)
                        {
                            strLength++;
                        }
                        else if (data[j] > 0)
                        {
                            strLength++;
                        }
                    }

                    // Exactly four freed units take " ..." (4 chars). Five, which happens when the
                    // last removed character was wide, take two spaces plus "..." (5 chars).
                    // Example: "abcdefgh" with length 6 and isDoc gives "ab ...", six units wide.
                    if (length - strLength == 4)
                    {
                        re += " ...";
                    }
                    else
                    {
                        re += "  ...";
                    }
                }
            }

            return re;
        }
        #endregion

        #region 和反序列化相关的操作
        /// <summary>
        /// 根据序列化的文件，反序列化出原有的对象
        /// </summary>
        /// <typeparam name="T">想要反序列化成的类型</typeparam>
        /// <param name="file">序列化文件路径</param>
        /// <returns>反序列化后的对象</returns>
        public static T Deserialize<T>(string file)
        {
            T oT;
            oT = default(T);
            try
            {
                // Reads a BinaryFormatter stream, such as one written by Serialize. The file is
                // opened read-only and shared for reading.
                System.Runtime.Serialization.IFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (Stream fs = new FileStream(file, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    // A missing file, a corrupt stream or a stored object of another type all end
                    // in the empty catch. The result is then default(T), which is null for
                    // reference types.
                    oT = (T)f.Deserialize(fs);
                }
            }
            catch
            {
            }

            return oT;
        }

        /// <summary>
        /// 序列化一个类对象到文件
        /// </summary>
        /// <typeparam name="T">class</typeparam>
        /// <param name="file">文件路径</param>
        /// <param name="tObj">实际的object</param>
        public static bool Serialize<T>(string file, T tObj)
        {
            try
            {
                System.Runtime.Serialization.IFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create truncates an existing file. False is returned on any failure,
                // including an object that is not serializable.
                Stream fs = new FileStream(file, FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                f.Serialize(fs, tObj);
                fs.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 网络操作，Post方式传递

        /// <summary>
        /// httpPost操作，类值对使用key=value&key=value的格式，默认编码格式为Encoding.Default
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postdata"></param>
        public static void HttpPost(string url, string postdata)
        {
            HttpPost(url, postdata, Encoding.Default);
        }

        /// <summary>
        /// httpPost操作，类值对使用key=value&key=value的格式
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="postdata">提交的数据</param>
        /// <param name="encode">使用的编码格式</param>
        public static void HttpPost(string url, string postdata, Encoding encode)
        {
            try
            {
                // The order url, postdata, encode must match the indexes that DoHttpPostAsync
                // unpacks.
                object[] parm = new object[3] { url, postdata, encode };
                if (m_doHttpPostAsync == null)
                {
                    m_doHttpPostAsync = new ParameterizedThreadStart(DoHttpPostAsync);
                }

                Thread thread = new Thread(m_doHttpPostAsync);
                // A background thread does not keep the process alive. A post still running at
                // exit is abandoned, and the caller never learns the outcome.
                thread.IsBackground = true;
                thread.Start(parm);
            }
            catch { }
        }
        #endregion 以上为网络操作

        #region 网络操作，Get方式传递 2010-6-9

        /// <summary>
        /// 使用不等待返回的方式去访问Get
        /// </summary>
        /// <param name="url"></param>
        public static void HttpGet(string url)
        {
            HttpGet(url, false);
        }

        /// <summary>
        /// 通过异步请求的方式来获取一个Get命令（不等待返回）,然后不再关心服务器端的处理过程
        /// </summary>
        /// <param name="url">指定的请求地址</param>
        /// <param name="urlUrlEncodeg">是否要对url进行URLEncode编码</param>
        public static void HttpGet(string url, bool urlUrlEncodeg)
        {
            if (urlUrlEncodeg)
            {
                // UrlPathEncode escapes spaces and non-ASCII characters but leaves '/', '?' and
                // '&' intact, so the URL structure is preserved.
                url = HttpUtility.UrlPathEncode(url);
            }

            try
            {
                if (m_getCommAsync == null)
                {
                    m_getCommAsync = new ParameterizedThreadStart(GetCommAsync);
                }

                Thread thread = new Thread(m_getCommAsync);
                thread.IsBackground = true;
                thread.Start(url);
            }
            catch { }
        }

        /// <summary>   
        /// 异步 HTTP Get(不等待返回结果)
        /// </summary>
        /// <param name="o"></param>
        static void GetCommAsync(object o)
        {
            try
            {
                WebClient wc = new WebClient();
                // Opening the stream sends the request and receives the response headers.
                // Disposing it at once discards the body, and any network error is swallowed.
                using (Stream stream = wc.OpenRead((String)o))
                {
                }
            }
            catch { }
        }
        #endregion 以上为网络操作 2010-6-9

        #region 和数据加密操作
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="encryptString">需要加密的字符串</param>
        /// <param name="pKey">加密密钥</param>
        /// <param name="iKey">加密向量</param>
        /// <returns>返回已加密的字符串</returns>
        public static string EncryptDES(string encryptString, string pKey, string iKey)
        {
            try
            {
                // The key is space-padded or cut to 8 characters before UTF-8 encoding. A
                // non-ASCII character makes it longer than 8 bytes, which DES rejects, and the
                // method then returns "".
                byte[] rgbKey = Encoding.UTF8.GetBytes(pKey.PadRight(8).Substring(0, 8));
                // The IV is used unpadded and must encode to exactly 8 UTF-8 bytes. Otherwise the
                // encryptor creation throws and the method returns "".
                byte[] rgbIV = Encoding.UTF8.GetBytes(iKey);
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block using the provider's default CBC
                // mode and PKCS7 padding. Example: a 3-byte input becomes one 8-byte block, which
                // encodes to 12 Base64 characters.
                cStream.FlushFinalBlock();

                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 解密字符
        /// </summary>
        /// <param name="decryptString">需要解密的字符串</param>
        /// <param name="pKey">加密密钥</param>
        /// <param name="iKey">加密向量</param>
        /// <returns>返回已解密的字符串</returns>
        public static string DecryptDES(string decryptString, string pKey, string iKey)
        {
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(pKey.PadRight(8).Substring(0, 8));
                byte[] rgbIV = Encoding.UTF8.GetBytes(iKey);
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();

                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                // Bad Base64, wrong key or IV, or bad padding all return the input string itself
                // instead of plaintext.
                return decryptString;
            }
        }

        /// <summary>
        /// 对文件使用DES加密
        /// </summary>
        /// <param name="path">文件存储路径</param>
        /// <param name="key">加密或解密使用的密码，8个字节</param>
        /// <param name="IV">初始化向量，8个字节</param>
        public static bool DesCryptoFile(string path, string key, string IV)
        {
            return DesCryptoFile(path, key, IV, false);
        }

        /// <summary>
        /// 对文件使用DES加密
        /// </summary>
        /// <param name="path">文件存储路径</param>
        /// <param name="key">加密或解密使用的密码，8个字节</param>
        /// <param name="IV">初始化向量，8个字节</param>
        /// <param name="isDecrypt">是否解密</param>
        public static bool DesCryptoFile(string path, string key, string IV, bool isDecrypt)
        {
            // Encrypts or decrypts the file into a sibling path + ".tmp", then replaces the
            // original with it. Key and IV are used as raw UTF-8 bytes here, so each must be
            // exactly 8 bytes.
            string tempExtendName = ".tmp";
            FileStream fsr = null;
            FileStream fsw = null;

            try
            {
                byte[] bytesKey = Encoding.UTF8.GetBytes(key);
                byte[] bytesIV = Encoding.UTF8.GetBytes(IV);
                byte[] buffer = new byte[1024];

                fsr = File.OpenRead(path);
                fsw = File.OpenWrite(path + tempExtendName);

                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                ICryptoTransform ct;
                if (!isDecrypt)
                {
                    ct = DES.CreateEncryptor(bytesKey, bytesIV);
                }
                else
                {
                    ct = DES.CreateDecryptor(bytesKey, bytesIV);
                }
                CryptoStream cs = new CryptoStream(fsw, ct, CryptoStreamMode.Write);

                int readLength = 0;
                while (fsr.Position < fsr.Length)
                {
                    readLength = fsr.Read(buffer, 0, buffer.Length);
                    cs.Write(buffer, 0, readLength);
                }

                // Closing the CryptoStream writes the final padded block before the files are
                // closed. The temp file must be complete before the original is deleted and
                // replaced.
                cs.Flush();
                cs.Close();
                fsr.Close();
                fsw.Close();

                // The original is deleted first because File.Move fails when the destination
                // already exists.
                File.Delete(path);
                File.Move(path + tempExtendName, path);

                return true;
            }
            catch
            {
                if (fsr != null)
                {
                    fsr.Close();
                }

                if (fsw != null)
                {
                    fsw.Close();
                }

                // On failure the temp file is removed. The original file is left as it was unless
                // the failure happened after it was deleted.
                if (File.Exists(path + tempExtendName))
                {
                    File.Delete(path + tempExtendName);
                }

                return false;
            }
        }
        #endregion

        #region URL中使用的编解码功能
        /// <summary>
        /// URL Decode
        /// </summary>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public static string UrlDecrypt(string strUrl)
        {
            try
            {
                // This reverses the character substitution in UrlEncrypt, restoring the standard
                // Base64 characters that are awkward in URLs.
                strUrl = strUrl.Replace("!", "+").Replace("@", "/").Replace("$", "=");
                if (strUrl.Length > 2)
                {
                    // Base64 text has a length that is a multiple of four, so swapping its halves
                    // is its own inverse. Applying the same rotation again restores the original
                    // order.
                    strUrl = strUrl.Substring(strUrl.Length / 2) + strUrl.Substring(0, strUrl.Length / 2);
                }
                byte[] data = Convert.FromBase64String(strUrl);
                // Decoding as UTF-16 LE matches the encoding UrlEncrypt used. Any failure returns
                // the literal "error".
                string temp = Encoding.Unicode.GetString(data);
                return temp;
            }
            catch
            {
                return "error";
            }
        }

        /// <summary>
        /// URL Encode
        /// </summary>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public static string UrlEncrypt(string strUrl)
        {
            try
            {
                //将数据转换为二进制数据
                byte[] data = Encoding.Unicode.GetBytes(strUrl);
                // Example: "A" is the bytes 41 00, which encode to "QQA=". The halves are then
                // swapped to give "A=QQ", and the substitution below gives "A$QQ".
                string temp = (Convert.ToBase64String(data, Base64FormattingOptions.None));
                if (temp.Length > 2)
                {
                    temp = temp.Substring(temp.Length / 2) + temp.Substring(0, temp.Length / 2);
                }
                // '+', '/' and '=' are replaced with '!', '@' and '$'. UrlDecrypt must reverse
                // this in the same mapping.
                temp = temp.Replace("+", "!").Replace("/", "@").Replace("=", "$");
                return temp;
            }
            catch
            {
                return "error";
            }

        }

        #endregion

        #region 未测试有效性的log调用
        /// <summary>
        /// write a log
        /// </summary>
        /// <param name="text"></param>
        public static void Log(string text)
        {
        }
        #endregion

        #region 一些内部方法的实现
        /// <summary>
        /// 异步执行http Post
        /// </summary>
        /// <param name="o"></param>
        private static void DoHttpPostAsync(object o)
        {
            try
            {
                // Unpacks the object[] built by HttpPost in the order url, postdata, encoding. A
                // mismatched array makes a cast throw, and the empty catch swallows it.
                object[] parms = (object[])o;
                string url = (string)parms[0];
                string postdata = (string)parms[1];
                Encoding encoding = (Encoding)parms[2];

                WebClient wc = new WebClient();
                byte[] buffer = encoding.GetBytes(postdata);
                // Form encoding tells the server to read postdata as key=value&key=value pairs.
                // The caller must already have escaped the values.
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                wc.Headers.Add("ContentLength", buffer.Length.ToString());
                // UploadData blocks this worker thread until the response arrives. The response
                // bytes are discarded, and any HTTP or network error is swallowed.
                wc.UploadData(url, "POST", buffer);
            }
            catch { }
        }
        #endregion
    }
}
