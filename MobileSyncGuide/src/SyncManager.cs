/*
 * Runs every syncer in SyncList in order, either exporting all of them or importing all of them,
 * and reports overall progress. Callers add SyncInterface objects to SyncList, then call Export or
 * Import. DoSync subscribes to each syncer's events only while that syncer runs and forwards them
 * as SyncSubProgress and SyncSubCompleted. After each syncer it raises SyncMainProgress, and at
 * the end SyncMainCompleted carries the temp folder together with the cancel flag or the exception
 * that stopped the run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace MobileSyncGuide
{
	//同步管理器
    public class SyncManager
    {
		#region 字段和属性
		
		private string tmpFolder = String.Empty;
		public string TmpFolder
		{
			get { return tmpFolder; }
		}

		private List<SyncInterface> m_SyncList = new List<SyncInterface>();
		public List<SyncInterface> SyncList
		{
			get { return m_SyncList; }
		}

		public event EventHandler<MobileConnectEventArgs> MobileConnect;
		private void FireMobileConnectEvent(MobileConnectEventArgs args)
		{
			if (null != MobileConnect)
				MobileConnect(this, args);
		}

		public event EventHandler<SyncProgressEventArgs> SyncMainProgress;
		private void FireSyncMainProgressEvent(SyncProgressEventArgs args)
		{
			if (null != SyncMainProgress)
				SyncMainProgress(this, args);
		}

		public event EventHandler<SyncCompletedEventArgs> SyncMainCompleted;
		private void FireSyncMainCompletedEvent(SyncCompletedEventArgs args)
		{
			if (null != SyncMainCompleted)
				SyncMainCompleted(this, args);
		}
		
		public event EventHandler<SyncProgressEventArgs> SyncSubProgress;
		public event EventHandler<SyncCompletedEventArgs> SyncSubCompleted;

		#endregion

		#region 函数 创建构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		public SyncManager(string tmpFolder)
		{
			// With a null or empty path the manager keeps String.Empty and creates no folder.
			if (String.IsNullOrEmpty(tmpFolder))
				return;

			this.tmpFolder = tmpFolder;

			//创建文件夹
			if(!Directory.Exists(tmpFolder))
				Directory.CreateDirectory(tmpFolder);
		}

		#endregion

		#region 函数 导入和导出
		/// <summary>
		/// 导入数据
		/// </summary>
		public void Import()
		{
			DoSync(true);
		}

		/// <summary>
		/// 导出数据
		/// </summary>
		public void Export()
		{
			DoSync(false);
		}

		/// <summary>
		/// 运行同步
		/// </summary>
		private void DoSync(bool isImport)
		{
			// Total is the number of syncers, so one main step is counted per syncer.
			SyncProgressEventArgs ee = new SyncProgressEventArgs(0, m_SyncList.Count, String.Empty);
			SyncCompletedEventArgs ff = new SyncCompletedEventArgs(tmpFolder);

			string text = String.Empty;

			if (isImport)
			{
				text = LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportMainProgrss", "导入数据总进度...( {0}/{1} )");
			}
			else
			{
				text = LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportMainProgrss", "导出数据总进度...( {0}/{1} )");
			}
			ee.Text = String.Format(text, ee.Step, ee.Total);

			try
			{
				FireSyncMainProgressEvent(ee);
				Application.DoEvents();


				foreach (SyncInterface syncer in m_SyncList)
				{
					// The handlers are attached just before this syncer runs and removed just
					// after, so sub events always come from the syncer currently running.
					syncer.SyncProgress += new EventHandler<SyncProgressEventArgs>(syncer_SyncProgress);
					syncer.SyncCompleted += new EventHandler<SyncCompletedEventArgs>(syncer_SyncCompleted);

					// The bool results of Export and Import are not checked; only Cancel or an
					// exception changes the outcome.
					if (!isImport)
						syncer.Export();
					else
						Import(syncer);

					syncer.SyncCompleted -= new EventHandler<SyncCompletedEventArgs>(syncer_SyncCompleted);
					syncer.SyncProgress -= new EventHandler<SyncProgressEventArgs>(syncer_SyncProgress);

					ee.Step ++;
					ee.Text = String.Format(text, ee.Step, ee.Total);
					FireSyncMainProgressEvent(ee);
					Application.DoEvents();

					// Cancel is read after the step event, so a handler stops the run between
					// syncers and never in the middle of one.
					if(ee.Cancel)
						break;
				}

				ff.IsCancel = ee.Cancel;
			}
			catch (Exception exp)
			{
				// An exception from any syncer ends the loop and leaves IsCancel unset; that
				// syncer's handlers stay attached.
				ff.LastErr = exp;
			}

			// Raised on every path, whether the run finished, was cancelled or failed.
			FireSyncMainCompletedEvent(ff);
		}

		/// <summary>
		/// A syncer imports by its own Import, with or without the summary text it adds to.
		/// </summary>
		private static void Import(SyncInterface syncer)
		{
			// GetMethod looks the name up on the runtime type; if that type had more than one
			// public Import, it would throw, and DoSync would report that in LastErr.
			System.Reflection.MethodInfo import = syncer.GetType().GetMethod("Import");
			import.Invoke(syncer, import.GetParameters().Length == 0 ? new object[0] : new object[] { String.Empty });
		}

		private void syncer_SyncProgress(object sender, SyncProgressEventArgs e)
		{
			// The sender passed on is the syncer itself, not this manager.
			if(null != SyncSubProgress)
				SyncSubProgress(sender, e);
		}

		private void syncer_SyncCompleted(object sender, SyncCompletedEventArgs e)
		{
			if(null != SyncSubCompleted)
				SyncSubCompleted(sender, e);
		}
		#endregion
	}
}
