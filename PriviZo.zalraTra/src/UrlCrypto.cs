/*
 * Reversibly scrambles URL text: UrlEncrypt Base64-encodes the UTF-16 bytes, swaps the two halves
 * of the Base64 string and replaces '+', '/' and '=' with '!', '@' and '$'. UrlDecrypt undoes
 * these steps in reverse order. Either method returns the text "error" on any exception, such as
 * null input or malformed Base64.
 */
using System;
using System.Text;

namespace PriviZo.zalraTra
{
    public static class UrlCrypto
    {
        public static string UrlDecrypt(string strUrl)
        {

            try
            {

                //================汉字二进制流编码转换和解码 =====================
                strUrl = strUrl.Replace("!", "+").Replace("@", "/").Replace("$", "=");
                if (strUrl.Length > 2)
                {
                    // Base64 length is a multiple of 4, so both halves are equal in length and the
                    // swap is its own inverse: "ABCDEFGH" becomes "EFGHABCD" and back again.
                    strUrl = strUrl.Substring(strUrl.Length / 2) + strUrl.Substring(0, strUrl.Length / 2);
                }

                byte[] b = Convert.FromBase64String(strUrl);
                string s = Encoding.Unicode.GetString(b);
                return s;
            }
            catch
            {
                return "error";
            }
        }


        public static string UrlEncrypt(string strUrl)
        {
            try
            {
                //================汉字二进制流编码转换和解码 =====================
                byte[] b = Encoding.Unicode.GetBytes(strUrl);
                string s = Convert.ToBase64String(b, Base64FormattingOptions.None);
                if (s.Length > 2)
                {
                    s = s.Substring(s.Length / 2) + s.Substring(0, s.Length / 2);
                }
                s = s.Replace("+", "!").Replace("/", "@").Replace("=", "$");
                return s;
            }
            catch
            {
                return "error";
            }
        }
    }
}
