/*
 * Wallpaper syncer that declares the SyncInterface events but never raises them; Export and Import
 * both return false at once.
 */
using System;
using System.Windows.Forms;
using WindowsMobile;

namespace MobileSyncGuide
{
	//壁纸同步
    public class WallPaperSync : SyncInterface 
	{
		public event EventHandler<SyncProgressEventArgs> SyncProgress;
		public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

		/// <summary>
		/// 导出壁纸
		/// </summary>
		public bool Export()
		{
			return false;
		}
		
		/// <summary>
		/// 导入壁纸
		/// </summary>
		public bool Import()
		{
			return false;
		}
	}
}
