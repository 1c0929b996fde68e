/*
 * Backs up and restores the themes of a connected Windows Mobile device through a local "Theme"
 * folder. Export copies the ".tsk" files of the device's Theme folder into a "System" subfolder,
 * copies the file named by GetCurrentTheme into the Theme folder itself, and saves the count of
 * .tsk files to "theme.dat" beside it. Import copies the files of each immediate subfolder into
 * the device's Theme folder and counts failed copies in the failNum field. When exactly one file
 * sits at the top of the backup folder, Import applies it as the current theme. Progress goes
 * through SyncProgress.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace MobileSyncGuide
{
	public class ThemeSyncWM : SyncInterface
	{
		private WindowsMobile.Device mobile = null;
		private string tmpFolder = string.Empty;
		private WindowsMobile.FileHelper fileHelper = new WindowsMobile.FileHelper();
		private WindowsMobile.DeviceFolder deviceFolder = new WindowsMobile.DeviceFolder();

		public event EventHandler<SyncProgressEventArgs> SyncProgress;
		public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

		/// <summary>
		/// Added to by UploadTheme and read by Import after it returns, so the two share the
		/// failure count through this field.
		/// </summary>
		private int failNum = 0;

		public ThemeSyncWM(WindowsMobile.Device mobile,string tmpFolder)
		{
			this.mobile = mobile;
			// The folder is created here, so the Directory calls in Export and Import find it.
			this.tmpFolder = Path.Combine(tmpFolder, "Theme");

			if (!Directory.Exists(this.tmpFolder))
			{
				Directory.CreateDirectory(this.tmpFolder);
			}
		}

		public bool Export()
		{
			if (mobile != null && mobile.IsConnected)
			{
				using (DataTable dataTable = new DataTable("theme"))
				{
					// The saved table holds a single "count" column and the row built below.
					dataTable.Columns.Add("count", System.Type.GetType("System.Int32"));

					if (WindowsMobile.DirectoryDevice.Exists(deviceFolder.Mobile91 + "Theme"))
					{
						// The number of .tsk files becomes Total, and DownloadTheme raises Step
						// once per copied .tsk file.
						int count = GetThemeCount(deviceFolder.Mobile91 + "Theme");
						DataRow dr = dataTable.NewRow();
						dr["count"] = count;
						dataTable.Rows.Add(dr);

						string text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportTheme", "正在读取主题...( {0}/{1} )"), 0, count);
						SyncProgressEventArgs args = new SyncProgressEventArgs(0, count, text);

						DownloadTheme(deviceFolder.Mobile91 + "Theme", tmpFolder + "\\System", args);

						// The current theme file lands at the top of tmpFolder, beside "System";
						// that lone top-level file is the one UploadTheme later passes to
						// SetTheme.
						if (!string.IsNullOrEmpty(WindowsMobile.Theme.GetCurrentTheme()))
						{
							string currentTheme = WindowsMobile.Theme.GetCurrentTheme();
							string local = Path.Combine(tmpFolder, Path.GetFileName(currentTheme));
							fileHelper.CopyFromDevice(WindowsMobile.Theme.GetCurrentTheme(), local);
						}

						// Interrupt only ends DownloadTheme early; unless Cancel is set, the count
						// table is still saved.
						if (!args.Cancel)
						{
							// The file goes beside the "\Theme" folder: for "C:\Backup\Theme",
							// "C:\Backup\theme.dat".
							bool saved = Common.Serialize(Path.Combine(Path.GetDirectoryName(tmpFolder), "theme.dat"), dataTable);

							if (saved)
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		public bool Import(ref string info)
		{
			if (mobile != null && mobile.IsConnected)
			{
				int successNum = 0;

				if (Directory.Exists(tmpFolder))
				{
					int total = 0;
					// Counts files in every folder below tmpFolder; one is taken off when the top
					// level has files, since UploadTheme raises no step for it: 4 files in
					// "System" plus one on top gives 5, then 4.
					GetFileCount(tmpFolder, ref total);

					if (total > 0 && Directory.GetFiles(tmpFolder).Length > 0)
					{
						total--;
					}

					string sText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportTheme", "正在写入主题...( {0}/{1} )"), 0, total);
					SyncProgressEventArgs args = new SyncProgressEventArgs(0, total, sText);
					UploadTheme(tmpFolder, args);
					if (!args.Cancel)
					{
						// With Total 4 and one failed copy, "label-4-3-1|" is appended.
						successNum = args.Total - failNum;
						string tempSuccessNum = string.Format(LanguageManager.GetInstance().GetString("Backup.Theme", "主题") + "-{0}-{1}-", args.Total, successNum);
						string tempDtlText = string.Empty;
						tempDtlText = string.Format("{0}|", failNum);
						info += tempSuccessNum + tempDtlText;

						return true;
					}
				}
				else
				{
					// With no backup folder, a zero summary is appended and true is returned.
					successNum = 0;
					string tempSuccessNum2 = string.Format(LanguageManager.GetInstance().GetString("Backup.Theme", "主题") + "-{0}-{1}-", 0, successNum);
					string tempDtlText2 = string.Empty;
					tempDtlText2 = string.Format("{0}|", failNum);

					info += tempSuccessNum2 + tempDtlText2;

					return true;

				}
			}

			return false;
		}

		/// <summary>
		/// Matches on the full path's ending, lower-cased, so ".TSK" counts too.
		/// </summary>
		private int GetThemeCount(string folder)
		{
			int count = 0;
			var themeList = WindowsMobile.DirectoryDevice.GetFiles(folder);
			foreach (var item in themeList)
			{
				if (item.FileFullPath.ToLower().EndsWith(".tsk"))
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Only .tsk files are copied; Interrupt and DoEvents are checked only when a SyncProgress
		/// handler is attached.
		/// </summary>
		private void DownloadTheme(string remote, string local, SyncProgressEventArgs args)
		{
			if (!Directory.Exists(local))
			{
				Directory.CreateDirectory(local);
			}

			if (Directory.Exists(local))
			{
				var themeItems = WindowsMobile.DirectoryDevice.GetFiles(remote);
				if (themeItems != null && themeItems.Count > 0)
				{
					foreach (var item in themeItems)
					{
						if (item.FileName.ToLower().EndsWith(".tsk"))
						{
							fileHelper.CopyFromDevice(item.FileFullPath, local + "\\" + item.FileName);

							args.Step++;
							args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyscGuide.Text.DownloadFile", "正在下载文件 {0} ...( {1}/{2} )"), item.FileName, args.Step, args.Total);

							if (SyncProgress != null)
							{
								SyncProgress(this, args);
								if (args.Interrupt)
								{
									return;
								}
								Application.DoEvents();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds to count through ref, recursing into every subfolder.
		/// </summary>
		private void GetFileCount(string folder,ref int count)
		{
			count += Directory.GetFiles(folder).Length;
			string[] subFolders = Directory.GetDirectories(folder);
			foreach (string subFolder in subFolders)
			{
				GetFileCount(subFolder,ref count);
			}
		}

		/// <summary>
		/// Files of every subfolder go flat into the device's Theme folder, so files with the same
		/// name in different subfolders get the same device path.
		/// </summary>
		private void UploadTheme(string folder, SyncProgressEventArgs args)
		{
			string[] subFolders = Directory.GetDirectories(folder);
			foreach (string subFolder in subFolders)
			{
				if (!WindowsMobile.DirectoryDevice.Exists(deviceFolder.Mobile91 + "Theme"))
				{
					WindowsMobile.DirectoryDevice.Create(deviceFolder.Mobile91 + "Theme");
				}

				if (WindowsMobile.DirectoryDevice.Exists(deviceFolder.Mobile91 + "Theme"))
				{
					string[] files = Directory.GetFiles(subFolder);
					foreach (string file in files)
					{
						if (!fileHelper.CopyToDevice(file, deviceFolder.Mobile91 + "Theme\\" + Path.GetFileName(file)))
						{
							failNum++;
						}

						args.Step++;
						args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.UploadTheme", "正在上传主题 {0}...( {1}/{2} )"), Path.GetFileName(file), args.Step, args.Total);
						if (SyncProgress != null)
						{
							SyncProgress(this, args);
							if (args.Interrupt)
							{
								return;
							}
							Application.DoEvents();
						}
					}
				}
			}

			// Only files directly in folder count; with none or several, SetTheme is not called.
			// It receives the local file and its path in the device Theme folder.
			string[] skinTsk = Directory.GetFiles(folder);
			if (skinTsk.Length == 1)
			{
				WindowsMobile.Theme.SetTheme(skinTsk[0], Path.Combine(deviceFolder.Mobile91 + "Theme", Path.GetFileName(skinTsk[0])));
			}
		}
	}
}
