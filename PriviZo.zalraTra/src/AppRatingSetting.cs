/*
 * Records which app versions have been rated from which phone IMEI, in one XML file per calendar
 * day in a fixed folder under the user's Personal folder. WriteAppRating loads today's file
 * through GetAppRatingHistory, appends one row, and hands the table to SaveRatingSetting, which
 * groups the rows by IMEI and rewrites the file. IsRating loads the same file and searches it. The
 * file has a data root with one item per IMEI, holding the IMEI as an attribute and one app
 * element per record with rowid, packagename and versionname. Because each method names the file
 * from today's date, records from earlier days are never read again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.IO;

namespace PriviZo.zalraTra
{
    public class AppRatingSetting
    {
        #region 保存应用程序评分的信息
        ///<summary>
        ///应用程序评分的信息
        ///</summary>
        ///<param name="table">DataTable</param>
        ///<returns></returns>
        ///<remarks>数据集格式<code>
        ///       table.Columns.Add("rowid", Type.GetType("System.Int32"));
        ///       table.Columns.Add("imei", Type.GetType("System.String"));
        ///       table.Columns.Add("packagename", Type.GetType("System.String"));
        ///       table.Columns.Add("versionname", Type.GetType("System.String"));
        ///</code></remarks> 
        private static bool SaveRatingSetting(DataTable table)
        {

            // Rewrites today's rating file from the table. It returns false for an empty table or
            // when grouping, building or saving throws, and true after a save. Rows are grouped
            // under one item per IMEI, rows with an empty IMEI are dropped, and the table's own
            // rowid values are ignored.
            string ndpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\91 Mobile\Android";
            string path = Path.Combine(ndpath, @"Config\AppRating");

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            // The local date formatted as year, month and day digits names the file, so each
            // calendar day gets its own file.
            string fileName = DateTime.Now.Date.ToString("yyyyMMdd") + ".xml";
            string historyXmlPath = Path.Combine(path, fileName);
            if (table.Rows.Count <= 0)
            {
                return false;
            }
            try
            {
                // The first pass creates one empty list per distinct non-empty IMEI, and the
                // second fills those lists in table order. Rows for one IMEI therefore keep their
                // relative order even when rows for other IMEIs sit between them.
                Dictionary<string, List<DataRow>> dict = new Dictionary<string, List<DataRow>>();
                foreach (DataRow tmpRow in table.Rows)
                {
                    string tmpImei = tmpRow["imei"].ToString();
                    if (!string.IsNullOrEmpty(tmpImei))
                    {
                        if (!dict.ContainsKey(tmpImei))
                        {
                            dict.Add(tmpImei, new List<DataRow>());
                        }
                    }
                }

                foreach (DataRow tmpRow in table.Rows)
                {
                    string tmpImei = tmpRow["imei"].ToString();
                    if (!string.IsNullOrEmpty(tmpImei))
                    {
                        if (dict.ContainsKey(tmpImei))
                        {
                            dict[tmpImei].Add(tmpRow);
                        }
                    }
                }

                XmlDocument doc = new XmlDocument();
                XmlNode xmlDec = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                doc.AppendChild(xmlDec);
                XmlElement ele = doc.CreateElement("", "data", "");
                doc.AppendChild(ele);
                // id counts across all items, not per IMEI: two rows for one IMEI and one row for
                // another are written as rowids 1, 2 and 3.
                int id = 0;
                foreach (KeyValuePair<string, List<DataRow>> kv in dict)
                {
                    string imei = kv.Key;
                    List<DataRow> tmpRows = kv.Value;
                    if (tmpRows != null && tmpRows.Count > 0)
                    {
                        XmlNode node = doc.SelectSingleNode("data");
                        XmlElement item = doc.CreateElement("item");
                        // The IMEI is stored as an attribute of item, and GetAppRatingHistory
                        // reads it back with GetAttribute.
                        item.SetAttribute("imei", imei);
                        foreach (DataRow row in tmpRows)
                        {
                            id++;
                            XmlElement tmpApp = doc.CreateElement("app");
                            XmlElement rowid = doc.CreateElement("rowid");
                            rowid.InnerText = id.ToString();
                            tmpApp.AppendChild(rowid);
                            XmlElement packagename = doc.CreateElement("packagename");
                            packagename.InnerText = row["packagename"].ToString();
                            tmpApp.AppendChild(packagename);
                            XmlElement versionname = doc.CreateElement("versionname");
                            versionname.InnerText = row["versionname"].ToString();
                            tmpApp.AppendChild(versionname);
                            item.AppendChild(tmpApp);
                        }
                        node.AppendChild(item);
                    }
                }
                // Save replaces the whole file, so any record missing from the table is gone from
                // disk.
                doc.Save(historyXmlPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        #endregion

        #region 保存应用程序评分的信息
        ///<summary>
        ///保存应用程序评分的信息
        ///</summary>
        ///<param name="imei">手机imei</param>
        ///<param name="packageName">应用程序包名</param>
        ///<param name="versionName">应用程序版本</param>
        ///<returns></returns>
        public static bool WriteAppRating(string imei,string packageName,string versionName)
        {
            // Appends one rating record for today and returns the result of SaveRatingSetting. An
            // empty IMEI returns false without reading or writing anything.
            if (string.IsNullOrEmpty(imei)) { return false; }
            string ndpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\91 Mobile\Android";
            string path = Path.Combine(ndpath, @"Config\AppRating");

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            string filename = DateTime.Now.Date.ToString("yyyyMMdd") + ".xml";
            string historyXmlPath = Path.Combine(path, filename);

            DataTable ratingData = new DataTable();
            // Without today's file, the table starts with this single row, and its rowid is
            // replaced on save.
            if (!File.Exists(historyXmlPath))
            {
                using (DataTable table = new DataTable("rating"))
                {
                    table.Columns.Add("rowid", Type.GetType("System.Int32"));
                    table.Columns.Add("imei", Type.GetType("System.String"));
                    table.Columns.Add("packagename", Type.GetType("System.String"));
                    table.Columns.Add("versionname", Type.GetType("System.String"));
                    ratingData = table;
                }
                DataRow dr;
                dr = ratingData.NewRow();
                dr.BeginEdit();
                dr["rowid"] = 1;
                dr["imei"] = imei;
                dr["packagename"] = packageName;
                dr["versionname"] = versionName;
                dr.EndEdit();
                ratingData.Rows.Add(dr);
            }
            else
            {

                // GetAppRatingHistory never returns null, so the records from a readable file are
                // kept and this record is appended. No check is made for an identical record, so
                // two calls with the same values store the record twice.
                ratingData = GetAppRatingHistory(historyXmlPath);

                if (ratingData != null && ratingData.Rows.Count >= 0)
                {
                    DataRow dr = ratingData.NewRow();
                    dr.BeginEdit();
                    dr["imei"] = imei;
                    dr["packagename"] = packageName;
                    dr["versionname"] = versionName;
                    dr.EndEdit();
                    ratingData.Rows.Add(dr);
                }
                else
                {
                    using (DataTable table = new DataTable("rating"))
                    {
                        table.Columns.Add("rowid", Type.GetType("System.Int32"));
                        table.Columns.Add("imei", Type.GetType("System.String"));
                        table.Columns.Add("packagename", Type.GetType("System.String"));
                        table.Columns.Add("versionname", Type.GetType("System.String"));
                        ratingData = table;
                    }
                    DataRow dr;
                    dr = ratingData.NewRow();
                    dr.BeginEdit();
                    dr["rowid"] = 1;
                    dr["imei"] = imei;
                    dr["packagename"] = packageName;
                    dr["versionname"] = versionName;
                    dr.EndEdit();
                    ratingData.Rows.Add(dr);
                }
            }

            // At this point the table always holds at least the new row, so every call with a
            // non-empty IMEI attempts the save.
            if (ratingData != null && ratingData.Rows.Count > 0)
            {
                return SaveRatingSetting(ratingData);
            }
            return false;
        }
        #endregion

        #region 读取应用程序评分的信息
        /// <summary>
        /// Reads a rating file into rows of rowid, imei, packagename and versionname. Under a
        /// top-level data element, each item supplies its imei attribute, which is an empty string
        /// when absent. Each of its app children becomes one row, and children with other names are
        /// skipped at every level. Any exception is swallowed and the rows read so far are
        /// returned, so a broken file gives an empty or partial table.
        /// </summary>
        private static DataTable GetAppRatingHistory(string historyPath)
        {
            DataTable table = new DataTable();

            using (DataTable tbRank = new DataTable("rating"))
            {
                tbRank.Columns.Add("rowid", Type.GetType("System.Int32"));
                tbRank.Columns.Add("imei", Type.GetType("System.String"));
                tbRank.Columns.Add("packagename", Type.GetType("System.String"));
                tbRank.Columns.Add("versionname", Type.GetType("System.String"));
                table = tbRank;
            }

            try
            {
                if (File.Exists(historyPath))
                {

                    XmlDocument doc = new XmlDocument();
                    // Clearing the resolver keeps Load from fetching external resources the
                    // document refers to.
                    doc.XmlResolver = null;
                    doc.Load(historyPath);
                    if (doc != null)
                    {
                        XmlNodeList list = doc.ChildNodes;
                        for (int i = 0; i <= list.Count - 1; i++)
                        {
                            string _node = list.Item(i).Name.ToLower();
                            switch (_node)
                            {
                                case "data":
                                    XmlNodeList dataList = list.Item(i).ChildNodes;
                                    for (int j = 0; j <= dataList.Count - 1; j++)
                                    {
                                        XmlNode dataNode = dataList.Item(j);
                                        string _subnode = dataNode.Name.ToLower();
                                        switch (_subnode)
                                        {

                                            case "item":
                                                // The cast holds because a node named item is an
                                                // element; text and comment nodes have names that
                                                // start with #.
                                                XmlElement item = (XmlElement)dataNode;
                                                string imei = item.GetAttribute("imei");
                                                XmlNodeList itemlist = dataNode.ChildNodes;
                                                for (int k = 0; k <= itemlist.Count - 1; k++)
                                                {
                                                    XmlNode appNode = itemlist.Item(k);
                                                    // The name is lowered before comparing, so APP or
                                                    // App also match.
                                                    if (appNode.Name.ToLower().CompareTo("app") == 0)
                                                    {
                                                        DataRow dr = table.NewRow();
                                                        dr.BeginEdit();
                                                        dr["imei"] = imei;
                                                        XmlNodeList appList = appNode.ChildNodes;
                                                        for (int a = 0; a <= appList.Count - 1; a++)
                                                        {
                                                            XmlNode aNode = appList.Item(a);
                                                            string _aNode = aNode.Name.ToLower();
                                                            switch (_aNode)
                                                            {

                                                                case "rowid":
                                                                    string rowid = aNode.InnerText;
                                                                    // A non-numeric rowid makes Convert.ToInt32 throw,
                                                                    // which ends the whole read at the catch below, and
                                                                    // this row is not added.
                                                                    dr["rowid"] = Convert.ToInt32(rowid);
                                                                    break;
                                                                case "packagename":
                                                                    string packagename = aNode.InnerText;
                                                                    dr["packagename"] = packagename;
                                                                    break;
                                                                case "versionname":
                                                                    string versionname = aNode.InnerText;
                                                                    dr["versionname"] = versionname;
                                                                    break;

                                                            }
                                                        }
                                                        dr.EndEdit();
                                                        table.Rows.Add(dr);
                                                    }
                                                }
                                                break;

                                        }

                                    }
                                    break;

                            }
                        }
                    }
                }


            }
            catch (Exception)
            {
               
            }

            return table;
        }
        #endregion

        #region 功能：判断此手机是否评用户对过该应用程序
        ///<summary>
        ///功能：判断此手机是否评用户对过该应用程序
        ///</summary>
        ///<param name="imei">手机imei</param>
        ///<param name="packageName">应用程序包名</param>
        ///<param name="versionName">应用程序版本</param>
        ///<returns></returns>
        public static bool IsRating(string imei, string packageName,string versionName)
        {
            // Returns true when today's file holds a record with the same IMEI, package name and
            // version name. It returns false when the IMEI is empty, today's file is missing, or
            // nothing matches. Once any row matches, later rows cannot turn the result back to
            // false.
            bool _return = false;
            if (string.IsNullOrEmpty(imei)) { return false; }
            string ndpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\91 Mobile\Android";
            string path = Path.Combine(ndpath, @"Config\AppRating");

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            string filename = DateTime.Now.Date.ToString("yyyyMMdd") + ".xml";
            string historyXmlPath = Path.Combine(path, filename);

            if (!File.Exists(historyXmlPath))
            {
                _return= false;
            }
            else
            {
                DataTable ratingData = GetAppRatingHistory(historyXmlPath);
                if (ratingData != null && ratingData.Rows.Count > 0)
                {
                    foreach (DataRow row in ratingData.Rows)
                    {

                        // A field missing from the file reads back as DBNull, whose ToString is an
                        // empty string, so a record saved without a version matches an empty
                        // versionName.
                        string localImei = row["imei"].ToString();
                        string localPackageName = row["packagename"].ToString();
                        string localVersionname = row["versionname"].ToString();

                        // Records with an empty IMEI or package name never match, and neither does
                        // a call with an empty package name.
                        if (!string.IsNullOrEmpty(imei) && !string.IsNullOrEmpty(packageName) && !string.IsNullOrEmpty(localImei) && !string.IsNullOrEmpty(localPackageName))
                        {
                            // Matching is by IMEI and package first, then by version, and
                            // CompareTo returning 0 means the strings are equal under the current
                            // culture.
                            if (imei.CompareTo(localImei) == 0 && packageName.CompareTo(localPackageName) == 0)
                            {
                                if (versionName == null && localVersionname == null)
                                {
                                    _return = true;
                                }
                                else if (versionName != null && localVersionname != null &&
                                    versionName.CompareTo(localVersionname) == 0)
                                {
                                    // After WriteAppRating with IMEI A, package p and version 1.0,
                                    // IsRating(A, p, 1.0) is true and IsRating(A, p, 1.1) is
                                    // false, and both are false once the date has changed.
                                    _return = true;
                                }
                            }
                        }
                    }
                }
            }
            return _return;
        }
        #endregion


    }
}
