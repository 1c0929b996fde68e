using System.Configuration;
using System.IO;

namespace PriviZo.zalraTra
{
    /// <summary>
    /// The helpers of FeedbackService.Common that the plug-ins call under this namespace, and the
    /// suite's temp folder and distribution channel.
    /// </summary>
    public static class Common
    {
        public static string GetValue(string src, string key, char spliter)
        {
            return FeedbackService.Common.GetValue(src, key, spliter);
        }

        public static string GetLegalWinName(string name)
        {
            return FeedbackService.Common.GetLegalWinName(name);
        }

        public static T Deserialize<T>(string file)
        {
            return FeedbackService.Common.Deserialize<T>(file);
        }

        public static bool Serialize<T>(string file, T tObj)
        {
            return FeedbackService.Common.Serialize<T>(file, tObj);
        }

        /// <summary>
        /// The suite's temp folder, ending in a separator.
        /// </summary>
        public static string GetPcSuiteTemp()
        {
            string folder = Path.GetTempPath().TrimEnd('\\', '/') + "\\PC Suite\\temp\\";
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The distribution channel this copy was built for (the setting Channel), compared with
        /// the CustomVersion names.
        /// </summary>
        public static string GetJudgeChannelString()
        {
            return ConfigurationManager.AppSettings["Channel"] ?? string.Empty;
        }
    }

    /// <summary>
    /// Names of the distribution channels that change what the suite offers.
    /// </summary>
    public static class CustomVersion
    {
        public const string VERSION_LENOVO = "Lenovo";
    }

    /// <summary>
    /// Objects kept in binary files, as FeedbackService.Common keeps them.
    /// </summary>
    public static class BinarySerialize
    {
        public static bool Serialize(string file, object obj)
        {
            return FeedbackService.Common.Serialize<object>(file, obj);
        }

        public static T Deserialize<T>(string file)
        {
            return FeedbackService.Common.Deserialize<T>(file);
        }
    }
}
