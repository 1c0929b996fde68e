/*
 * Keeps one reminder flag per IMEI in a single XML file in a fixed folder under the user's
 * Personal folder. WriteImeiRemider loads the whole file into a DataTable through
 * GetImeiAppInstallPermissionRemider, updates or appends the row for one IMEI, then rewrites the
 * whole file through OutImeiRemider; IsReminder loads the same file and reads the flag back. The
 * file holds a data root with one item per row, each with rowid, imei and reminder elements, so
 * the reader and writer must keep that layout in step. Nothing is cached, so every call reads the
 * file from disk again.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;


namespace PriviZo.zalraTra
{
    public static class AppPermissionSetting
    {
        /// <summary>
        /// Sets the reminder flag for one IMEI and returns true only when the file exists after the
        /// rewrite. A null or empty IMEI returns true at once without touching the disk.
        /// </summary>
        public static bool WriteImeiRemider(string imei,bool reminder)
        {
            bool _return = false;
            if (string.IsNullOrEmpty(imei)) return true;
            // Every method here builds the folder and file name the same way, so moving the file
            // means changing all of them.
            string ndpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\91 Mobile\Android";
            string path = Path.Combine(ndpath, @"Config\AppPermission\");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            string historyXmlPath = Path.Combine(path, "apkInstallPermissionRemider.xml");
            DataTable permissionReminderData = new DataTable();
            // With no file yet, the table starts with this one row. The rowid set here is replaced
            // on save anyway.
            if (!File.Exists(historyXmlPath))
            {
                using (DataTable table = new DataTable("history"))
                {
                    table.Columns.Add("rowid", Type.GetType("System.Int32"));
                    table.Columns.Add("imei", Type.GetType("System.String"));
                    table.Columns.Add("reminder", Type.GetType("System.Int32"));
                    permissionReminderData = table;
                }
                DataRow dr;
                dr = permissionReminderData.NewRow();
                dr.BeginEdit();
                dr["rowid"] = 1;
                dr["imei"] = imei;
                dr["reminder"] = reminder;
                dr.EndEdit();
                permissionReminderData.Rows.Add(dr);
            }
            else
            {
                // The reader never returns null. A malformed or partly bad file gives an empty or
                // partial table, this IMEI is added to it, and the save then overwrites the file
                // with that result.
                permissionReminderData = GetImeiAppInstallPermissionRemider(historyXmlPath);
                bool isExitImei = false;
                if (permissionReminderData != null && permissionReminderData.Rows.Count >= 0)
                {
                   
                    foreach (DataRow row in permissionReminderData.Rows)
                    {
                        string permissionReminderImei=row["imei"].ToString();
                        // Every row whose imei equals the argument is updated, so duplicate
                        // entries left in the file all get the new flag.
                        if (imei.CompareTo(permissionReminderImei) == 0)
                        {
                            row.BeginEdit();
                            // The bool goes into an Int32 column, so true is kept as 1, which is
                            // the value IsReminder treats as on.
                            row["reminder"] = reminder;
                            row.EndEdit();
                            isExitImei = true;
                        }
                    }
                    if (!isExitImei)
                    {
                        // A new IMEI is appended without a rowid, because OutImeiRemider renumbers
                        // the rows when it writes them.
                        DataRow dr= permissionReminderData.NewRow();
                        dr.BeginEdit();
                        dr["imei"] = imei;
                        dr["reminder"] = reminder;
                        dr.EndEdit();
                        permissionReminderData.Rows.Add(dr);
                    }
                }
                else
                {
                    using (DataTable table = new DataTable("history"))
                    {
                        table.Columns.Add("rowid", Type.GetType("System.Int32"));
                        table.Columns.Add("imei", Type.GetType("System.String"));
                        table.Columns.Add("reminder", Type.GetType("System.Int32"));
                        permissionReminderData = table;
                    }
                    DataRow dr;
                    dr = permissionReminderData.NewRow();
                    dr.BeginEdit();
                    dr["rowid"] = 1;
                    dr["imei"] = imei;
                    dr["reminder"] = reminder;
                    dr.EndEdit();
                    permissionReminderData.Rows.Add(dr);
                }
            }
            if (permissionReminderData != null && permissionReminderData.Rows.Count > 0)
            {
                
                // On failure OutImeiRemider returns an empty string, for which File.Exists is
                // false, so a failed save makes this method return false.
                string str = OutImeiRemider(permissionReminderData);
                if (File.Exists(str))
                {
                    _return = true;
                }
            }
            return _return;
        }

        /// <summary>
        /// Returns true for an empty IMEI, a missing file, or an IMEI not in the file. It returns
        /// false only when a matching row holds a reminder other than 1.
        /// </summary>
        public static bool IsReminder(string imei)
        {
            bool _return = true;
            if (string.IsNullOrEmpty(imei)) return true;
            string ndpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\91 Mobile\Android";
            string path = Path.Combine(ndpath, @"Config\AppPermission\");
            // The folder is created here even though this method only reads.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            string historyXmlPath = Path.Combine(path, "apkInstallPermissionRemider.xml");
            if (!File.Exists(historyXmlPath))
            {
                _return= true;
            }
            else
            {
                DataTable permissionReminderData = GetImeiAppInstallPermissionRemider(historyXmlPath);
             
                if (permissionReminderData != null && permissionReminderData.Rows.Count > 0)
                {
                    // If the IMEI appears more than once, the last matching row decides the
                    // result.
                    foreach (DataRow row in permissionReminderData.Rows)
                    {
                        string permissionReminderImei = row["imei"].ToString();
                        if (imei.CompareTo(permissionReminderImei) == 0)
                        {
                             int falg=1;
                            falg = Convert.ToInt32(row["reminder"]);

                            if (falg == 1)
                            {
                                _return = true;
                            }
                            else
                            {
                                _return = false;
                            }
                        }
                    }
                }
                
                
            }
            return _return;
        }

        #region 读取安装权限提醒配置信息
        /// <summary>
        /// Reads the reminder file into a table with rowid, imei and reminder columns, from a
        /// top-level element named data in any letter case. Each child of data adds one row, filled
        /// from the rowid, imei and reminder elements under an item node. A child that is not an
        /// item adds a row of nulls. Any exception, such as malformed XML, is swallowed and the
        /// rows read so far are returned.
        /// </summary>
        private static DataTable GetImeiAppInstallPermissionRemider(string historyPath)
        {
            DataTable table = new DataTable();
            using (DataTable tbRank = new DataTable("history"))
            {
                tbRank.Columns.Add("rowid", Type.GetType("System.Int32"));
                tbRank.Columns.Add("imei", Type.GetType("System.String"));
                tbRank.Columns.Add("reminder", Type.GetType("System.Int32"));
                table = tbRank;
            }
           
            try
            {
                if (File.Exists(historyPath))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, Load does not fetch external resources the document refers
                    // to, such as a DTD.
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
                                        DataRow dr = table.NewRow();
                                        dr.BeginEdit();

                                        XmlNode dataNode = dataList.Item(j);
                                        string _subnode = dataNode.Name.ToLower();
                                        switch (_subnode)
                                        {

                                            case "item":
                                                XmlNodeList itemlist = dataNode.ChildNodes;
                                                for (int k = 0; k <= itemlist.Count - 1; k++)
                                                {
                                                    XmlNode itemNode = itemlist.Item(k);
                                                    string _itemNode = itemNode.Name.ToLower();
                                                    switch (_itemNode)
                                                    {
                                                        case "rowid":
                                                            string rowid = itemNode.InnerText;
                                                            // Non-numeric text makes Convert.ToInt32 throw,
                                                            // which ends the whole read at the catch below.
                                                            dr["rowid"] = Convert.ToInt32(rowid);
                                                            break;
                                                        case "imei":
                                                            string imei = itemNode.InnerText;
                                                            dr["imei"] = imei;
                                                            break;
                                                        case "reminder":
                                                            string reminder = itemNode.InnerText;
                                                            dr["reminder"] = Convert.ToInt32(reminder);
                                                            break;

                                                    }
                                                    
                                                }
                                                break;

                                        }
                                        dr.EndEdit();
                                        table.Rows.Add(dr);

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


        #region 将权限提醒配置信息写入文件保存
        /// <summary>
        /// Writes the table over the reminder file and returns its path. It returns an empty string
        /// when the table has no rows or when building or saving throws. Only imei and reminder are
        /// copied from the rows; rowid is written as the row's position, so three rows become
        /// rowids 1, 2 and 3.
        /// </summary>
        private static string OutImeiRemider(DataTable table)
        {
            string ndpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\91 Mobile\Android";
            string path = Path.Combine(ndpath, @"Config\AppPermission\");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            string historyXmlPath = Path.Combine(path, "apkInstallPermissionRemider.xml");
            if (table.Rows.Count <= 0)
            {
                historyXmlPath = string.Empty;
                return historyXmlPath;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                // The declaration must be the document's first child, so it is appended before the
                // root element.
                XmlNode xmlDec = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                doc.AppendChild(xmlDec);
                XmlElement ele = doc.CreateElement("", "data", "");
                doc.AppendChild(ele);
                int i = 0;
                foreach (DataRow row in table.Rows)
                {
                    i++;
                    XmlNode node = doc.SelectSingleNode("data");
                    XmlElement item = doc.CreateElement("item");
                    XmlElement rowid = doc.CreateElement("rowid");
                    rowid.InnerText = i.ToString();
                    item.AppendChild(rowid);

                    XmlElement imei = doc.CreateElement("imei");
                    imei.InnerText = row["imei"].ToString();
                    item.AppendChild(imei);

                    XmlElement flag = doc.CreateElement("reminder");
                    // ToString of the stored Int32 gives digits such as 1 or 0, which the reader
                    // parses back with Convert.ToInt32.
                    flag.InnerText = row["reminder"].ToString();
                    item.AppendChild(flag);
                    node.AppendChild(item);


                }
                // Save replaces any existing file at this path.
                doc.Save(historyXmlPath);
            }
            catch (Exception)
            {
                historyXmlPath = string.Empty;
            }
            return historyXmlPath;
        }
        #endregion
        
    }
}
