/*
 * Exports the connected device's installed application list and imports it back. Export writes the
 * list as a three-column DataTable serialized to application.dat in the temp folder. Import
 * deserializes that file and rebuilds the list. It passes the list, with the phone info saved
 * earlier, to an AppSync method that it finds by reflection in a library beside the executable.
 * Both directions need a non-null, connected device and raise SyncProgress once per item. When a
 * handler sets Interrupt they return false, and when it sets Cancel they skip the final save or
 * install step. Import returns false until Export has produced application.dat.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using WindowsMobile;

namespace MobileSyncGuide
{
    public class ApplicationSync : SyncInterface
    {
        /// <summary>
        /// Both Export and Import check this for null and IsConnected before doing any work.
        /// </summary>
        Device mobile;
        private string tmpFolder = string.Empty;
        private FileHelper fileHelper = new FileHelper();
        private DeviceFolder deviecFolder = new DeviceFolder();
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        public ApplicationSync(Device mobile,string tmpFolder)
        {
            this.mobile = mobile;
            // Combining with an empty segment leaves the given path unchanged. The folder is
            // created here so Export's later write has a directory to land in.
            this.tmpFolder = System.IO.Path.Combine(tmpFolder, "");

            if (!System.IO.Directory.Exists(this.tmpFolder))
            {
                System.IO.Directory.CreateDirectory(this.tmpFolder);
            }
        }

        public bool Export()
        {
            if (mobile != null && mobile.IsConnected)
            {
                // The number of apps returned here becomes the progress total.
                List<AppItem> appList = AppDevice.GetApps();

                using (DataTable table = new DataTable("application"))
                {
                    // Import reads rows back by these exact column names, so renaming one breaks
                    // the round trip between the two methods.
                    table.Columns.Add("name", Type.GetType("System.String"));
                    table.Columns.Add("identifier", Type.GetType("System.String"));
                    table.Columns.Add("version", Type.GetType("System.String"));
                    

                    // The first text shows zero done, so 5 apps give "( 0/5 )".
                    string display = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportApp", "正在导出应用程序...( {0}/{1} )"), 0, appList.Count);
                    SyncProgressEventArgs args = new SyncProgressEventArgs(0, appList.Count, display);

                    foreach (AppItem app in appList)
                    {
                        DataRow row = table.NewRow();
                        row["name"] = app.AppName;
                        row["identifier"] = app.Identifier;
                        row["version"] = app.Version;

                        table.Rows.Add(row);
                        // Step is raised before the event, so handlers see 1 through Total: the
                        // third of 5 apps reports 3/5.
                        args.Step++;
                        args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportApp", "正在导出应用程序...( {0}/{1} )"), args.Step, args.Total);

                        if (SyncProgress != null)
                        {
                            // A handler can set Interrupt to abort at once with false, or set
                            // Cancel to let the loop finish but skip the save.
                            SyncProgress(this, args);
                        }
                        if (args.Interrupt)
                        {
                            return false;
                        }
                        // Pumps pending window messages so the UI stays responsive while this loop
                        // runs on the UI thread.
                        Application.DoEvents();
                    }
                    if (!args.Cancel)
                    {
                        // The trailing backslash is trimmed so exactly one separator precedes the
                        // file name. The method's result is Serialize's boolean.
                        bool b = Common.Serialize<DataTable>(tmpFolder.TrimEnd('\\') + "\\application.dat", table);
                        if (b == true)
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached when the device is missing or disconnected, when the export was cancelled,
            // or when serialization failed.
            return false;
        }
        public bool Import()
        {
            if (mobile != null && mobile.IsConnected)
            {
                // Without the file written by Export there is nothing to install.
                if (!System.IO.File.Exists(System.IO.Path.Combine(tmpFolder.TrimEnd('\\'), "application.dat")))
                {
                    return false;
                }
                DeviceSync deviceSync = new DeviceSync(mobile, tmpFolder);
                // An empty result stops the import. Otherwise this text is handed to AppSync
                // together with the app list.
                string oldPhoneInfo = deviceSync.ImportOldPhoneInfo();
                if (oldPhoneInfo.Length == 0)
                {
                    return false;
                }
                using (DataTable table = Common.Deserialize<DataTable>(System.IO.Path.Combine(tmpFolder.TrimEnd('\\'), "application.dat")))
                {
                    List<AppItem> appList = new List<AppItem>();

                    string display = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportApp", "正在读入应用程序...( {0}/{1} )"), 0, 0);
                    // Step and Total are not changed in the loop below, so every event carries the
                    // 0/0 text. Handlers can still set Interrupt or Cancel.
                    SyncProgressEventArgs args = new SyncProgressEventArgs(0, 0, display);
                    string systemFolder = deviecFolder.Book;
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow row = table.Rows[i];
                        AppItem app = new AppItem();
                        // Convert.ToString turns a DBNull cell into an empty string rather than
                        // throwing.
                        app.AppName = Convert.ToString(row["name"]);
                        app.Identifier = Convert.ToString(row["identifier"]);
                        app.Version = Convert.ToString(row["version"]);
                        
                        appList.Add(app);
                     
                        if (SyncProgress != null)
                        {
                            SyncProgress(this, args);
                        }
                        if (args.Interrupt)
                        {
                            return false;
                        }
                        Application.DoEvents();
                    }
                    if (!args.Cancel)
                    {
                        // The library is looked up in the application's startup folder. If it is
                        // absent, a warning box is shown and the import returns false.
                        string libPathAPCOPY = Application.StartupPath + "\\" + "ndiPhone.dll";
                        string className = "AppForm";
                        System.Reflection.Assembly libAPCOPY = null;
                        object objectAPCOPY = null;
                        try
                        {
                            if (!System.IO.File.Exists(libPathAPCOPY))
                            {
                                MessageBox.Show(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.InstallError", "应用程序无法安装到Windows Mobile,请使用《示例同步工具》Windows Mobile版"),
                                    LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.Alert", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                            // Type and method names are matched case-insensitively after trimming.
                            // The first matching type is created with its parameterless
                            // constructor.
                            libAPCOPY = System.Reflection.Assembly.LoadFrom(libPathAPCOPY);
                            foreach (Type t in libAPCOPY.GetTypes())
                            {
                                if (t.Name.ToLower().Trim() == className.ToLower().Trim())
                                {
                                    objectAPCOPY = System.Activator.CreateInstance(t, null);
                                    System.Reflection.MethodInfo[] methods = t.GetMethods();
                                    foreach (System.Reflection.MethodInfo method in methods)
                                    {
                                        // Only the first public method named AppSync is invoked,
                                        // with the app list and old phone info; its return value
                                        // is ignored.
                                        if (method.Name.ToLower().Trim() == ("AppSync").ToLower().Trim())
                                        {
                                            method.Invoke(objectAPCOPY, new object[] { appList,oldPhoneInfo });
                                            break;
                                        }
                                    }
                                    // The search stops after the first matching type. If no type
                                    // or method matches, the method still returns true.
                                    break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception from loading, creating or invoking, including one
                            // raised inside AppSync and wrapped by reflection, makes the import
                            // return false.
                            objectAPCOPY = null;
                            return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
