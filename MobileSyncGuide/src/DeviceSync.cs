/*
 * Saves a one-row description of the connected device to a serialized DataTable file and reads it
 * back. Reading either checks that the file loads or turns the row into a query-style parameter
 * string. The constructor makes sure the temporary folder exists. Export fills and writes the row.
 * Import and ImportOldPhoneInfo read the file from that folder and report a single progress step
 * through SyncProgress. All three need a connected device and otherwise return false or an empty
 * string.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Data;
using WindowsMobile;

namespace MobileSyncGuide
{
    public class DeviceSync : SyncInterface
    {
        // 保存临时文件的目录
        private string tmpFolder = string.Empty;

        // 手机对象
        private Device mobile;
        public DeviceSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            // Combining with an empty second part returns the path unchanged, so this stores the
            // argument as given.
            this.tmpFolder = Path.Combine(tmpFolder, "");
            // Creating the folder here means Export can write its file later without failing on a
            // missing directory.
            if (!Directory.Exists(this.tmpFolder))
            {
                Directory.CreateDirectory(this.tmpFolder);
            }
        }

        #region SyncInterface Members
        #region 事件定义 
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        #endregion
        public bool Export()
        {
            if (mobile != null && mobile.IsConnected)
            {
                using (DataTable dataTable = new DataTable("deviceinformation"))
                {
                    dataTable.Columns.Add("appname", Type.GetType("System.String"));
                    dataTable.Columns.Add("appversion", Type.GetType("System.String"));
                    dataTable.Columns.Add("devicename", Type.GetType("System.String"));
                    dataTable.Columns.Add("deviceplatform", Type.GetType("System.String"));
                    dataTable.Columns.Add("deviceversion", Type.GetType("System.String"));
                    dataTable.Columns.Add("deviceserial", Type.GetType("System.String"));
                    dataTable.Columns.Add("devicescreenwidth", Type.GetType("System.String"));
                    dataTable.Columns.Add("devicescreenheight", Type.GetType("System.String"));

                    // The text is fixed with 0/1 filled in, and the event reports step 0 of 1
                    // because only one row is produced.
                    string text = string.Format("正在导出设备信息...( {0}/{1} )", 0, 1);
                    SyncProgressEventArgs e = new SyncProgressEventArgs(0, 1, text);

                    DataRow row = dataTable.NewRow();
                    row["appname"] = "evnelix";
                    row["appversion"] = "1.0";
                    row["devicename"] = "wm"; //WindowsMobile。
                    // A Param of 0 selects "sp"; any other value selects "ppc".
                    row["deviceplatform"] = WindowsMobile.DeviceInformation.Param == 0 ? "sp" : "ppc";
                    // Joins the two version parts with a dot; for example, 5 and 2 become "5.2".
                    row["deviceversion"] = DeviceInformation.MajorVersion.ToString() + "." + DeviceInformation.MinorVersion.ToString();
                    row["deviceserial"] = DeviceInformation.Serial;
                    // Screen sizes are stored as text, and ImportOldPhoneInfo later joins them as
                    // width x height.
                    row["devicescreenwidth"] = DeviceInformation.CXScreen.ToString();
                    row["devicescreenheight"] = DeviceInformation.CYScreen.ToString();

                    dataTable.Rows.Add(row);

                    if (SyncProgress != null)
                    {
                        SyncProgress(this, e);
                    }
                    // A handler that sets Cancel stops the export before the file is written.
                    if (e.Cancel)
                    {
                        return false;
                    }
                    if (!e.Cancel)
                    {
                        // Trimming a trailing backslash before adding one leaves a single
                        // separator even when the folder ends in one. Import and
                        // ImportOldPhoneInfo find the same file through Path.Combine.
                        bool b = Common.Serialize<DataTable>(tmpFolder.TrimEnd('\\') + "\\deviceinformation.dat", dataTable);
                        if (b)
                        {
                            return true;
                        }
                    }
                }//end using
            }

            return false;
        }
        public bool Import()
        {
            if (mobile != null && mobile.IsConnected)
            {
                // A missing file means no Export wrote into this folder, so the import fails.
                if (!File.Exists(Path.Combine(tmpFolder, "deviceinformation.dat")))
                {
                    return false;
                }
                DataTable dataTable = (DataTable)Common.Deserialize<DataTable>(Path.Combine(tmpFolder, "deviceinformation.dat"));
                using (dataTable)
                {
                    string text = string.Format("正在读入设备信息...( {0}/{1} )", 0, 1);
                    SyncProgressEventArgs e = new SyncProgressEventArgs(0, 1, text);

                    // The table must have at least one row; only the first row is read.
                    DataRow dr = dataTable.Rows[0];
                    string cmd = string.Format("src={0}&srcver={1}&phone={2}&psys={3}&psysver={4}&uniqueid={5}&resolution={6}x{7}",
                        Convert.ToString(dr["appname"]),
                       Convert.ToString(dr["appversion"]),
                       Convert.ToString(dr["devicename"]),
                       Convert.ToString(dr["deviceplatform"]),
                       Convert.ToString(dr["deviceversion"]),
                       Convert.ToString(dr["deviceserial"]),
                       Convert.ToString(dr["devicescreenwidth"]),
                       Convert.ToString(dr["devicescreenheight"]));

                    if (SyncProgress != null)
                    {
                        SyncProgress(this, e);
                    }
                    // Lets the UI handle pending input before Cancel is checked.
                    Application.DoEvents();

                    if (e.Cancel)
                    {
                        return false;
                    }
                    if (!e.Cancel)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the stored device description as a query-like string; for example, width 240 and
        /// height 320 give "resolution=240x320" at the end. It returns an empty string when the
        /// device is disconnected or the file is missing. Here the progress text is looked up
        /// through LanguageManager, and Cancel on the event args has no effect on the result.
        /// </summary>
        public string ImportOldPhoneInfo()
        {
            if (mobile != null && mobile.IsConnected)
            {
                if (!File.Exists(Path.Combine(tmpFolder, "deviceinformation.dat")))
                {
                    return string.Empty;
                }
                using (DataTable dataTable = (DataTable)Common.Deserialize<DataTable>(Path.Combine(tmpFolder, "deviceinformation.dat")))
                {
                    string text = string.Format(LanguageManager.GetInstance().
                            GetString("MobileSyncGuide.Text.GetDeviceInfo", "正在读入设备信息...( {0}/{1} )"), 0, 1);
                    SyncProgressEventArgs e = new SyncProgressEventArgs(0, 1, text);

                    DataRow dr = dataTable.Rows[0];
                    string cmd = string.Format("src={0}&srcver={1}&phone={2}&psys={3}&psysver={4}&uniqueid={5}&resolution={6}x{7}",
                        Convert.ToString(dr["appname"]),
                       Convert.ToString(dr["appversion"]),
                       Convert.ToString(dr["devicename"]),
                       Convert.ToString(dr["deviceplatform"]),
                       Convert.ToString(dr["deviceversion"]),
                       Convert.ToString(dr["deviceserial"]),
                       Convert.ToString(dr["devicescreenwidth"]),
                       Convert.ToString(dr["devicescreenheight"]));

                    if (SyncProgress != null)
                    {
                        SyncProgress(this, e);
                    }
                    Application.DoEvents();

                    return cmd;
                }
            }

            return string.Empty;
        }
        #endregion
    }
}
