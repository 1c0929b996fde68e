/*
 * Copies the reader's e-book folder and reading history between a connected Windows Mobile device
 * and a local temporary folder, in either direction. Export reads the PandaReader history into a
 * DataTable and mirrors the device book folder into the local Books folder through the recursive
 * DownLoadBooks. Only if that is not cancelled or interrupted does it serialize the table as
 * history.dat beside that folder. Import reverses this: it rebuilds history items from
 * history.dat, sends the local tree back with UpLoadBooks, and passes the history to
 * PandaReader.AddHistory only after the upload ends without Interrupt or Cancel. Each run shares
 * one SyncProgressEventArgs whose Step, Total, Text and Interrupt pass through every recursion
 * level and every SyncProgress handler.
 */
using MobileSyncGuide;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using WindowsMobile;

namespace MobileSyncGuide
{
	public class BookSync : SyncInterface
	{
		private Device mobile;

		private string tmpFolder = string.Empty;

		private EventHandler<SyncProgressEventArgs> syncProgressHandler;

		private EventHandler<SyncCompletedEventArgs> syncCompletedHandler;

		/// <summary>
		/// Counts files whose CopyToDevice call returned false, raised by UpLoadBooks at any
		/// recursion depth and read by Import to build its report; the local failNum inside Import
		/// shadows it.
		/// </summary>
		private int failNum;

		private WindowsMobile.FileHelper fileHelper = new WindowsMobile.FileHelper();

		private DeviceFolder deviecFolder = new DeviceFolder();
		public event EventHandler<SyncProgressEventArgs> SyncProgress
		{
			add
			{
				// Locking makes the Combine and the field write one step, so subscribers added
				// from two threads at once cannot overwrite each other.
				lock (this)
				{
					this.syncProgressHandler = (EventHandler<SyncProgressEventArgs>)Delegate.Combine(this.syncProgressHandler, value);
				}
			}
			remove
			{
				lock (this)
				{
					this.syncProgressHandler = (EventHandler<SyncProgressEventArgs>)Delegate.Remove(this.syncProgressHandler, value);
				}
			}
		}

		public event EventHandler<SyncCompletedEventArgs> SyncCompleted
		{
			add
			{
				lock (this)
				{
					this.syncCompletedHandler = (EventHandler<SyncCompletedEventArgs>)Delegate.Combine(this.syncCompletedHandler, value);
				}
			}
			remove
			{
				lock (this)
				{
					this.syncCompletedHandler = (EventHandler<SyncCompletedEventArgs>)Delegate.Remove(this.syncCompletedHandler, value);
				}
			}
		}

		/// <summary>
		/// Book files are staged in a Books subfolder of the given folder, created here if missing,
		/// while history.dat goes in the given folder itself; for example C:\Tmp gives C:\Tmp\Books
		/// and C:\Tmp\history.dat.
		/// </summary>
		public BookSync(Device mobile, string tmpFolder)
		{
			this.mobile = mobile;
			this.tmpFolder = Path.Combine(tmpFolder, "Books");
			if (!Directory.Exists(this.tmpFolder))
			{
				Directory.CreateDirectory(this.tmpFolder);
			}
		}

