/*
 * Static helpers for the plug-ins: a connection string decrypted on first use whose query values
 * are looked up by key, two decoders that undo a character swap and a half rotation of Base64 text
 * before decompressing it as GZip or as the first entry of a zip archive, hex MD5 digests, DES
 * string encryption keyed from part of an MD5 digest, and folder zip and unzip through
 * SharpZipLib. LinkInfos carries the shared state: its first read decrypts m_link in place and
 * sets isDecode so later reads return the stored text, while its setter installs text taken as
 * already plain.
 */
using System;
using System.Text;
using System.Web;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;

namespace PriviZo.zalraTra
{
    /// <summary>
    /// 网络，加密等通用类
    /// </summary>
    public class NetUtility
    {
        #region 参数

        /// <summary>
        /// Tells LinkInfos whether m_link already holds plain text; while false, m_link still holds
        /// the Base64 cipher text.
        /// </summary>
        private static bool isDecode = false;//先DeCode
        private static string m_link = "Cf16vibeoq+gd9NzXB2gxaq3uU24zm1AMH4cObk+xNjReQar422Je9ObHMCZ7brwuuGEnejmLDBrEJw24pjyfA72G" +
        "IhUAn5A2Sw9Oa9IyA9MkAOxqOi6Z6WNcTMwtW9k/dFOrnilyjyDKiaa3KBxYnhOGdAra3mLNCTJRL9Rh0g=";

        #endregion

        #region 基础处理

        /// <summary>
        /// 返回链接服务器和一些参数
        /// </summary>
        public static string LinkInfos
        {
            get
            {
                // Decryption runs once; Decrypt returns an empty string on any failure, and
                // because isDecode is set either way, that empty result is what later reads
                // return.
                if (!isDecode)
                {
                    m_link = Decrypt(m_link, "LINK_KEY_PLACEHOLDER");
                    isDecode = true;
                }
                return m_link;
            }
            // A link string of the caller's own replaces the built-in one.
            set
            {
                m_link = value;
                // Marking it decoded stops a later get from running Decrypt on the plain value.
                isDecode = true;
            }
        }

        /// <summary>
        /// 百度音乐地址
        /// </summary>
        public static string BDUrl
        {
            get { return "http://box.zhangmen.baidu.com/m?gate=1&ct=134217728&tn=baidumt,"; }
        }

        /// <summary>
        /// 获取指定key的QueryString的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetQueryValue(string key)
        {
            // Reads through LinkInfos, so the first lookup also triggers the one-time decryption.
            return GetQueryValue(LinkInfos, key);
        }

        /// <summary>
        /// 获取指定key的QueryString的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetQueryValue(string queryString, string key)
        {
            // A leading '?' is dropped so the first pair reads as key=value; the pairs are then
            // split on '&' by Common.GetValue.
            queryString = queryString.TrimStart('?');
            return Common.GetValue(queryString, key, '&');
        }

        #region 压缩处理

        /// <summary>
        /// 从.net tostring后的字符串得到原始字符串
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string FromWebUrlString(string input)
        {
            // Any failure, such as null input, bad Base64 or data that is not GZip, is swallowed
            // and leaves this empty result.
            string sResult = "";
            try
            {
                //注意.net tostring进行处理的这里字符串需要再转换！
                input = input.Replace("!", "+").Replace("@", "/").Replace("$", "=");
                //重新组合字符串
                if (input.Length >= 2)
                {
                    // The '!', '@' and '$' substitutes have just been mapped back to '+', '/' and
                    // '='; now the halves are swapped: "ABCDE" (length 5) gives Substring(2) "CDE"
                    // plus Substring(0, 2) "AB", so "CDEAB".
                    input = input.Substring(input.Length / 2) + input.Substring(0, input.Length / 2);
                }
                // The decoded bytes are a GZip stream whose content is read as GB2312 text.
                byte[] rb = Convert.FromBase64String(input);
                MemoryStream ms = new MemoryStream(rb);
                GZipStream gz = new GZipStream(ms, CompressionMode.Decompress);

                // Disposing the reader also disposes the GZip stream and the memory stream beneath
                // it.
                using (StreamReader sr = new StreamReader(gz, System.Text.Encoding.GetEncoding("gb2312")))
                {
                    sResult = sr.ReadToEnd();
                }
            }
            catch { }
            return sResult;
        }

