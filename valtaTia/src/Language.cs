/*
 * Turns a key=value language pack, stored as a resource string, into a keyed Visual Basic
 * Collection and serves strings from it. GetString loads the pack on its first call, lowercases
 * the key, and returns the value with escaped line breaks expanded, or an empty string when the
 * key is absent or anything fails. The pack is chosen by the current culture name. If none
 * matches, it falls back by installed UI culture to Simplified Chinese, Traditional Chinese or
 * English.
 */
using valtaTia.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Globalization;
using System.IO;
namespace valtaTia
{
    public static class Language
    {

        //变量
        //语言包集合
        static Collection mcolLanguage = null;

        //获取指定键值的语言字符串
        public static string GetString(string sKey)
        {
            // Empty is the answer for missing keys and for errors alike, so callers cannot tell
            // the two apart.
            string result = "";
            try
            {
                // Loading happens once: mcolLanguage is assigned before parsing starts, so even a
                // failed load leaves a non-null collection and is not retried.
                if (mcolLanguage == null)
                {
                    //加载语言包
                    LoadLanguagePack();
                }
                //全部转换为小写，便于后面的检索
                sKey = sKey.ToLower();
                //存在
                if (mcolLanguage.Contains(sKey))
                {
                    // Values were already unescaped while loading, so these replacements affect
                    // only text that still holds the literal sequences.
                    result = mcolLanguage[sKey].ToString().Replace("\\r\\n", "\r\n").Replace("\\r", "\r\n").Replace("\\n", "\r\n");
                }
                else
                {
                    result = "";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception tString = ex;
                // A null sKey throws at ToLower and ends up here as an empty string.
                result = "";
                ProjectData.ClearProjectError();
            }
            return result;
        }

        //判断集合中是否存在指定的键值
        public static bool Contains(string Key)
        {
            // Does not load the pack and does not lowercase Key, so GetString must have run first;
            // before that mcolLanguage is null and this call throws.
            return mcolLanguage.Contains(Key);
        }

        //从指定的语言包文件中加载语言包
        static bool LoadLanguagePack()
        {
            bool LoadLanguagePack = false;
            try
            {
                //定义变量
                int iEqualPos = 0;
                string strLine = null, strKey = null;
                strKey = "";
                string strValue = "";
                iEqualPos = 0;
                mcolLanguage = new Collection();

                //处理语言包
                string LangPack = valtaTia.My.Resources.Resources.ResourceManager.GetString(CultureInfo.CurrentCulture.Name);

                if (LangPack == null)
                {
                    // The fallback checks the installed UI culture, not the current culture used
                    // above: zh-CN gets zh_CN, any other zh- name such as zh-TW gets zh_TW, and
                    // everything else gets en_US.
                    if (MyProject.Computer.Info.InstalledUICulture.Name == "zh-CN")
                    {
                        LangPack = valtaTia.My.Resources.Resources.zh_CN;
                    }
                    else if (MyProject.Computer.Info.InstalledUICulture.Name.StartsWith("zh-"))
                    {
                        LangPack = valtaTia.My.Resources.Resources.zh_TW;
                    }
                    else
                    {
                        LangPack = valtaTia.My.Resources.Resources.en_US;
                    }
                }

                using (var LangStream = new StringReader(LangPack))
                {
                    do
                    {
                        strLine = LangStream.ReadLine();
                        if (strLine != null)
                        {
                            // Tabs are removed anywhere in the line, values included, after both
                            // ends are trimmed.
                            strLine = strLine.Trim().Replace("\t", "");
                            // Blank lines and lines starting with ', ; or / are comments and are
                            // skipped.
                            if (strLine.Length == 0 | Strings.Left(strLine, 1) == "'" | Strings.Left(strLine, 1) == ";" | Strings.Left(strLine, 1) == "/")
                            {
                            }
                            else
                            {
                                // InStr is 1-based and returns 0 when there is no '='. For
                                // "title=Hello" it returns 6, giving key "title" and value
                                // "Hello"; lines without '=' are ignored.
                                iEqualPos = Strings.InStr(strLine, "=");
                                if (iEqualPos > 0)
                                {
                                    strKey = Strings.Left(strLine, iEqualPos - 1).ToLower().Trim();

                                    //仅保留等号右边部分（包含可能有的;号）
                                    strValue = Strings.LTrim(Strings.Mid(strLine, iEqualPos + 1));

                                    //替换转义字符
                                    strValue = strValue.Replace("\\r\\n", "\r\n");
                                    // The combined \r\n sequence is handled first; replacing \r
                                    // first would leave a line break followed by a literal \n,
                                    // which the next step would turn into a second break.
                                    strValue = strValue.Replace("\\r", "\r\n");
                                    strValue = strValue.Replace("\\n", "\r\n");

                                    //由于VB集合对于重复的键不会自动覆盖，因此要检测是否已经存在，不存在的情况下再加入
                                    if (!mcolLanguage.Contains(strKey))
                                    {
                                        //加入到集合
                                        mcolLanguage.Add(strValue, strKey);
                                    }
                                }
                            }
                        }
                    } while (strLine != null);
                }
                // GetString ignores this result and only reads mcolLanguage.
                LoadLanguagePack = true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception tString = ex;
                // Entries added before the failure stay in the collection.
                LoadLanguagePack = false;
                ProjectData.ClearProjectError();
            }
            return LoadLanguagePack;
        }

    }
}
