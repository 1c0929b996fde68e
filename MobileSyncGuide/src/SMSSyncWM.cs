/*
 * Backs up a connected Windows Mobile device's text messages to a serialized DataTable and writes
 * them back from it. Export walks every top-level message folder and flattens it and its nested
 * subfolders into one row per message. It raises SyncProgress once per top-level folder and
 * serializes the table to the "sms.dat" path held in tmpFolder. Import reads that file, regroups
 * the messages by lower-cased folder path, skips any that conflict with messages already on the
 * device or already queued, and sends additions in batches of 25. Import then appends a summary of
 * the form "label-total-success-failures|" to the caller's info string.
 */
using System;
using System.IO;
using System.Text;
using WindowsMobile;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

namespace MobileSyncGuide
{
	/// <summary>
	/// Both Export and Import return false at once unless a device was given and is connected.
	/// </summary>
	public class SMSSyncWM : SyncInterface
	{
		private WindowsMobile.Device mobile = null;
		/// <summary>
		/// Despite the name, holds the full path of the backup file: the folder passed in, joined
		/// with "sms.dat".
		/// </summary>
		private string tmpFolder = string.Empty;

		public event EventHandler<SyncProgressEventArgs> SyncProgress;
		public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

		public SMSSyncWM(WindowsMobile.Device mobile,string tmpFolder)
		{
			this.mobile = mobile;
			this.tmpFolder = Path.Combine(tmpFolder, "sms.dat");
		}

