/*
 * Wraps two SOAP proxies, PhoneService and MonbileQuestionService, each created lazily on first
 * use. The PhoneService proxy gets its Url from the BaseUrl value in NetUtility's link string.
 * Login and AttachCookie give that proxy a CookieContainer holding a LoginInfo cookie, which every
 * later SourceService call sends, so one of them must run before calls that need a session. Most
 * wrappers swallow exceptions and return -1, 0, false or null instead, so callers test results
 * rather than catching. Feedback goes through the question service, signed with an MD5 over its
 * fields plus a fixed key.
 */
using System;
using System.Net;
using System.Data;

using FeedbackService.com._91.sj.space;
using FeedbackService.com._91.gm.service;

namespace FeedbackService
{
    public class ServiceHelper
    {
        /// <summary>
        /// Reused for the life of this helper, so the cookie set by Login or AttachCookie stays
        /// with it.
        /// </summary>
        private PhoneService m_Service;
        private MonbileQuestionService m_ObjMonbileQuestionService;

        public PhoneService SourceService
        {
            get
            {
                // If the constructor throws, m_Service stays null and the next read tries again;
                // if building the Url throws, the proxy is kept with its default Url.
                if (m_Service == null)
                {
                    try
                    {
                        m_Service = new PhoneService();
                        m_Service.Url = NetUtility.GetQueryValue("BaseUrl") + "/Service/PhoneService.asmx";
                    }
                    catch
                    { }
                }

                return m_Service;
            }
        }
        /// <summary>
        /// Url is not set here, unlike SourceService, so this proxy keeps the address it was built
        /// with.
        /// </summary>
        private MonbileQuestionService ObjMonbileQuestionService
        {
            get
            {
                if (m_ObjMonbileQuestionService == null)
                {
                    m_ObjMonbileQuestionService = new MonbileQuestionService();
                }

                return m_ObjMonbileQuestionService;
            }
        }

        public bool IsConnected
        {
            get
            {
                // Only checks that a proxy object exists; no request is made, so a reachable
                // server is not implied.
                return SourceService != null;
            }
        }