        /// <summary>
        /// 从.net tostring后的字符串得到原始字符串
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string FromWebUrlString2(string input)
        {
            // Same unswapping as FromWebUrlString, but the payload is a zip archive, of which
            // DecompressBytes reads only the first entry; any failure returns an empty string.
            try
            {
                //注意.net tostring进行处理的这里字符串需要再转换！
                input = input.Replace("!", "+").Replace("@", "/").Replace("$", "=");

                //重新组合字符串
                if (input.Length >= 2)
                {
                    input = input.Substring(input.Length / 2) + input.Substring(0, input.Length / 2);
                }
                //base64解码

                byte[] bytes = System.Convert.FromBase64String(input);

                return Encoding.GetEncoding("gb2312").GetString(DecompressBytes(bytes));
            }
            catch
            {
                return "";
            }
        }

        static byte[] DecompressBytes(byte[] input)
        {
            using (MemoryStream ms = new MemoryStream(input))
            {

                using (ZipInputStream zipInput = new ZipInputStream(ms))
                {
                    //解压成字节数组
                    using (MemoryStream msToReadFrom = new MemoryStream())
                    {
                        // Only the first entry is read; when the archive has none, nothing is
                        // written and an empty array comes back.
                        ZipEntry theEntry = zipInput.GetNextEntry();
                        if (theEntry != null)
                        {
                            byte[] adHoc = new byte[4096];
                            while (true)
                            {
                                // Read returns 0 at the end of the current entry, which ends the
                                // loop.
                                int size = zipInput.Read(adHoc, 0, adHoc.Length);
                                if (size > 0)
                                {
                                    msToReadFrom.Write(adHoc, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        using (BinaryReader reader = new BinaryReader(msToReadFrom))
                        {
                            byte[] byteB = new byte[msToReadFrom.Length];
                            // After writing, the position sits at the end, so it is rewound before
                            // the bytes are read back.
                            msToReadFrom.Seek(0, SeekOrigin.Begin);
                            reader.Read(byteB, 0, (int)msToReadFrom.Length);
                            return byteB;
                        }
                    }
                }
            }
        }
        #endregion

        #endregion

        #region 加密部分
        /// <summary>     
        /// 密码加密
        /// </summary>     
        /// <param name="strpwd"></param>     
        /// <returns></returns>     
        public static string MD5Encrypt(string strpwd)
        {
            // Hashes the bytes of the system ANSI code page (Encoding.Default), so the same text
            // can give a different digest here than in MD5 below, which uses GB2312.
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            Byte[] pwd = System.Text.Encoding.Default.GetBytes(strpwd);
            Byte[] pwdMd5 = md5.ComputeHash(pwd);
            // String concatenation treats null as empty, so the first append yields just the first
            // hex pair.
            string md5pwd = null;
            for (int i = 0; i < pwdMd5.Length; i++)
            {
                // ToString("x") drops a leading zero, so 0x0A gives "a", padded here to "0a"; the
                // result is 32 lowercase hex digits.
                string temp = pwdMd5[i].ToString("x");
                if (temp.Length == 1)
                {
                    temp = "0" + temp;
                }
                md5pwd += temp;
            }
            return md5pwd;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="AppKey"></param>
        /// <returns></returns>
        public static string MD5(string AppKey)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] bytTemp = Encoding.GetEncoding("gb2312").GetBytes(AppKey);
            byte[] bytMD5 = md5.ComputeHash(bytTemp);
            StringBuilder sTemp = new StringBuilder(32);
            for (int i = 0; i < bytMD5.Length; i++)
            {
                // PadLeft keeps two digits per byte, as in MD5Encrypt, giving 32 lowercase hex
                // characters.
                sTemp.Append(bytMD5[i].ToString("x").PadLeft(2, '0'));
            }
            string strreturn = sTemp.ToString();
            return strreturn;
        }


        /// <summary>
        /// Turns UTF-8 text into Base64 DES cipher text; any failure returns an empty string, the
        /// same value Decrypt gives on failure.
        /// </summary>
        public static string Encrypt(string content, string key)
        {
            byte[] bKey = new byte[] { };
            byte[] IV = { 0x90, 0xAB, 0xCD, 0xEF, 0x12, 0x34, 0x56, 0x78 };
            try
            {
                // The key is the 8 characters from index 8 of the 32-digit MD5 hex of key, as
                // UTF-8 bytes, which is the 8 bytes DES needs; Decrypt derives it the same way and
                // uses the same IV, so the two round-trip.
                bKey = Encoding.UTF8.GetBytes(MD5(key).Substring(8, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(content);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(bKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block; without it the final partial block
                // would be missing from ms.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reverses Encrypt: Base64 in, UTF-8 text out. content must not be null, since its Length
        /// is read before the try; a wrong key, bad Base64 or bad padding returns an empty string.
        /// </summary>
        public static string Decrypt(string content, string key)
        {
            byte[] bKey = new byte[] { };
            byte[] IV = { 0x90, 0xAB, 0xCD, 0xEF, 0x12, 0x34, 0x56, 0x78 };
            byte[] inputByteArray = new byte[content.Length];

            try
            {
                bKey = Encoding.UTF8.GetBytes(MD5(key).Substring(8, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(content);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(bKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                Encoding encoding = Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }

        #endregion

        #region file操作

        /// <summary>
        /// 压缩
        /// </summary>
        /// <param name="filename">压缩后成为压缩文件的路径</param>
        /// <param name="directory">被压缩的文件目录</param>
        /// <returns></returns>
        public static bool Zip(string filename, string directory)
        {
            try
            {
                // On any exception the method returns false instead of throwing.
                FastZip fz = new FastZip();
                fz.CreateEmptyDirectories = true;
                // Recursion is on, so subfolders are packed too, and CreateEmptyDirectories keeps
                // folders that hold no files.
                fz.CreateZip(filename, directory, true, "");
                fz = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="sourceFile">源文件</param>
        /// <param name="disPath">目标路径</param>
        /// <returns></returns>
        public static bool UnZip(string sourceFile, string disPath)
        {
            try
            {
                // The target is created first so GetFullPath gives the root every entry is checked
                // against.
                System.IO.Directory.CreateDirectory(disPath);
                string baseDir = Path.GetFullPath(disPath);

                ZipInputStream s = new ZipInputStream(File.OpenRead(sourceFile));
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Entry names that resolve outside the target folder, for example through ".."
                    // segments, get a null path and are skipped.
                    string entryPath = ResolveEntryPath(baseDir, theEntry.Name);
                    if (entryPath == null)
                    {
                        continue;
                    }

                    if (theEntry.IsDirectory)
                    {
                        System.IO.Directory.CreateDirectory(entryPath);
                    }
                    else
                    {
                        string fileName = Path.GetFileName(theEntry.Name);
                        // directory is the folder part of the name, so "a/b/c.txt" gives "a/b/";
                        // the parent folder is created only when that part is non-empty.
                        string directory = theEntry.Name.Substring(0, theEntry.Name.Length - fileName.Length);
                        string entryDir = Path.GetDirectoryName(entryPath);
                        if (directory != "" && !Directory.Exists(entryDir))
                        {
                            Directory.CreateDirectory(entryDir);
                        }

                        // A name ending in a separator has an empty file name and writes no file.
                        if (fileName != String.Empty)
                        {
                            // File.Create replaces any file already at that path.
                            FileStream streamWriter = File.Create(entryPath);

                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Reads the current entry's decompressed bytes until Read returns
                                // 0 at its end.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                        }
                    }
                }
                s.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 得到压缩项在目标目录下的完整路径，不在目标目录内时返回null
        /// </summary>
        private static string ResolveEntryPath(string baseDir, string entryName)
        {
            // Trailing separators are trimmed so the root compares the same whether or not disPath
            // ended in one.
            string root = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
            string trimmed = fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // A path passes if it is the root itself or starts with root plus a separator; the
            // separator stops a sibling such as C:\out2 from matching the root C:\out, and case is
            // ignored as in Windows paths.
            if (string.Equals(trimmed, root, StringComparison.OrdinalIgnoreCase) ||
                fullPath.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                return fullPath;
            }
            return null;
        }
        #endregion
    }
}
