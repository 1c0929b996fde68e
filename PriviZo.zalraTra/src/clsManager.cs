/*
 * Holds URL format templates for web services, three of which a configuration setting can
 * override. It also wraps native audio routines so a caller can encode WAV to MP3 or decode MP3 to
 * WAV off the calling thread. A Run method stores the source and destination paths in instance
 * fields, then starts a background thread that reads them and passes them to the native call. The
 * thread reports the native call's boolean result through an event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PriviZo.zalraTra
{
    public class WebUrl
    {
        /// <summary>
        /// The backup site's addresses come from the setting of that name, else the built-in one.
        /// </summary>
        private static string Setting(string key, string builtIn)
        {
            // AppSettings returns null for a missing key, so only then is the built-in value used;
            // a key present with an empty value yields the empty string.
            return System.Configuration.ConfigurationManager.AppSettings[key] ?? builtIn;
        }

        /// <summary>
        /// The caller fills {0} and {1} with string.Format.
        /// </summary>
        public static string App_PostUrl =
            "http://pc.appstore.example/soft/all/checkupdate_result.aspx?net=mini&app=soft&controller={0}&action=checkupdate&method=post&cv={1}";

        /// <summary>
        /// {0} appears twice, so string.Format puts the same argument in both platform and
        /// controller.
        /// </summary>
        public static string App_SearchUrl =
            "http://pc.appstore.example/soft/all/Search_Result.aspx?platform={0}&net=mini&app=soft&controller={0}&action=search&cv={1}";

        public static string App_RepostUrl =
            "http://pc.appstore.example/soft/all/regsession.aspx?platform={0}&net=mini&app=soft&controller={0}&action=RegSession&cv={1}";

        public static string App_SpecialshowUrl =
            "http://pc.appstore.example/soft/all/show.aspx?platform={0}&net=mini&app=soft&controller={0}&action=specialshow&{1}&identifier={2}&version={3}&lang={4}&cv={5}";

        /// <summary>
        /// Placeholders are out of order: arguments go by index, so the cv value is the third
        /// argument and the two resolution parts are the fourth and fifth.
        /// </summary>
        public static string WP_WallPaperUrl =
            "http://pc.appstore.example/Pic/All/index.aspx?platform={0}&imei={1}&resolution={3}x{4}&cv={2}";

        public static string WP_LuckWallPaperUrl=
            "http://pc.appstore.example/pic/all/Controller.ashx?Action=random&resolution={0}";

        public static string RingUrl =
            "http://pc.appstore.example/Ring/All/index.aspx?platform={0}&imei={1}&cv={2}";

        public static string MediaUrl =
            "http://music.appstore.example/index.aspx?platform=android&91ver={0}&cv={1}";

        /// <summary>
        /// Needs eight format arguments, {0} through {7}; the split literal is joined into one
        /// string.
        /// </summary>
        public static string EbookUrl =
            "http://space.appstore.example/apps/Entry.aspx?MobileKey={0}&pn={1}&pv={2}&sign={3}&lang={4}&91ver={5}&prver={6}" +
                "&ReturnUrl=Novels/Index.aspx&cv={7}";

        public static string EMagazineUrl =
            "http://pc.appstore.example/Zine/All/Index.aspx?platform={0}&91ver={1}&cv={2}";

        public static string SearchUrl =
            "http://pc.appstore.example/Novels/Search.aspx?f=-1&k={0}&platform={1}";

        /// <summary>
        /// Static initializers run once before the class is first used, so later changes to these
        /// settings are not seen while the process runs.
        /// </summary>
        public static string webUrl = Setting("WebUrl.webUrl", "http://backup.appstore.example/List.aspx?MobileKey={0}&platform={1}");
        /// <summary>
        /// Has no placeholders and ends in "?", so callers append the query themselves.
        /// </summary>
        public static string backupUrl = Setting("WebUrl.backupUrl", "http://backup.appstore.example/Backup.aspx?");
        public static string backupUrlKey = Setting("WebUrl.backupUrlKey", "http://backup.appstore.example/Backup.aspx?MobileKey={0}&platform={1}");

        public static string SmsSendSuccessToNoticeWeb = 
            "http://pc.appstore.example/Services/Controller.ashx?action=SmsSendSuccess&PrimaryOrderNumber={0}&checksum={1}";
        public static string ReceiveSmsToToNoticeWeb = "http://pc.appstore.example/Services/Controller.ashx?action=AnalyseSms&ServiceNumber={0}&SmsContent={1}";
    }

    /// <summary>
    /// Calls native routines from DLLs under a relative Codes folder and runs encode or decode on a
    /// background thread, reporting success through events.
    /// </summary>
    public class RingMaker
    {
        /// <summary>
        /// Set by RunEncode or RunDecode and read by the worker thread, so both paths must be
        /// assigned before the thread starts.
        /// </summary>
        private string strSourceFile;
        private string strDestFile;

        #region Dlls

        //tqms
        [DllImport(@"Codes\tqdll.dll")]
        public static extern int CreateTQms(string file_in, int begin, int length, string file_out);

        //播放
        //打开文件
        [DllImport(@"Codes\tqmpdll.dll")]
        public static extern bool OpenMusic(string file_in, IntPtr ptr);
        //播放
        [DllImport(@"Codes\tqmpdll.dll")]
        public static extern bool PlayMusic();
        //获取歌曲长度
        [DllImport(@"Codes\tqmpdll.dll")]
        public static extern int GetMusicLength();
        //设置当前播放的歌曲点
        [DllImport(@"Codes\tqmpdll.dll")]
        public static extern bool SetMusicPos(int pos);
        //暂停
        [DllImport(@"Codes\tqmpdll.dll")]
        public static extern bool PauseMusic();
        //获取歌曲播放点
        [DllImport(@"Codes\tqmpdll.dll")]
        public static extern int GetMusicPos();
        //关闭歌曲
        [DllImport(@"Codes\tqmpdll.dll")]
        public static extern bool CloseMusic();

        [DllImport(@"Codes\wavstk.dll")]
        public static extern bool Close();
        //打开wav文件
        [DllImport(@"Codes\wavstk.dll")]
        public static extern bool Open(string fileWavName);
        //获取指定时间的L值
        [DllImport(@"Codes\wavstk.dll")]
        public static extern double GetLValue(double secondTime);
        //抽取制定时间段的wav包数据
        [DllImport(@"Codes\wavstk.dll")]
        public static extern bool Split(string fileWavOut, double begin, double end, double in_time, double out_time);
        //编码生成mp3
        [DllImport(@"Codes\wavstk.dll")]
        public static extern bool Encode(string sourceFileWav, string destFileMp3);
        //获取编码进度
        [DllImport(@"Codes\wavstk.dll")]
        public static extern int GetPercent();
        //解码
        [DllImport(@"Codes\wavstk.dll")]
        public static extern bool Decode(string sourceFileMp3, string destFileWav);
        [DllImport(@"Codes\wavstk.dll")]
        public static extern int GetDecodePercent();
        #endregion

        public void RunEncode(string strSplitWav, string strOutfile)
        {
            strSourceFile = strSplitWav;
            strDestFile = strOutfile;
            // The method group resolves to the parameterless private Encode, since ThreadStart
            // takes no arguments; the native two-string Encode does not fit.
            System.Threading.Thread fThread = new System.Threading.Thread(Encode);
            // A background thread does not keep the process alive, so exiting can cut an encode
            // short without raising the event.
            fThread.IsBackground = true;
            fThread.Start();
        }

        public void RunDecode(string strFileMp3, string strOutFileWav)
        {
            strSourceFile = strFileMp3;
            strDestFile = strOutFileWav;
            System.Threading.Thread fThread = new System.Threading.Thread(DeEncode);
            fThread.IsBackground = true;
            fThread.Start();
        }

        public delegate void EncodeFinished(bool isOK);
        public event EncodeFinished encodeFinish;

        public delegate void DecodeFinished(bool isOK);
        public event DecodeFinished decodeFinish;

        /// <summary>
        /// Runs on the worker thread, so encodeFinish handlers run there too, not on the thread
        /// that called RunEncode.
        /// </summary>
        private void Encode()
        {
            // This overload is the native static Encode, given the stored paths.
            if (Encode(strSourceFile, strDestFile))
            {
                // With no subscriber the result is simply dropped.
                if (encodeFinish != null) encodeFinish(true);
            }
            else
            {
                if (encodeFinish != null) encodeFinish(false);
            }
        }
        /// <summary>
        /// Mirrors Encode for decoding: calls the native Decode with the stored paths and raises
        /// decodeFinish on the worker thread.
        /// </summary>
        private void DeEncode()
        {
            if (Decode(strSourceFile, strDestFile))
            {
                if (decodeFinish != null) decodeFinish(true);
            }
            else
            {
                if (decodeFinish != null) decodeFinish(false);
            }
        }
    }
}