        public bool IsLogin
        {
            get
            {
                try
                {
                    if (SourceService != null)
                    {
                        // The server decides, using whatever cookie the proxy now holds; any
                        // exception, such as a timeout, counts as not logged in.
                        return SourceService.CheckLogin();
                    }

                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces any previous cookies with one LoginInfo cookie and returns true once it is
        /// attached, without asking the server; IsLogin does that check.
        /// </summary>
        public bool Login(string key)
        {
            bool result = false;
            try
            {
                if (SourceService != null)
                {
                    CookieContainer _cookie = new CookieContainer();
                    Cookie _this_cookie = new Cookie();
                    _this_cookie.Name = "LoginInfo";
                    // CookieContainer.Add throws for a null or empty domain, which the catch turns
                    // into a false result.
                    _this_cookie.Domain = NetUtility.GetQueryValue("Domain");
                    _this_cookie.Value = key;
                    _this_cookie.Path = "/";
                    _cookie.Add(_this_cookie);

                    SourceService.CookieContainer = _cookie;

                    result = true;
                }
            }
            catch
            { }

            return result;
        }

        /// <summary>
        /// Keeps only LoginInfo items from a header such as "a=1; LoginInfo=xyz"; a null string
        /// still installs an empty container, clearing earlier login cookies, and returns true.
        /// </summary>
        public bool AttachCookie(string cookies, string domain)
        {
            bool result = false;

            try
            {
                if (SourceService != null)
                {
                    CookieContainer _cookie = new CookieContainer();
                    if (cookies != null)
                    {
                        cookies = cookies.TrimStart('?');
                        string[] items = cookies.Split(';');
                        foreach (string item in items)
                        {
                            string key = string.Empty;
                            string value = string.Empty;

                            string _item = item.Trim();
                            int index = _item.IndexOf("LoginInfo");

                            if (index != -1)
                            {
                                key = "LoginInfo";
                                // "LoginInfo=abc" gives "abc"; an item "LoginInfo" with no '='
                                // makes Substring throw, so the method returns false and the proxy
                                // keeps its old cookies.
                                value = _item.Substring(index + "LoginInfo=".Length);

                                Cookie _this_cookie = new Cookie();
                                _this_cookie.Name = key;
                                _this_cookie.Domain = domain;
                                _this_cookie.Value = value;
                                _this_cookie.Path = "/";
                                _cookie.Add(_this_cookie);
                            }
                        }
                    }

                    SourceService.CookieContainer = _cookie;

                    result = true;
                }
            }
            catch
            { }

            return result;
        }

        /// <summary>
        /// Returns the service's result, or 0 when the call throws; a failure before the try, while
        /// building the app list, reaches the caller instead.
        /// </summary>
        public int SubmitQuestionFeedbackInfo(int itemCode, string itemName, string addAccount, string phoneModelName, string softVersion, string phoneVersion, string linkman, string linkTelNo, string linkEmail, string questionDesc, string ip, string itunesVersion, DataTable dtInstalledApp)
        {
            string key = "FEEDBACK_SIGN_KEY_PLACEHOLDER";
            int result = -1;
            string appInfo = string.Empty;
            if (dtInstalledApp != null)
            {
                foreach (DataRow dr in dtInstalledApp.Rows)
                {
                    // Each row needs name, version and soft_type columns; name "A", version "1.0",
                    // type "2" appends "[name:A, [version:1.0, type:2];".
                    appInfo += string.Format("[name:{0}, [version:{1}, type:{2}];", dr["name"].ToString(), dr["version"].ToString(), dr["soft_type"].ToString());
                }
            }

            string remark = string.Format("{0}—{1}—{2}", questionDesc, itunesVersion, appInfo);
            // Remark and ip are sent but not signed; changing the order or the set of these fields
            // changes the hash, and null strings join as empty.
            string md5String = itemCode.ToString() + itemName + addAccount + phoneModelName +
                                          softVersion + phoneVersion + linkman + linkTelNo + linkEmail + key;

            string md5EncodeString = NetUtility.StandardMD5Encrypt(md5String);

            try
            {
                // Milliseconds, so each submit is capped at five seconds on the shared proxy.
                ObjMonbileQuestionService.Timeout = 5000;
                result = ObjMonbileQuestionService.MobileQuestionAdd_91ZS(itemCode, itemName, addAccount, phoneModelName, softVersion, phoneVersion, linkman, linkTelNo, linkEmail, remark, ip, md5EncodeString);
            }
            catch (Exception ex_)
            {
                result = 0;
            }

            return result;
        }

        public int AddPic(DataTable picsInfoTable)
        {
            int result = -1;
            if (SourceService != null)
            {
                try
                {
                    DataSet ds = new DataSet();
                    // Tables.Add throws if the table already belongs to another DataSet, and the
                    // result then stays -1.
                    ds.Tables.Add(picsInfoTable);

                    result = SourceService.AddPic(ds);
                }
                catch
                { }
            }

            return result;
        }

        public int AddPicAlbum(string albumName, int accessType)
        {
            int result = -1;
            if (SourceService != null)
            {
                try
                {
                    result = SourceService.AddPicAlbum(albumName, accessType);
                }
                catch
                { }
            }

            return result;
        }

        public DataTable GetPicAlbum()
        {
            DataTable result = null;

            try
            {
                if (SourceService != null)
                {
                    // A null DataSet throws on Tables and is caught, so no proxy, no tables and a
                    // failed call all return null.
                    DataSet ds = SourceService.LoadPicAlbum();
                    if (ds.Tables.Count > 0)
                    {
                        result = ds.Tables[0];
                    }
                }
            }
            catch
            { }

            return result;
        }

        [Obsolete]
        public int AddMusicHistory(DataTable musicInfoTable)
        {
            int result = -1;
            if (SourceService != null)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(musicInfoTable);
                }
                catch
                { }
            }

            return result;
        }

        public int AddMusicHistory(string imei, DataTable musicInfoTable)
        {
            int result = -1;
            if (SourceService != null)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(musicInfoTable);

                    // imei goes through unchanged, with the table wrapped in a new DataSet as in
                    // AddPic; the result is -1 if there is no proxy or the call fails.
                    result = SourceService.AddMusicHistory(imei, ds);
                }
                catch
                { }
            }

