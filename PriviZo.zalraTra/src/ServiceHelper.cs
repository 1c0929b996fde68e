/*
 * Wraps a PhoneService web-service proxy so that callers get plain results instead of exceptions.
 * SourceService builds the proxy on first use, and every other member goes through it. Login state
 * is a cookie container that Login or AttachCookie places on that shared proxy; calls made before
 * either of them carry no LoginInfo cookie. Most operations return a sentinel on any failure or
 * when no proxy exists: -1 for numbers, false for flags and null for data sets.
 */
using System;
using System.IO;
using System.Net;
using PriviZo.zalraTra;
using PriviZo.zalraTra.PhoneService;
using System.Data;


namespace PriviZo.zalraTra
{
    public class ServiceHelper
    {
        /// <summary>
        /// Cached proxy; it stays null until SourceService succeeds in creating it.
        /// </summary>
        private PriviZo.zalraTra.PhoneService.PhoneService m_Service = null;

        public PriviZo.zalraTra.PhoneService.PhoneService SourceService
        {
            get
            {
                // A failure in the constructor leaves the field null, so the next access tries
                // again; a failure while setting Url leaves the proxy cached with its default Url.
                if (m_Service == null)
                {
                    try
                    {
                        m_Service = new PriviZo.zalraTra.PhoneService.PhoneService();
                        // The endpoint is the BaseUrl setting with the fixed service path
                        // appended, read once when the proxy is first built, so later changes to
                        // that setting are not picked up.
                        m_Service.Url = NetUtility.GetQueryValue("BaseUrl") + "/Service/PhoneService.asmx";

                    }
                    catch
                    {
                    }
                }
                return m_Service;
            }
        }

