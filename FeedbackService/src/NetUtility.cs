/*
 * Provides static helpers for a link query string, for encoded payloads, for MD5 hex strings and
 * for DES text encryption. LinkInfos holds a Base64 DES ciphertext that it decrypts on first read
 * and caches, and GetQueryValue reads named '&'-separated values from that text. FromWebUrlString
 * and FromWebUrlString2 undo a character swap and a half rotation, decode Base64 and then
 * decompress with GZip or a zip archive into GB2312 text. Encrypt and Decrypt take their DES key
 * from the hex output of MD5, so changing MD5's encoding or letter case changes every derived key.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using ICSharpCode.SharpZipLib.Zip;
namespace FeedbackService
{
    public class NetUtility
    {
        /// <summary>
        /// True once m_link holds plain text, so later reads of LinkInfos skip the decrypt step.
        /// </summary>
        private static bool isDecode = false;

        /// <summary>
        /// Base64 DES ciphertext of a query string, which the first read of LinkInfos overwrites
        /// with its plain text.
        /// </summary>
        private static string m_link = "Cf16vibeoq+gd9NzXB2gxaq3uU24zm1AMH4cObk+xNjReQar422Je9ObHMCZ7brwuuGEnejmLDBrEJw24pjyfA72GIhUAn5A2Sw9Oa9IyA9MkAOxqOi6Z6WNcTMwtW9k/dFOrnilyjyDKiaa3KBxYnhOGdAra3mLNCTJRL9Rh0g=";

        public static string LinkInfos
        {
            get
            {
                // If Decrypt fails it returns an empty string, which is then cached with the flag
                // set, so every later read also gets the empty string.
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
                // Marks an assigned value as plain text so that the getter never passes it to
                // Decrypt.
                isDecode = true;
            }
        }

        public static string BDUrl
        {
            get
            {
                // Constant URL returned unchanged on each read; nothing else in this class uses
                // it.
                return "http://box.zhangmen.baidu.com/m?gate=1&ct=134217728&tn=baidumt,";
            }
        }

        public static string GetQueryValue(string key)
        {
            // Reads from the decrypted LinkInfos; ServiceHelper takes its BaseUrl and Domain
            // values from here.
            return GetQueryValue(LinkInfos, key);
        }

        public static string GetQueryValue(string queryString, string key)
        {
            // Dropping a leading '?' lets a query copied from a URL parse the same as a bare query
            // string.
            queryString = queryString.TrimStart('?');
            string value = Common.GetValue(queryString, key, '&');
            // Decoding happens after the lookup, so '%2F' becomes '/' and '+' becomes a space in
            // the returned value.
            value = HttpUtility.UrlDecode(value);

            return value;
        }

        /// <summary>
        /// Any failure (bad Base64, data that is not GZip, a null input) is swallowed and the
        /// result stays empty.
        /// </summary>
        public static string FromWebUrlString(string input)
        {
            string result = string.Empty;
            try
            {
                input = input.Replace("!", "+").Replace("@", "/").Replace("$", "=");
                if (input.Length >= 2)
                {
                    // Swaps the halves: for "abcdefg", Length/2 is 3, giving "defg" + "abc" =
                    // "defgabc"; with an odd length the longer part moves to the front.
                    input = input.Substring(input.Length / 2) + input.Substring(0, input.Length / 2);
                }

                byte[] arrDecompressedBytes = System.Convert.FromBase64String(input);
                MemoryStream ms = new MemoryStream(arrDecompressedBytes);
                // Disposing the GZipStream also closes ms, because leaveOpen is not set.
                using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress))
                {
                    using (StreamReader reader = new StreamReader(gs, Encoding.GetEncoding("gb2312")))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }
            catch
            { }

            return result;
        }

        /// <summary>
        /// Same unscrambling as FromWebUrlString, but the payload is a zip archive whose first
        /// entry is read as GB2312 text; any failure gives "".
        /// </summary>
        public static string FromWebUrlString2(string input)
        {
            try
            {
                input = input.Replace("!", "+").Replace("@", "/").Replace("$", "=");
                if (input.Length >= 2)
                {
                    input = input.Substring(input.Length / 2) + input.Substring(0, input.Length / 2);
                }
                byte[] arrDecompressedBytes = System.Convert.FromBase64String(input);

                return Encoding.GetEncoding("gb2312").GetString(DecompressBytes(arrDecompressedBytes));

            }
            catch
            { }

            return "";
        }


        /// <summary>
        /// Copies only the first entry of the archive into memory in 4096-byte chunks until Read
        /// returns 0; an archive with no entries gives an empty array.
        /// </summary>
        private static byte[] DecompressBytes(byte[] input)
        {
            using (MemoryStream ms = new MemoryStream(input))
            {
                using (ZipInputStream z = new ZipInputStream(ms))
                { 
                    using (MemoryStream mem = new MemoryStream())
                    {
                        ZipEntry item = z.GetNextEntry();
                        if (item != null)
                        {
                            byte[] buffer = new byte[4096];
                            while (true)
                            {
                                int size = z.Read(buffer, 0, buffer.Length);
                                if (size > 0)
                                {
                                    mem.Write(buffer, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        using (System.IO.BinaryReader rdr = new System.IO.BinaryReader(mem))
                        {
                            byte[] data = new byte[mem.Length];
                            // Writing left mem positioned at its end, so it is rewound before the
                            // whole length is copied into data.
                            mem.Seek(0, System.IO.SeekOrigin.Begin);
                            rdr.Read(data, 0, (int)mem.Length);
                            return data;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Hashes the bytes in the system default encoding, so the result for non-ASCII text can
        /// differ between machines; md5str starts null, and concatenation treats null as empty.
        /// </summary>
        public static string MD5Encrypt(string strpwd)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] temp = Encoding.Default.GetBytes(strpwd);

            byte[] data = md5.ComputeHash(temp);
            String md5str = null;
            for (int i = 0; i < data.Length; i++)
            {

                string s = data[i].ToString("x");
                // Keeps each byte at two digits: 0x0A formats as "a" and becomes "0a", giving 32
                // characters in all.
                if (s.Length == 1)
                    s = "0" + s;
                md5str += s;
            }
            return md5str;
        }

        /// <summary>
        /// 计算MD5值
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string StandardMD5Encrypt(string source)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // UTF-8 bytes make the hash independent of machine settings; ServiceHelper signs
            // feedback fields with this method.
            byte[] temp = Encoding.UTF8.GetBytes(source);

            byte[] data = md5.ComputeHash(temp);
            String md5str = null;
            for (int i = 0; i < data.Length; i++)
            {

                string s = data[i].ToString("x");
                if (s.Length == 1)
                    s = "0" + s;
                md5str += s;
            }
            return md5str;
        }

        public static string MD5(string AppKey)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // GB2312 bytes, unlike the other two hash methods; Encrypt and Decrypt build their
            // keys from this result.
            byte[] buff = Encoding.GetEncoding("gb2312").GetBytes(AppKey);
            byte[] tbyte = md5.ComputeHash(buff);
            StringBuilder sbute = new StringBuilder(32);

            for (int i = 0; i < tbyte.Length; i++)
            {
                sbute.Append(tbyte[i].ToString("x").PadLeft(2, '0'));

            }

            string returnStr = sbute.ToString();

            return returnStr; //由于数据库是小写，故返回全小写。
        }

        /// <summary>
        /// DES in the provider's default CBC mode with a fixed IV; content is encoded as UTF-8 and
        /// returned as Base64, and any exception gives "".
        /// </summary>
        public static string Encrypt(string content, string key)
        {
            byte[] keys = new byte[0];
            byte[] ivs = new byte[] { 0x90, 0xAB, 0xCD, 0xEF, 0x12, 0x34, 0x56, 0x78 };
            try
            {
                // Characters 9 to 16 of the 32-digit hex hash are ASCII, so UTF-8 yields exactly
                // the 8 bytes that a DES key needs.
                keys = System.Text.Encoding.UTF8.GetBytes(MD5(key).Substring(8, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(content);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(keys, ivs), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // Writes the padded final block; without it the ciphertext in ms would be
                // incomplete.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch { return ""; }
        }

        /// <summary>
        /// Inverse of Encrypt with the same key derivation and IV; bad Base64, a wrong key or bad
        /// padding all return "".
        /// </summary>
        public static string Decrypt(string content, string key)
        {
            byte[] keys = new byte[0];
            byte[] ivs = new byte[] { 0x90, 0xAB, 0xCD, 0xEF, 0x12, 0x34, 0x56, 0x78 };
            byte[] inputByteArray = new byte[content.Length];
            try
            {
                keys = System.Text.Encoding.UTF8.GetBytes(MD5(key).Substring(8, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(content);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(keys, ivs), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                Encoding encoding = Encoding.UTF8;
                // Reads the plain bytes as UTF-8, matching the encoding Encrypt used.
                return encoding.GetString(ms.ToArray());
            }
            catch { return ""; }
        }


    }
}
