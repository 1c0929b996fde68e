using System;
using System.IO;

namespace PriviZo.zalraTra
{
    /// <summary>
    /// Folder and data-value helpers shared by the plug-ins and the sync guide.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// 检查文件夹是否存在，不存在则创建
        /// </summary>
        /// <param name="path">文件夹路径</param>
        /// <returns>bool</returns>
        public static bool CheckFolder(string path)
        {
            try
            {
                // Creates each level in turn from the first path segment, so "C:\a\b" creates
                // "C:", "C:\a" and "C:\a\b".
                string[] pathSplit = path.Replace(@"/", @"\").Split(new char[] { '\\' });
                for (int i = 1; i <= pathSplit.Length; i++)
                {
                    string childPath = string.Join(@"\", pathSplit, 0, i);
                    if (!Directory.Exists(childPath))
                    {
                        Directory.CreateDirectory(childPath);
                    }
                }
                return Directory.Exists(path);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 将只有数据集获取到的值进行类型转换
        /// </summary>
        public static T GetValue<T>(object DBData, object defaultValue)
        {
            try
            {
                if (DBData == null || DBData is DBNull)
                {
                    return (T)Convert.ChangeType(defaultValue, typeof(T));
                }
                else
                {
                    return (T)Convert.ChangeType(DBData, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                }
            }
            catch
            {
                return (T)Convert.ChangeType(defaultValue, typeof(T));
            }
        }
    }
}
