/*
 * Copies the device's tasks to and from a serialized DataTable saved as note.dat in the folder
 * given to the constructor. Export reads every task from the connected device and maps each one to
 * a row, with the body turned into simple HTML by Text2Html, then serializes the table. Import
 * deserializes that file and turns each row back into a new task, with the HTML body reduced to
 * plain text by FormatNotes, and saves it on the device. Both raise SyncProgress once per task and
 * pump the message loop, so a handler can stop the run through the event args. Import returns
 * false unless the file exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using WindowsMobile;


namespace MobileSyncGuide
{
	//任务同步
	public class NoteSync : SyncInterface
	{
		private Device mobile;
		/// <summary>
		/// Holds the full path of note.dat, not a folder; the constructor sets it once and both
		/// Export and Import use it.
		/// </summary>
		private string tmpFolder = String.Empty;
		public event EventHandler<SyncProgressEventArgs> SyncProgress;
		public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

		public NoteSync(Device mobile, string tmpFolder)
		{
			this.mobile = mobile;
			this.tmpFolder = Path.Combine(tmpFolder, "note.dat");
		}
		/// <summary>
		/// 导出任务
		/// </summary>
		public bool Export()
		{
			if (null != mobile && mobile.IsConnected)
			{
				// If there is no task list, nothing is written and Export returns false.
				List<WindowsMobile.Task> TaskList = WindowsMobile.TaskCollection.GetInstantiated().GetAllTask();
				if (null != TaskList)
				{

					using (DataTable dt = new DataTable("note"))
					{
						dt.Columns.Add("rowid", System.Type.GetType("System.Int32"));
						dt.Columns.Add("title", System.Type.GetType("System.String"));
						dt.Columns.Add("summary", System.Type.GetType("System.String"));
						dt.Columns.Add("content", System.Type.GetType("System.String"));
						dt.Columns.Add("creationdate", System.Type.GetType("System.DateTime"));
						dt.Columns.Add("duedate", System.Type.GetType("System.DateTime"));
						dt.Columns.Add("isrecurring", System.Type.GetType("System.Int32"));
						dt.Columns.Add("recurrencetype", System.Type.GetType("System.Int32"));
						dt.Columns.Add("reminderset", System.Type.GetType("System.Int32"));
						dt.Columns.Add("reminder", System.Type.GetType("System.DateTime"));
						dt.Columns.Add("status", System.Type.GetType("System.Int32"));
						dt.Columns.Add("sensitivity", System.Type.GetType("System.Int32"));
						dt.Columns.Add("importance", System.Type.GetType("System.Int32"));
						dt.Columns.Add("categories", System.Type.GetType("System.String"));

						// Step starts at 0 and Total is the task count, so with 4 tasks the first
						// message reads "( 1/4 )".
						SyncProgressEventArgs ee = new SyncProgressEventArgs(0, TaskList.Count, String.Empty);

						foreach (WindowsMobile.Task task in TaskList)
						{
							DataRow item = dt.NewRow();
							item["title"] = task.Subject;
							if (!String.IsNullOrEmpty(task.Body))
							{
								// An empty body leaves content null; Import reads that back as an
								// empty string, and FormatNotes returns it unchanged.
								item["content"] = Text2Html(task.Body);
							}
							// A task without a start or due date leaves that cell null.
							if (task.StartDate.HasValue)
							{
								item["creationdate"] = task.StartDate.Value;
							}
							if (task.DueDate.HasValue)
							{
								item["duedate"] = task.DueDate.Value;
							}
							// Flags are stored as 0 or 1 so the table holds only Int32 cells, and
							// Import turns them back with Convert.ToBoolean.
							item["isrecurring"] = Convert.ToInt32(task.IsRecurring);
							item["recurrencetype"] = Convert.ToInt32(task.RecurrencePattern.RecurrenceType);
							item["reminderset"] = Convert.ToInt32(task.ReminderSet);
							if (task.ReminderSet)
							{
								// The reminder time is written only when a reminder is set, so
								// Import reads it only in that case.
								item["reminder"] = task.ReminderTime.Value;
							}
							item["status"] = Convert.ToInt32(task.Complete);
							item["sensitivity"] = Convert.ToInt32(task.Sensitivity);
							item["importance"] = Convert.ToInt32(task.Importance);
							dt.Rows.Add(item);

							ee.Step ++;
							ee.Text = String.Format(
								LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportNote", "正在导出任务...( {0}/{1} )"),
								ee.Step, ee.Total);
							
							if (null != SyncProgress)
								SyncProgress(this, ee);

							// Interrupt stops the run at once, after the current row, and no file
							// is written.
							if (ee.Interrupt)
								return false;

							Application.DoEvents();
							
						}

						// Cancel lets the loop finish but still skips writing the file, so Export
						// returns false.
						if (!ee.Cancel)
						{
							// If serialization fails, control falls through to the final return
							// false.
							bool result = Common.Serialize<DataTable>(tmpFolder, dt);

							if (result)
								return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 导入任务
		/// </summary>
		public bool Import()
		{
			if (null != mobile && mobile.IsConnected)
			{
				if (!File.Exists(tmpFolder))
					return false;

				// The table is read back with the column types Export gave it, which the casts
				// below rely on.
				DataTable dt = Common.Deserialize<DataTable>(tmpFolder);

				try
				{
					SyncProgressEventArgs ee = new SyncProgressEventArgs(0, dt.Rows.Count, String.Empty);

					foreach (DataRow rowNote in dt.Rows)
					{
						// Every row becomes a new Task; nothing here looks up tasks already on the
						// device.
						WindowsMobile.Task item = new WindowsMobile.Task();
						item.Subject = rowNote["title"].ToString();

						String value = FormatNotes(Convert.ToString(rowNote["content"]));
						item.Body = value;

						// A null cell gives an empty string: a task exported without a start or
						// due date comes back without it.
						if (!String.IsNullOrEmpty(rowNote["creationdate"].ToString()))
						{
							// The date goes through its text form and back, which relies on the
							// current culture reading what ToString wrote.
							item.StartDate = Convert.ToDateTime(rowNote["creationdate"].ToString());
						}
						if (!String.IsNullOrEmpty(rowNote["duedate"].ToString()))
						{
							item.DueDate = Convert.ToDateTime(rowNote["duedate"].ToString());
						}
						if (!Convert.IsDBNull(rowNote["isrecurring"]))
						{
							item.IsRecurring = Convert.ToBoolean(rowNote["isrecurring"]);
						}
						if (!Convert.IsDBNull(rowNote["recurrencetype"]))
						{
							item.RecurrencePattern.RecurrenceType = (WindowsMobile.RecurrenceType)rowNote["recurrencetype"];
						}
						if (!Convert.IsDBNull(rowNote["reminderset"]))
						{
							// The (int) unboxing needs an Int32 cell, which the column type set by
							// Export provides; a value of 1 means the reminder cell also holds a
							// time.
							if (Convert.ToBoolean((int)rowNote["reminderset"]))
							{
								item.ReminderSet = true;
								item.ReminderTime = Convert.ToDateTime(rowNote["reminder"].ToString());
							}
						}
						if (!Convert.IsDBNull(rowNote["status"]))
						{
							item.Complete = Convert.ToBoolean(rowNote["status"]);
						}
						if (!Convert.IsDBNull(rowNote["sensitivity"]))
						{
							item.Sensitivity = (WindowsMobile.OlSensitivity)rowNote["sensitivity"];
						}
						if (!Convert.IsDBNull(rowNote["importance"]))
						{
							item.Importance = (WindowsMobile.OlImportance)rowNote["importance"];
						}

						// Save runs only after every field from the row has been copied onto the
						// task.
						item.Save();

						ee.Step ++;
						ee.Text = String.Format(
							LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportNote", "正在写入任务...( {0}/{1} )"),
							ee.Step, ee.Total);

						if (null != SyncProgress)
							SyncProgress(this, ee);

						if (ee.Interrupt)
							return false;

						Application.DoEvents();

					}

					if (!ee.Cancel)
					{
						return true;
					}
				}
				finally
				{
					// The finally block disposes the table on every way out, including the early
					// return on Interrupt.
					if (null != dt)
						dt.Dispose();
				}
			}
			return false;
		}
		/// <summary>
		/// 将文本转变为html格式
		/// </summary>
		private string Text2Html(string text)
		{
			// If any step below throws, the exception is swallowed and the empty string set here
			// is returned.
			string html = ""; //初始化
			try
			{
				// Ampersands must be escaped before angle brackets, or the "&" in "&lt;" would be
				// escaped a second time.
				text = text.Replace("&", "&amp;");
				text = text.Replace("<", "&lt;");

				// Each line becomes its own div: "a&lt;b\nc" turns into
				// "<div>a&lt;b<br></div><div>c</div>".
				html = "<div>" + text.Replace("\n", "<br></div><div>") + "</div>";
				// A blank line gives "<div><br></div>"; for "a\n\nb" the middle div is rewritten
				// with the placeholder class.
				html = html.Replace("<div><br></div>", "<div><br class=\"webkit-block-placeholder\"></div>");
			}
			catch
			{ }

			return html;
		}

		/// <summary>
		/// 清理里面非文本的内容
		/// </summary>
		private string FormatNotes(string notes)
		{
			if (String.IsNullOrEmpty(notes))
			{
				return String.Empty;
			}
			// The HTML is loaded into a browser control so that its body text, with tags stripped
			// and entities decoded, can be read back.
			WebBrowser wb = new WebBrowser();
			wb.DocumentText = String.Empty;
			wb.Document.OpenNew(false);
			wb.Document.Write(notes);
			if (null != wb.Document.Body && null != wb.Document.Body.OuterText)
			{
				// Replace works left to right without overlap, so three CRLFs in a row become two,
				// and two become one.
				notes = wb.Document.Body.OuterText.Replace("\r\n\r\n", "\r\n");
			}
			else
			{
				notes = "";
			}
			// The control is created for every call, so it is disposed here before the text is
			// returned.
			wb.Dispose();

			return notes;
		}
	}
}