		/// <summary>
		/// Returns true only when the device is connected, no handler sets Interrupt or Cancel, and
		/// history.dat is written; every other path returns false.
		/// </summary>
		public bool Export()
		{
			bool result;
			if (this.mobile != null && this.mobile.IsConnected)
			{
				List<ReaderHistoryItem> history = PandaReader.GetHistory();
				if (!DirectoryDevice.Exists(this.deviecFolder.Book))
				{
					DirectoryDevice.Create(this.deviecFolder.Book);
				}
				using (DataTable tab = new DataTable())
				{
					tab.Columns.Add("rowid", Type.GetType("System.Int32"));
					tab.Columns.Add("path", Type.GetType("System.String"));
					tab.Columns.Add("bookname", Type.GetType("System.String"));
					tab.Columns.Add("contentsnap", Type.GetType("System.String"));
					tab.Columns.Add("pos", Type.GetType("System.Int32"));
					tab.Columns.Add("lastreadtimer", Type.GetType("System.DateTime"));
					tab.Columns.Add("times", Type.GetType("System.String"));
					tab.Columns.Add("bookfolder", Type.GetType("System.String"));
					string operationText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportBook", "正在读取电子书...( {0}/{1} )"), 0, history.Count);
					SyncProgressEventArgs args = new SyncProgressEventArgs(0, history.Count, operationText);
					// Interrupt is checked once per history item, so a handler can stop the export
					// before any book file is copied.
					foreach (ReaderHistoryItem item in history)
					{
						DataRow row = tab.NewRow();
						// Keeps the path relative to the device book folder by removing the
						// lower-cased folder text; for paths without a leading backslash the
						// folder's own leading backslash is trimmed first so the two still match.
						// Import joins this relative path back onto the book folder.
						row["path"] = (item.FileFullPath.StartsWith("\\") ? item.FileFullPath.Replace(this.deviecFolder.Book.ToLower(), "") : item.FileFullPath.Replace(this.deviecFolder.Book.TrimStart(new char[]
						{
							'\\'
						}).ToLower(), ""));
						row["bookname"] = Path.GetFileName(item.FileFullPath);
						row["contentsnap"] = item.Comment;
						row["pos"] = item.Offset;
						row["lastreadtimer"] = item.DateTime;
						row["bookfolder"] = this.deviecFolder.Book;
						tab.Rows.Add(row);
						if (this.syncProgressHandler != null)
						{
							this.syncProgressHandler(this, args);
						}
						if (args.Interrupt)
						{
							result = false;
							return result;
						}
					}
					// Total is replaced with the device file count, so download progress is
					// reported against the number of files to copy rather than the number of
					// history items.
					args.Total = this.GetPhoneFolderTotalFileCount(this.deviecFolder.Book);
					this.DownLoadBooks(this.deviecFolder.Book, this.tmpFolder, args);
					if (!args.Cancel && !args.Interrupt)
					{
						// Removing \Books places history.dat in the folder given to the
						// constructor, next to the Books folder rather than inside the tree that
						// is later uploaded.
						bool isSucceed = Common.Serialize<DataTable>(this.tmpFolder.Replace("\\Books", "") + "\\history.dat", tab);
						if (isSucceed)
						{
							result = true;
							return result;
						}
					}
				}
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Appends a report of the form label-total-succeeded-failed| to info; for example 10 files
		/// with 2 failed copies add -10-8-2| after the label. Returns true only after the upload
		/// completes and the history is handed to PandaReader.
		/// </summary>
		public bool Import(ref string info)
		{
			bool result;
			if (this.mobile != null && this.mobile.IsConnected)
			{
				int failNum = 0;
				// Without a saved history.dat nothing is imported: the report shows zero totals
				// plus the current failure field, and the method returns false.
				if (!File.Exists(Path.Combine(this.tmpFolder.Replace("\\Books", ""), "history.dat")))
				{
					failNum = 0;
					string counts = string.Format(LanguageManager.GetInstance().GetString("Backup.Book", "电子书") + "-{0}-{1}-", 0, failNum);
					string failures = string.Format("{0}|", this.failNum);
					info += counts + failures;
					result = false;
				}
				else
				{
					DataTable dataTable = Common.Deserialize<DataTable>(Path.Combine(this.tmpFolder.Replace("\\Books", ""), "history.dat"));
					// If the device book folder is missing, the method returns false without
					// creating it or uploading anything.
					if (DirectoryDevice.Exists(this.deviecFolder.Book))
					{
						using (dataTable)
						{
							List<ReaderHistoryItem> history = new List<ReaderHistoryItem>();
							string operationText = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportBook", "正在写入电子书...( {0}/{1} )"), 0, 0);
							SyncProgressEventArgs args = new SyncProgressEventArgs(0, 0, operationText);
							string bookFolder = this.deviecFolder.Book;
							for (int i = 0; i < dataTable.Rows.Count; i++)
							{
								DataRow row = dataTable.Rows[i];
								ReaderHistoryItem item = new ReaderHistoryItem();
								string path = Common.GetValue<string>(row["path"], string.Empty);
								// The leading backslash is trimmed because Path.Combine returns a
								// rooted second argument on its own, which would drop the book
								// folder.
								string fileFullPath = Path.Combine(bookFolder, path.TrimStart('\\'));
								item.FileFullPath = fileFullPath;
								item.Comment = Common.GetValue<string>(row["contentsnap"], string.Empty);
								item.Offset = Common.GetValue<int>(row["pos"], 0);
								item.DateTime = Common.GetValue<DateTime>(row["lastreadtimer"], DateTime.Now);
								history.Add(item);
								if (this.syncProgressHandler != null)
								{
									this.syncProgressHandler(this, args);
								}
								if (args.Interrupt)
								{
									result = false;
									return result;
								}
								// Pumps queued window messages between rows so the window keeps
								// responding during a long history.
								Application.DoEvents();
							}
							int totalFileCount = 0;
							// Adds up every file under the local Books tree, recursing through all
							// subfolders, to give the upload its Total.
							this.GetPcFolderTotalFileCount(this.tmpFolder, ref totalFileCount);
							args.Total = totalFileCount;
							this.UpLoadBooks(bookFolder, this.tmpFolder, args);
							if (!args.Cancel && !args.Interrupt)
							{
								// This is the number of successful copies: the total minus the
								// failures counted in the field.
								failNum = args.Total - this.failNum;
								string counts = string.Format(LanguageManager.GetInstance().GetString("Backup.Book", "电子书") + "-{0}-{1}-", args.Total, failNum);
								string failures = string.Format("{0}|", this.failNum);
								info += counts + failures;
								PandaReader.AddHistory(history);
								result = true;
								return result;
							}
						}
					}
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Copies depth-first: subfolders first, each created locally if missing, then the files at
		/// this level. Folders named RssNews are skipped at every level, and Step rises by one per
		/// file to drive the progress text.
		/// </summary>
		private void DownLoadBooks(string remote, string local, SyncProgressEventArgs args)
		{
			List<FileItem> folders = DirectoryDevice.GetDirectorys(remote);
			if (folders != null && folders.Count > 0)
			{
				foreach (FileItem fileItem in folders)
				{
					if (!(fileItem.FileName == "RssNews"))
					{
						if (!Directory.Exists(local + "\\" + fileItem.FileName))
						{
							Directory.CreateDirectory(local + "\\" + fileItem.FileName);
						}
						// The shared args let this level see whether a deeper level was
						// interrupted and stop the remaining folders too.
						this.DownLoadBooks(fileItem.FileFullPath, local + "\\" + fileItem.FileName, args);
						if (args.Interrupt)
						{
							return;
						}
					}
				}
			}
			List<FileItem> files = DirectoryDevice.GetFiles(remote);
			if (files != null && files.Count > 0)
			{
				foreach (FileItem fileItem in files)
				{
					this.fileHelper.CopyFromDevice(fileItem.FileFullPath, local + "\\" + fileItem.FileName);
					args.Step++;
					args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.DownloadFile", "正在下载文件 {0} ...( {1}/{2} )"), fileItem.FileName, args.Step, args.Total);
					if (this.syncProgressHandler != null)
					{
						this.syncProgressHandler(this, args);
						// An interrupt returns from this level; parent recursion levels check it
						// and return as well.
						if (args.Interrupt)
						{
							return;
						}
						Application.DoEvents();
					}
				}
			}
		}

		/// <summary>
		/// Mirrors DownLoadBooks toward the device: local subfolders become device folders under
		/// remote, created if missing, while RssNews folders and files named history.dat are not
		/// sent. A failed copy adds one to the failNum field but Step still advances, so Step
		/// counts attempted files.
		/// </summary>
		private void UpLoadBooks(string remote, string local, SyncProgressEventArgs args)
		{
			string[] folders = Directory.GetDirectories(local);
			string[] array;
			if (folders != null && folders.Length > 0)
			{
				string[] folderArray = folders;
				for (int i = 0; i < folderArray.Length; i++)
				{
					string folder = folderArray[i];
					if (!(Path.GetFileName(folder) == "RssNews"))
					{
						// Trimming a trailing backslash from remote avoids a doubled separator, so
						// \Book\ and Novels give \Book\Novels.
						string text = remote.TrimEnd(new char[]
						{
							'\\'
						}) + "\\" + Path.GetFileName(folder);
						if (!DirectoryDevice.Exists(text))
						{
							DirectoryDevice.Create(text);
						}
						this.UpLoadBooks(text, folder, args);
						if (args.Interrupt)
						{
							return;
						}
					}
				}
			}
			array = Directory.GetFiles(local);
			if (array != null && array.Length > 0)
			{
				string[] fileArray = array;
				for (int j = 0; j < fileArray.Length; j++)
				{
					string file = fileArray[j];
					if (!(Path.GetFileName(file) == "history.dat"))
					{
						if (!this.fileHelper.CopyToDevice(file, remote + "\\" + Path.GetFileName(file)))
						{
							this.failNum++;
						}
						args.Step++;
						args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.UploadFile", "正在上传文件 {0} ...( {1}/{2} )"), Path.GetFileName(file), args.Step, args.Total);
						if (this.syncProgressHandler != null)
						{
							this.syncProgressHandler(this, args);
							if (args.Interrupt)
							{
								// Return stops the files in this folder; callers higher in the
								// recursion check it and stop as well.
								return;
							}
							Application.DoEvents();
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds to count instead of setting it, so the caller must start it at zero; no folder is
		/// excluded.
		/// </summary>
		private void GetPcFolderTotalFileCount(string folder, ref int count)
		{
			count += Directory.GetFiles(folder).Length;
			string[] array = Directory.GetDirectories(folder);
			for (int i = 0; i < array.Length; i++)
			{
				string item = array[i];
				this.GetPcFolderTotalFileCount(item, ref count);
			}
		}

		/// <summary>
		/// Counts the files directly in folder, then adds the FilesCount that
		/// FileHelper.GetPathInfo reports for each subfolder other than RssNews, the same folders
		/// DownLoadBooks skips.
		/// </summary>
		private int GetPhoneFolderTotalFileCount(string folder)
		{
			int totalFileCount = 0;
			List<FileItem> items = DirectoryDevice.GetDirectorysAndFiles(folder);
			StringCollection folderList = new StringCollection();
			foreach (FileItem item in items)
			{
				if (item.IsFolder)
				{
					if (!(item.FileName == "RssNews"))
					{
						folderList.Add(item.FileFullPath);
					}
				}
				else
				{
					totalFileCount++;
				}
			}
			List<FileStructItem> filesCounts = WindowsMobile.FileHelper.GetPathInfo(folderList);
			foreach (FileStructItem fileItem in filesCounts)
			{
				totalFileCount += fileItem.FilesCount;
			}
			return totalFileCount;
		}
	}
}