		public bool Export()
		{
			if (mobile != null && mobile.IsConnected)
			{
				WindowsMobile.SMS sms = new WindowsMobile.SMS();
				if (sms != null)
				{
					DataTable dtSMS = new DataTable("SMSRecord");
					dtSMS.Columns.Add("rowid", System.Type.GetType("System.Int32"));
					dtSMS.Columns.Add("phonenumber", System.Type.GetType("System.String"));
					dtSMS.Columns.Add("date", System.Type.GetType("System.DateTime"));
					dtSMS.Columns.Add("text", System.Type.GetType("System.String"));
					dtSMS.Columns.Add("flags", System.Type.GetType("System.Int32"));
					dtSMS.Columns.Add("contactid", System.Type.GetType("System.Int32"));
					dtSMS.Columns.Add("contactname", System.Type.GetType("System.String"));
					dtSMS.Columns.Add("folderid", System.Type.GetType("System.Int32"));
					dtSMS.Columns.Add("folderfullpath", System.Type.GetType("System.String"));

					// Step counts top-level folders, not messages, and a subfolder's messages are
					// reported within its parent's step: with 3 top-level folders, the text ends
					// at 3/3.
					SyncProgressEventArgs args = new SyncProgressEventArgs(0, sms.SMSFolderList.Count, string.Empty);

					foreach (SMSFolderItem item in sms.SMSFolderList)
					{
						// The folder's own messages go in first, then WriteSubFolderInfo recurses,
						// so nested folders at any depth land in the same table.
						WriteSMSInfo(item, dtSMS);
						if (item.SubFolderList.Count > 0)
						{
							WriteSubFolderInfo(item, dtSMS);
						}

						args.Step++;
						args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportSMS", "正在读取短信...( {0}/{1} )"), args.Step, args.Total);
						if (SyncProgress != null)
						{
							SyncProgress(this, args);
						}
						// A handler that sets Interrupt ends the export before Serialize is
						// called, so nothing is written.
						if (args.Interrupt)
						{
							return false;
						}
						
						Application.DoEvents();
					}

					// Cancel is read only after the loop, so a handler's Cancel lets every folder
					// be read but skips saving.
					if (!args.Cancel)
					{
						bool saved = Common.Serialize(tmpFolder, dtSMS);
						if (saved)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// info is appended to, not replaced, so summaries of several sync kinds can collect in one
		/// string.
		/// </summary>
		public bool Import(ref string info)
		{
			if (mobile != null && mobile.IsConnected)
			{
				int successNum = 0;
				int failNum = 0;

				#region Missing backup file
				// Without a backup file nothing is written to the device, "label-0-0-0|" is
				// appended and false is returned.
				if (!File.Exists(tmpFolder))
				{
					successNum = 0;

					string tempSuccessNum = string.Format(LanguageManager.GetInstance().GetString("AndroidSyncGuide.ListViewItem.SMS", "短信") + "-{0}-{1}-", 0, successNum);
					string tempDtlText = string.Empty;
					tempDtlText = string.Format("{0}|", failNum);

					info += tempSuccessNum + tempDtlText;
					return false;
				}
				#endregion


				DataTable dt = Common.Deserialize<DataTable>(tmpFolder);
				SMS sms = new SMS();

				// Total stays 0 until the messages are grouped, because only then is their count
				// known.
				SyncProgressEventArgs args = new SyncProgressEventArgs(0, 0, string.Empty);
				// Keys are lower-cased paths, so paths differing only in case merge into one
				// folder, and the SortedList imports folders in key order.
				SortedList<string, SMSFolderItem> folderList = new SortedList<string, SMSFolderItem>();

				#region Build folder list
				foreach (DataRow dr in dt.Rows)
				{
					SMSItem sendSMS = new SMSItem();
					// Turns rowid back into the 4-byte ID that Export read with
					// BitConverter.ToInt32, in the same byte order: on a little-endian machine
					// rowid 5 gives {5,0,0,0}.
					sendSMS.ID = BitConverter.GetBytes(Convert.ToInt32(dr["rowid"]));
					sendSMS.DateTime = Convert.ToDateTime(dr["date"]);
					sendSMS.MessageBody = Convert.ToString(dr["text"]);
					sendSMS.Flags = Convert.ToInt32(dr["flags"]);
					sendSMS.FolderInfos.Mask = (WindowsMobile.SMSFolderMask)Convert.ToInt32(dr["folderid"]);
					sendSMS.FolderInfos.Path = Convert.ToString(dr["folderfullpath"]).ToLower();

					string number = Convert.ToString(dr["phonenumber"]);
					string name = Convert.ToString(dr["contactname"]);
					// A row with neither number nor name gets no sender or recipients, but is
					// still imported.
					if (!string.IsNullOrEmpty(number) || !string.IsNullOrEmpty(name))
					{
						SMSContact contact = new SMSContact(name, number);

						// Flags 0 and 1 fill the sender fields, 32, 33, 40 and 41 set the
						// recipient list, and any other value leaves both unset.
						switch (sendSMS.Flags)
						{
							case 0:
							case 1:
								sendSMS.SenderMailAddress = number;
								sendSMS.SenderName = name;
								sendSMS.Sender = contact;
								break;
							case 32:
							case 33:
							case 40:
							case 41:
								sendSMS.SetRecipientList(number, name);
								break;
						}
					}

					// The first message of a path creates the folder entry with its mask; later
					// messages of that path reuse the entry whatever their own mask.
					if (!folderList.ContainsKey(sendSMS.FolderInfos.Path))
					{
						SMSFolderItem child = new SMSFolderItem();
						child.Mask = sendSMS.FolderInfos.Mask;
						child.Path = sendSMS.FolderInfos.Path;

						folderList.Add(sendSMS.FolderInfos.Path, child);
					}
					folderList[sendSMS.FolderInfos.Path].SMSList.Add(sendSMS);
				}
				#endregion

				try
				{
					#region Import in batches
					int totalSMSCount = 0;
					// Batch size: after each 25 messages checked, the writer is sent and a fresh
					// one is started.
					int counter = 25;

					foreach (KeyValuePair<string, SMSFolderItem> item in folderList)
					{
						if (args.Cancel)
						{
							return false;
						}
						totalSMSCount += item.Value.SMSList.Count;
					}

					args.Total = totalSMSCount;

					foreach (KeyValuePair<string, SMSFolderItem> item in folderList)
					{
						if (args.Cancel)
						{
							return false;
						}
						ByteWriter writer = new ByteWriter();
						// Every writer begins with a Create_Folder entry for the target folder;
						// the writer is rebuilt the same way after each send.
						SMS.Create_Folder(item.Value.Mask, item.Value.Path, ref writer);
						int operationCount = 0;
						List<SMSItem> backSMSItems = new List<SMSItem>();

						foreach (SMSItem sms2 in item.Value.SMSList)
						{
							if (args.Cancel)
							{
								return false;
							}

							// A message is queued only if it clashes neither with the device
							// folder of that mask nor with messages queued earlier for this
							// folder; skipped ones still count toward operationCount and the
							// progress step.
							if (!SMS.CheckConflict(sms.GetFolder(item.Value.Mask).SMSList, sms2) && !SMS.CheckConflict(backSMSItems, sms2))
							{
								SMS.Create_Add(sms2, ref writer);
								backSMSItems.Add(sms2);
							}

							operationCount++;
							// A folder of 60 messages is sent at 25 and at 50, leaving 10 for the
							// final send below.
							if (operationCount >= counter)
							{
								try
								{
									SMS.Create_Send(ref writer);
								}
								catch
								{
									// A failed send counts the whole batch of 25 as failures,
									// including any messages skipped as conflicts.
									failNum += counter;
								}

								operationCount = 0;
								args.Step += counter;

								args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportSMS", "正在写入短信...{0}/{1}"), args.Step, args.Total);
								if (SyncProgress != null)
								{
									SyncProgress(this, args);
								}
								if (args.Interrupt)
								{
									return false;
								}
								Application.DoEvents();
								writer = new ByteWriter();
								SMS.Create_Folder(item.Value.Mask, item.Value.Path, ref writer);
							}
						}

						// Sends the rest of the folder: with 60 messages operationCount is 10
						// here, so Step grows by 10 and reaches 60 for that folder.
						if (item.Value.SMSList.Count == 0 || operationCount >= 0)
						{
							try
							{
								SMS.Create_Send(ref writer);
							}
							catch
							{
								failNum += operationCount;
							}

							args.Step += operationCount;

							args.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportSMS", "正在写入短信...{0}/{1}"), args.Step, args.Total);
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

					}
					#endregion
				}
				catch
				{
					// An exception from folder creation, conflict checks or a progress handler
					// ends Import with false and no summary appended.
					return false;
				}

				#region Import statistics
				if (!args.Cancel)
				{
					// Skipped duplicates count as successes: Total 60 with one failed batch gives
					// 60 − 25 = 35, appended as "label-60-35-25|".
					successNum = args.Total - failNum;
					string tempSuccessNum = string.Format(LanguageManager.GetInstance().GetString("AndroidSyncGuide.ListViewItem.SMS", "短信") + "-{0}-{1}-", args.Total, successNum);
					string tempDtlText = string.Empty;
					tempDtlText = string.Format("{0}|", failNum);

					info += tempSuccessNum + tempDtlText;
					return true;
				}
				#endregion
			}

			return false;
		}

		/// <summary>
		/// Reads the first four bytes of each ID as rowid and joins the phone addresses into one
		/// column; the cast throws InvalidCastException unless PhoneAddress is a List&lt;string&gt;
		/// at run time.
		/// </summary>
		private void WriteSMSInfo(SMSFolderItem ParentFolder, DataTable dt)
		{
			foreach (SMSItem item in ParentFolder.SMSList)
			{
				DataRow dr = dt.NewRow();
				dr["rowid"] = BitConverter.ToInt32(item.ID, 0);
				dr["phonenumber"] = SMS.ConvertListToString((List<string>)item.PhoneAddress);
				dr["contactname"] = item.PhoneName;
				dr["date"] = item.DateTime;
				dr["text"] = item.MessageBody;
				dr["flags"] = item.Flags;
				dr["folderid"] = Convert.ToInt32(item.FolderInfos.Mask);
				dr["folderfullpath"] = item.FolderInfos.Path;

				dt.Rows.Add(dr);
			}
		}

		/// <summary>
		/// Recurses depth first, so each folder's messages precede those of its own subfolders in
		/// the table.
		/// </summary>
		private void WriteSubFolderInfo(SMSFolderItem ParentFolder, DataTable dtSMS)
		{
			foreach (SMSFolderItem item in ParentFolder.SubFolderList)
			{
				WriteSMSInfo(item, dtSMS);

				if (item.SubFolderList.Count > 0)
				{
					WriteSubFolderInfo(item, dtSMS);
				}
			}
		}
	}
}
