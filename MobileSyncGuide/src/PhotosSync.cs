/*
 * Photo syncer whose Export and Import both return false at once, without touching the device or
 * any file.
 */
using System;
using WindowsMobile;

namespace MobileSyncGuide
{
	public class PhotosSync : SyncInterface
	{
		public event EventHandler<SyncProgressEventArgs> SyncProgress;

		public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

		public bool Export()
		{
			return false;
		}

		public bool Import()
		{
			return false;
		}
	}
}
