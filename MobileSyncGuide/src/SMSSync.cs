/*
 * Copies text messages between the device and a serialized DataTable saved as sms.dat in the temp
 * folder. Export walks every top-level message folder and then its subfolders, depth first,
 * writing one row per message, and serializes the table. Import reads that file and sorts the rows
 * by their flags into sent, draft and received lists. It drops rows that clash with a message
 * already queued or already in the matching device folder, then writes each list to its device
 * folder in batches of 25. Import returns true only if no batch failed and nothing was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using WindowsMobile;

namespace MobileSyncGuide
{
	//短信同步
	public class SMSSync : SyncInterface
	{
		private Device mobile;
		/// <summary>
		/// Full path of sms.dat, built by the constructor and shared by Export and Import.
		/// </summary>
		private string tmpFolder = String.Empty;

		public event EventHandler<SyncProgressEventArgs> SyncProgress;
		public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

		public SMSSync(Device mobile, string tmpFolder)
		{
			this.mobile = mobile;
			this.tmpFolder = Path.Combine(tmpFolder, "sms.dat");
		}
		/// <summary>
		/// 导出短信
		/// </summary>
		public bool Export()
		{
			if (null != mobile && mobile.IsConnected)
			{
				WindowsMobile.SMS xSMS = new WindowsMobile.SMS();
				if (null != xSMS)
				{
					DataTable dt = new DataTable("SMSRecord");
					dt.Columns.Add("rowid", System.Type.GetType("System.Int32"));
					dt.Columns.Add("phonenumber", System.Type.GetType("System.String"));
					dt.Columns.Add("date", System.Type.GetType("System.DateTime"));
					dt.Columns.Add("text", System.Type.GetType("System.String"));
					dt.Columns.Add("flags", System.Type.GetType("System.Int32"));
					dt.Columns.Add("contactid", System.Type.GetType("System.Int32"));
					dt.Columns.Add("contactname", System.Type.GetType("System.String"));

					// Total counts only top-level folders, and a step covers a folder together
					// with all of its subfolders, so 3 top-level folders give 3 steps whatever the
					// nesting.
					SyncProgressEventArgs ee = new SyncProgressEventArgs(0, xSMS.SMSFolderList.Count, String.Empty);

					foreach (SMSFolderItem Folder in xSMS.SMSFolderList)
					{
						// A folder's own messages are written first, then those of its subfolders.
						WriteSMSInfo(Folder, dt);
						if (Folder.SubFolderList.Count > 0)
						{
							WriteSubFolderInfo(Folder, dt);
						}

						ee.Step++;
						ee.Text = String.Format(
							LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportSMS", "正在读取短信...( {0}/{1} )"),
							ee.Step, ee.Total);
						
						if (null != SyncProgress)
							SyncProgress(this, ee);

						// Interrupt ends the export at once with no file written; Cancel, checked
						// after the loop, also skips writing.
						if (ee.Interrupt)
							return false;

						Application.DoEvents();

					}

					if (!ee.Cancel)
					{
						bool result = Common.Serialize<DataTable>(tmpFolder, dt);

						if (result)
							return true;
					}

				}
			}
			return false;
		}

		/// <summary>
		/// 导入短信到手机
		/// </summary>
		public bool Import()
		{
			//暂时不把箱里原有的短信删除
			int limit = 0;
			if (null != mobile && mobile.IsConnected)
			{
				if (!File.Exists(tmpFolder))
					return false;

				DataTable datatableMobileSMS = Common.Deserialize<DataTable>(tmpFolder);
				WindowsMobile.SMS xSMS = new WindowsMobile.SMS();

				SyncProgressEventArgs ee = new SyncProgressEventArgs(0, 0, String.Empty);
				List<SMSItem> listSendSMS = new List<SMSItem>();
				List<SMSItem> listRecvSMS = new List<SMSItem>();
				List<SMSItem> listDraftSMS = new List<SMSItem>();

				// Counts rows skipped as duplicates so that progress can count them as already
				// done.
				int oldTotalCount = 0;

				foreach (DataRow dataRowSMS in datatableMobileSMS.Rows)
				{
					SMSItem span = new SMSItem();
					// Reverses Export's BitConverter.ToInt32; an empty rowid falls back to 0 and
					// becomes four zero bytes.
					span.ID = BitConverter.GetBytes(Common.GetValue<Int32>(dataRowSMS["rowid"], 0));
					span.DateTime = Common.GetValue<DateTime>(dataRowSMS["date"], DateTime.Now);
					span.MessageBody = Common.GetValue<String>(dataRowSMS["text"], String.Empty);
					span.Flags = Common.GetValue<Int32>(dataRowSMS["flags"], String.Empty);
					string Number = Convert.ToString(dataRowSMS["phonenumber"]);

					// Flags 32 and 33 go to Sent Items and 40 and 41 go to Drafts; every other
					// value is treated as a received message.
					switch (span.Flags)
					{
						case 32:
						case 33:
							{
								span.SetRecipientList(Number, String.Empty);
								// A message is skipped if it clashes with one already queued from
								// this file or one already in the device's Sent Items.
								if (!SMS.CheckConflict(listSendSMS, span) && !SMS.CheckConflict(xSMS.GetFolder(SMSFolderMask.SentItems).SMSList, span))
								{
									listSendSMS.Add(span);
								} else {
									oldTotalCount += 1;
								}
							}
							break;

						case 40:
						case 41:
							{
								span.SetRecipientList(Number, String.Empty);
								if (!SMS.CheckConflict(listDraftSMS, span) && !SMS.CheckConflict(xSMS.GetFolder(SMSFolderMask.Drafts).SMSList, span))
								{
									listDraftSMS.Add(span);
								}
								else
								{
									oldTotalCount += 1;
								}
							}
							break;

						default:
							{
								// For received messages the stored number becomes the sender, not
								// a recipient.
								if (!String.IsNullOrEmpty(Number) || !String.IsNullOrEmpty(String.Empty))
								{
									span.SenderMailAddress = Number;
									span.SenderName = String.Empty;
									span.Sender = new SMSContact(String.Empty, Number);
								}
								if (!SMS.CheckConflict(listRecvSMS, span) && !SMS.CheckConflict(xSMS.GetFolder(SMSFolderMask.InBox).SMSList, span))
								{
									listRecvSMS.Add(span);
								}
								else
								{
									oldTotalCount += 1;
								}
							}
							break;
					}
					if(ee.Cancel)
						break;

				}

				// With 10 rows of which 3 are duplicates, Total is 10 and Step starts at 3, so
				// progress ends at 10/10.
				ee.Total = listSendSMS.Count + listRecvSMS.Count + listDraftSMS.Count + oldTotalCount;
				ee.Step = oldTotalCount;

				#region 创建发送信箱
				// Counts the messages in the current batch; the same batch pattern is used for
				// Inbox and Drafts below.
				int counter = 0;

				ByteWriter bwSent = new ByteWriter();
				// Each batch buffer must begin with the folder header before any message is added
				// to it.
				SMS.Create_Folder(SMSFolderMask.SentItems, LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.Send", "已发送邮件箱"), ref bwSent);
				foreach (SMSItem item in listSendSMS)
				{
					SMS.Create_Add(item, ref bwSent);

					ee.Step ++;
					ee.Text = String.Format(
						LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportSMS", "正在写入短信...{0}/{1}"),
						ee.Step, ee.Total);

					if (null != SyncProgress)
						SyncProgress(this, ee);

					Application.DoEvents();

					counter ++;
					// Every 25 messages the buffer is sent and a fresh one with a new header is
					// started, so 60 messages go out as 25, 25 and 10.
					if (counter >= 25)
					{
						try
						{
							SMS.Create_Send(ref bwSent);
						}
						catch
						{
							// A failed send adds the whole batch to limit and the import goes on
							// with the next batch, but the result becomes false.
							limit += 25;
						}

						bwSent = new ByteWriter();
						SMS.Create_Folder(SMSFolderMask.SentItems, LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.Send", "已发送邮件箱"), ref bwSent);
						counter = 0;
					}
				}
				// Sends the last partial batch; with no leftover messages nothing is sent.
				if (counter > 0)
				{
					try
					{
						SMS.Create_Send(ref bwSent);
					}
					catch
					{
						limit += counter;
					}
				}

				#endregion

				#region 创建接收信箱
				counter = 0;

				ByteWriter bwInBox = new ByteWriter();
				SMS.Create_Folder(SMSFolderMask.InBox, LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.Receive", "收件箱"), ref bwInBox);
				foreach (SMSItem item in listRecvSMS)
				{
					SMS.Create_Add(item, ref bwInBox); //添加信息到缓冲区

					ee.Step++;
					ee.Text = String.Format(
						LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportSMS", "正在写入短信...{0}/{1}"),
						ee.Step, ee.Total);

					if (null != SyncProgress)
						SyncProgress(this, ee);

					// Returning here leaves the current partial batch unsent, while batches
					// already sent stay on the device.
					if (ee.Interrupt)
						return false;

					Application.DoEvents();

					counter ++;
					if (counter >= 25)
					{
						try
						{
							SMS.Create_Send(ref bwInBox);
						}
						catch
						{
							limit += 25;
						}

						bwInBox = new ByteWriter();
						SMS.Create_Folder(SMSFolderMask.InBox, LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.Receive", "收件箱"), ref bwInBox);
						counter = 0;
					}
				}
				if (counter > 0)
				{
					try
					{
						SMS.Create_Send(ref bwInBox);
					}
					catch
					{
						limit += counter;
					}
				}
				#endregion

				#region 创建草稿信箱
				counter = 0;
				ByteWriter bwDraft = new ByteWriter();
				SMS.Create_Folder(SMSFolderMask.Drafts, LanguageManager.GetInstance().GetString("SMS.Folder.Drafts", "草稿"), ref bwDraft);
				foreach (SMSItem item in listDraftSMS)
				{
					SMS.Create_Add(item, ref bwDraft); //添加信息到缓冲区

					ee.Step++;
					ee.Text = String.Format(
						LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportSMS", "正在写入短信...{0}/{1}"),
						ee.Step, ee.Total);

					if (null != SyncProgress)
						SyncProgress(this, ee);

					if (ee.Interrupt)
						return false;

					Application.DoEvents();

					counter++;
					if (counter >= 25)
					{
						try
						{
							SMS.Create_Send(ref bwDraft);
						}
						catch
						{
							limit += 25;
						}

						bwDraft = new ByteWriter();
						SMS.Create_Folder(SMSFolderMask.Drafts, LanguageManager.GetInstance().GetString("SMS.Folder.Drafts", "草稿"), ref bwDraft);
						counter = 0;
					}
				}
				if (counter > 0)
				{
					try
					{
						SMS.Create_Send(ref bwDraft);
					}
					catch
					{
						limit += counter;
					}
				}
				#endregion

				// limit counts the messages in batches that failed to send, so any failure makes
				// Import return false.
				if (!ee.Cancel && limit == 0)
					return true;
			}

			return false;
		}

		//如果检测到电话有下级文件夹，获取相应的信息
		private void WriteSMSInfo(SMSFolderItem ParentFolder, DataTable dt)
		{
			// Writes one row per message in this folder only; subfolders are handled by
			// WriteSubFolderInfo.
			foreach (SMSItem smsinfo in ParentFolder.SMSList)
			{
				DataRow dr = dt.NewRow();
				// The columns are set by position: rowid, phonenumber, date, text and flags, in
				// the order Export added them.
				dr[0] = BitConverter.ToInt32(smsinfo.ID, 0);
				// The message's address list is joined into a single string for the phonenumber
				// column.
				dr[1] = WindowsMobile.SMS.ConvertListToString(smsinfo.PhoneAddress);
				dr[2] = smsinfo.DateTime;
				dr[3] = smsinfo.MessageBody;
				dr[4] = smsinfo.Flags;
				dt.Rows.Add(dr);
			}
		}

		//写下级文件夹到DataTable
		private void WriteSubFolderInfo(SMSFolderItem ParentFolder, DataTable dtSMS)
		{
			// Recurses through each subfolder, writing its messages before descending into that
			// subfolder's own subfolders.
			foreach (SMSFolderItem item in ParentFolder.SubFolderList)
			{
				WriteSMSInfo(item, dtSMS);
				if (item.SubFolderList.Count > 0)
				{
					WriteSubFolderInfo(item, dtSMS); //遍历子文件夹
				}
			}
		}
	}
}
