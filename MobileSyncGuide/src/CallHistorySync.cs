/*
 * Copies the device call log into a serialized DataTable file and writes such a file back into the
 * call log. Export turns each CallLogItem into a row and reports every row through SyncProgress.
 * It serializes the table only if no handler interrupted or cancelled. Import deserializes the
 * same file and rebuilds the items row by row with the same progress reporting. It then adds all
 * of them to the call log in one batch. Both need a connected device and use the file path fixed
 * by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using WindowsMobile;

namespace MobileSyncGuide
{
    public class CallHistorySync : SyncInterface
    {
        // 保存临时文件的路径
        private string tmpFolder = string.Empty;
        // Mobile对象
        private Device mobile;
        public CallHistorySync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = Path.Combine(tmpFolder, "callhistory.dat");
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
                // 取得通话历史 
                List<CallLogItem> callLog = CallLog.GetCallLog();
                // The column names are shared with Import, which reads rows back by the same
                // names, so renaming a column on one side breaks the other.
                using (DataTable dataTable = new DataTable("callhistory"))
                {
                    dataTable.Columns.Add("rowid", Type.GetType("System.Int32"));
                    dataTable.Columns.Add("phonenumber", Type.GetType("System.String"));
                    dataTable.Columns.Add("date", Type.GetType("System.DateTime"));
                    dataTable.Columns.Add("duration", Type.GetType("System.Int32"));
                    dataTable.Columns.Add("calltype", Type.GetType("System.Int32"));
                    dataTable.Columns.Add("contactid", Type.GetType("System.Int32"));
                    dataTable.Columns.Add("contactname", Type.GetType("System.String"));

                    // One args object is reused for every item, so a flag a handler sets on it is
                    // seen by the checks below. Step starts at 0 and is raised before each report,
                    // so three entries are reported as 1/3, 2/3, 3/3.
                    SyncProgressEventArgs e = new SyncProgressEventArgs(0, callLog.Count, string.Empty);
                    foreach (CallLogItem item in callLog)
                    {
                        DataRow row = dataTable.NewRow();
                        row["rowid"] = item.OID;
                        row["phonenumber"] = item.AddressNumber;
                        row["date"] = item.StartTime;
                        row["duration"] = item.Duration.TotalSeconds;
                        row["calltype"] = (int)item.CallLogType;

                        dataTable.Rows.Add(row);

                        e.Step += 1;
                        e.Text = string.Format(LanguageManager.GetInstance().
                                                GetString("MobileSyncGuide.Text.ExportCallLog", "正在导出通话记录...( {0}/{1} )"),
                            e.Step, e.Total);
                        if (SyncProgress != null)
                        {
                            SyncProgress(this, e);
                        }

                        // 散播过程中用户若取消，则不继续散播了
                        if (e.Interrupt)
                        {
                            // Interrupt returns straight away, before serialization, so no file is
                            // written on this run.
                            return false;
                        }


                        // Gives the UI a chance to process pending input between items, so a user
                        // action can reach a handler before the next row.
                        Application.DoEvents();
                    }//end foreach
                    // Cancel is read only after the loop, so the loop finishes but nothing is
                    // written. An empty call log skips the loop and still serializes an empty
                    // table, returning true.
                    if (!e.Cancel)
                    {
                        bool b = Common.Serialize<DataTable>(this.tmpFolder, dataTable);
                        if (b)
                        {
                            return true;
                        }
                    }
                }//end using
            }

            // Reached when the device is null or disconnected, when Cancel was set, or when
            // Serialize reports failure.
            return false;
        }
        public bool Import()
        {
            if (mobile != null && mobile.IsConnected)
            {
                // Without an earlier Export there is nothing to restore, so the import fails
                // without touching the device.
                if (!File.Exists(this.tmpFolder))
                {
                    return false;
                }
                DataTable dataTable = (DataTable)Common.Deserialize<DataTable>(this.tmpFolder);
                using (dataTable)
                {
                    List<CallLogItem> list = new List<CallLogItem>();

                    SyncProgressEventArgs e = new SyncProgressEventArgs(0, dataTable.Rows.Count, string.Empty);
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow dr = dataTable.Rows[i];
                        CallLogItem item = new CallLogItem();

                        item.OID = Convert.ToInt32(dr["rowid"]);
                        item.AddressNumber = Convert.ToString(dr["phonenumber"]);
                        item.StartTime = Convert.ToDateTime(dr["date"]);
                        item.Duration = ConvertSecondToTimeFormat(Convert.ToInt32(dr["duration"]));
                        // The cast unboxes the stored Int32 straight to the enum, so the column
                        // must hold the integer that Export wrote.
                        item.CallLogType = (CallLogType)dr["calltype"]; 

                        list.Add(item);

                        e.Step += 1;
                        e.Text = string.Format(LanguageManager.GetInstance().
                                                GetString("MobileSyncGuide.Text.ImportCallLog", "正在写入通话记录...{0}/{1}"),
                            e.Step, e.Total);
                        if (SyncProgress != null)
                        {
                            SyncProgress(this, e);
                        }

                        // 散播过程中用户若取消，则不继续散播了
                        if (e.Interrupt)
                        {
                            return false;
                        }

                        Application.DoEvents();
                    }
                    // The loop only collects items, and they reach the call log here in a single
                    // call. An interrupt or cancel therefore leaves the device's call log
                    // unchanged.
                    if(!e.Cancel)
                    {
                        CallLog.Add(list);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region 
        /// <summary>
        /// 将秒数转换为时间格式
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        private TimeSpan ConvertSecondToTimeFormat(int seconds)
        {
            // Splits the count into parts. For example, 3725 gives 3725/3600 = 1 hour,
            // (3725-3600)/60 = 2 minutes and 3725-3600-120 = 5 seconds, which is 01:02:05. Zero
            // and negative inputs give an empty duration.
            if(seconds > 0)
            {
                int hour = seconds/3600;
                int min = (seconds-hour*3600)/60;
                int sec = seconds-hour*3600-min*60;

                return new TimeSpan(hour, min, sec);
            }
            else
            {
                return new TimeSpan(0,0,0);
            }
        }
        #endregion
    }
}