        /// <summary>
        /// True once the proxy object exists; no request is sent, so it says nothing about whether
        /// the server is reachable.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return !(this.SourceService == null);
            }
        }

        /// <summary>
        /// Sends a CheckLogin request on every read; a network or server error reads as false, the
        /// same as not logged in.
        /// </summary>
        public bool IsLogin
        {
            get
            {
                try
                {
                    if (this.SourceService != null)
                    {
                        return this.SourceService.CheckLogin();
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
        /// Installs a single LoginInfo cookie holding key, replacing any earlier cookies, and
        /// returns true without contacting the server; IsLogin is the way to confirm it. An empty
        /// Domain setting makes adding the cookie throw, so the result is false.
        /// </summary>
        public bool Login(string key)
        {
            bool flag = false;
            try
            {
                if (this.SourceService != null)
                {
                    CookieContainer container = new CookieContainer();
                    Cookie cookie = new Cookie();
                    cookie.Name = "LoginInfo";
                    cookie.Domain = NetUtility.GetQueryValue("Domain");
                    cookie.Value = key;
                    cookie.Path = "/";
                    container.Add(cookie);
                    this.SourceService.CookieContainer = container;
                    flag = true;
                }

            }
            catch
            {
            }
            return flag;
        }

        public bool AttachCookie(string cookies, string domain)
        {
            bool flag = false;
            try
            {
                if (this.SourceService != null)
                {
                    CookieContainer container = new CookieContainer();
                    if (cookies != null)
                    {
                        // Accepts a query-style string: a leading '?' is dropped and pairs are
                        // split on ';'. For "?a=1; LoginInfo=abc" the pieces are "a=1" and
                        // "LoginInfo=abc", and only the second becomes a cookie, with value "abc".
                        cookies = cookies.TrimStart(new char[] { '?' });
                        foreach (string text in cookies.Split(new char[] { ';' }))
                        {
                            string name = string.Empty;
                            string value = string.Empty;
                            string pair = text.Trim();
                            int index = pair.IndexOf("LoginInfo");
                            if (index != -1)
                            {
                                name = "LoginInfo";
                                // The value starts after the match position plus the length of
                                // "LoginInfo=", so the name must be followed by '='; everything
                                // after it, including further '=' characters, becomes the value.
                                value = pair.Substring(index + "LoginInfo=".Length);
                                Cookie cookie = new Cookie();
                                cookie.Name = name;
                                cookie.Domain = domain;
                                cookie.Value = value;
                                cookie.Path = "/";
                                container.Add(cookie);
                            }
                        }
                    }
                    // The new container replaces the old one even when cookies is null or holds no
                    // LoginInfo pair; that leaves the proxy with no cookies and still returns
                    // true.
                    this.SourceService.CookieContainer = container;
                    flag = true;
                }
            }
            catch
            {
            }
            return flag;
        }

        public int AddPic(DataTable picsInfoTable)
        {
            int num = -1;
            if (this.SourceService != null)
            {
                try
                {
                    // The table goes into a fresh DataSet; a table that already belongs to another
                    // DataSet makes Tables.Add throw, which ends in -1. After a successful call
                    // the table stays attached to this set, so passing it again also returns -1.
                    DataSet set = new DataSet();
                    set.Tables.Add(picsInfoTable);
                    num = this.SourceService.AddPic(set);
                }
                catch
                {
                }
            }
            return num;
        }

        public int AddPicAlbum(string albumName, int accessType)
        {
            int num = -1;
            if (this.SourceService != null)
            {
                try
                {
                    num = this.SourceService.AddPicAlbum(albumName, accessType);
                }
                catch
                {
                }
            }
            return num;
        }

        public DataTable GetPicAlbum()
        {
            DataTable table = null;
            try
            {
                if (this.SourceService != null)
                {
                    DataSet set = this.SourceService.LoadPicAlbum();
                    // Only the first table of the returned set is used; an empty set or any
                    // failure gives null.
                    if (set.Tables.Count > 0)
                    {
                        table = set.Tables[0];
                    }
                }
            }
            catch
            {
            }
            return table;
        }

        public int AddMusicHistory(string imei, DataTable musicInfoTable)
        {
            int num = -1;
            if (this.SourceService != null)
            {
                try
                {
                    // Same DataSet wrapping as AddPic, so the same ownership rule applies to
                    // musicInfoTable.
                    DataSet set = new DataSet();
                    set.Tables.Add(musicInfoTable);
                    num = this.SourceService.AddMusicHistory(imei, set);
                }
                catch
                {
                }
            }
            return num;
        }

        public int AddBookReadHistory(DataTable bookInfoTable)
        {
            int num = -1;
            if (this.SourceService != null)
            {
                try
                {
                    DataSet set = new DataSet();
                    set.Tables.Add(bookInfoTable);
                }
                catch
                {
                }
            }
            return num;
        }

        public void AddDownNovelHistory(long bookId)
        {
            // Failures are swallowed, and the caller gets no sign of whether the history entry was
            // recorded; AddDownMusicHistory below behaves the same way.
            try
            {
                if (this.SourceService != null)
                {
                    this.SourceService.AddDownNovelHistory(bookId);
                }
            }
            catch
            {
            }
        }

        public void AddDownMusicHistory(string songname, string singername, string albumname)
        {
            try
            {
                if (this.SourceService != null)
                {
                    this.SourceService.AddDownMusicHistory(songname, singername, albumname);
                }
            }
            catch
            {
            }
        }

        public DataSet GetCalendarData()
        {
            DataSet set = null;
            try
            {
                if (this.SourceService != null)
                {
                    set = this.SourceService.GetCalendarData();
                }
            }
            catch
            {
            }
            return set;
        }

        public DataSet ExportMyCalDatas()
        {
            DataSet set = null;
            try
            {
                if (this.SourceService != null)
                {
                    set = this.SourceService.ExportMyCalDatas();
                }
            }
            catch
            {
            }
            return set;
        }

        public DataSet ExportSpecifyCalDatas(DateTime dt1, DateTime dt2, int calendarId, string key)
        {
            DataSet set = null;
            try
            {
                // Orders the range so dt1 is the earlier time: with dt1 on day 10 and dt2 on day
                // 3, the service receives day 3 then day 10.
                DateTime time = dt1;
                if (dt1 > dt2)
                {
                    dt1 = dt2;
                    dt2 = time;
                }
                if (this.SourceService != null)
                {
                    set = this.SourceService.ExportSpecifyCalDatas(dt1, dt2, calendarId, key);
                }
            }
            catch
            {
            }
            return set;
        }

        public bool ImportMyCalDatas(DataSet ds)
        {
            bool flag = false;
            try
            {
                if (this.SourceService != null)
                {
                    flag = this.SourceService.ImportMyCalDatas(ds);
                }
            }
            catch
            {
            }
            return flag;
        }

        public int ImportOneWord(DataSet ds)
        {
            int num = -1;
            try
            {
                if (this.SourceService != null)
                {
                    num = this.SourceService.ImportOneWord(ds);
                }
            }
            catch
            {
            }
            return num;
        }

        public DataSet ExportWord(string key)
        {
            DataSet set = null;
            try
            {
                if (this.SourceService != null)
                {
                    set = this.SourceService.ExportOneWord(key);
                }
            }
            catch
            {
            }
            return set;
        }

        public int InviteStatic(int num, string key)
        {
            try
            {
                if (this.SourceService != null)
                {
                    this.SourceService.InviteStatic(num, key);
                }
            }
            catch
            {
            }
            return -1;
        }


        #region V2新功能

        /// <summary>
        /// 根据小语种书ID集合，获取详情
        /// </summary>
        /// <param name="bookids"></param>
        public DataSet GetBookDownloadAddress(string bookids)
        {
            // Unlike the other members, this one does not check SourceService for null. A missing
            // proxy raises NullReferenceException, which is caught along with any service error,
            // written to the console and turned into an empty DataSet, so callers never receive
            // null here.
            try
            {
                return SourceService.GetBookDownloadAddress(bookids);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return new DataSet();
            }

        }

        #endregion


    }
}