            return result;
        }

        [Obsolete]
        public int AddBookReadHistory(DataTable bookInfoTable)
        {
            int result = -1;
            if (SourceService != null)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(bookInfoTable);
                }
                catch
                { }
            }

            return result;
        }

        public int AddBookReadHistory(string imei, DataTable bookInfoTable)
        {
            int result = -1;
            if (SourceService != null)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(bookInfoTable);

                    // Same pattern as AddMusicHistory: -1 if there is no proxy or the call fails.
                    result = SourceService.AddBookReadHistory(imei, ds);
                }
                catch
                { }
            }

            return result;
        }

        public void AddDownNovelHistory(long bookId)
        {
            try
            {
                // Returns nothing and swallows every failure, so callers cannot tell whether the
                // record was stored.
                if (SourceService != null)
                {
                    SourceService.AddDownNovelHistory(bookId);
                }
            }
            catch
            { }
        }

        public void AddDownMusicHistory(string songname, string singername, string albumname)
        {
            try
            {
                // Returns nothing and swallows every failure, as in AddDownNovelHistory.
                if (SourceService != null)
                {
                    SourceService.AddDownMusicHistory(songname, singername, albumname);
                }
            }
            catch
            { }
        }

        public DataSet GetCalendarData()
        {
            DataSet ds = null;
            try
            {
                if (SourceService != null)
                {
                    // Null when there is no proxy or the call fails; callers must check for null.
                    ds = SourceService.GetCalendarData();
                }
            }
            catch
            { }

            return ds;
        }

        public DataSet ExportMyCalDatas()
        {
            DataSet ds = null;
            try
            {
                if (SourceService != null)
                {
                    // Null when there is no proxy or the call fails, as in GetCalendarData.
                    ds = SourceService.ExportMyCalDatas();
                }
            }
            catch
            { }

            return ds;
        }

        public DataSet ExportSpecifyCalDatas(DateTime dt1, DateTime dt2, int calendarId, string key)
        {
            DataSet ds = null;
            try
            {
                DateTime temp = dt1;
                // Reversed bounds are swapped, so the server always receives the earlier time
                // first.
                if (dt1 > dt2)
                {
                    dt1 = dt2;
                    dt2 = temp;
                }

                if (SourceService != null)
                {
                    ds = SourceService.ExportSpecifyCalDatas(dt1, dt2, calendarId, key);
                }
            }
            catch
            { }

            return ds;
        }

        public bool ImportMyCalDatas(DataSet ds)
        {
            bool result = false;
            try
            {
                if (SourceService != null)
                {
                    // False for a missing proxy, a failed call or a server refusal alike.
                    result = SourceService.ImportMyCalDatas(ds);
                }
            }
            catch
            { }

            return result;
        }

        public int ImportOneWord(DataSet ds)
        {
            int result = -1;
            try
            {
                if (SourceService != null)
                {
                    // -1 when there is no proxy or the call throws; otherwise the server's value
                    // is returned.
                    result = SourceService.ImportOneWord(ds);
                }
            }
            catch
            { }

            return result;
        }

        public DataSet ExportWord(string key)
        {
            DataSet ds = null;
            try
            {
                if (SourceService != null)
                {
                    // Null when there is no proxy or the call fails.
                    ds = SourceService.ExportOneWord(key);
                }
            }
            catch
            { }

            return ds;
        }

        public int InviteStatic(int num, string key)
        {
            try
            {
                if (SourceService != null)
                {
                    SourceService.InviteStatic(num, key);
                }
            }
            catch
            { }

            return -1;
        }

        public DataSet GetBookDownloadAddress(string bookids)
        {
            try
            {
                // No null check here: a missing proxy throws NullReferenceException inside the
                // try, so every failure returns an empty DataSet rather than null.
                return SourceService.GetBookDownloadAddress(bookids);
            }
            catch (Exception ex_)
            {
                return new DataSet();
            }
        }
    }
}
