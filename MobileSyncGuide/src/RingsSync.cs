using System;
using System.Windows.Forms;
using System.Linq;
using System.Management;
using WindowsMobile;


namespace MobileSyncGuide
{
    /// <summary>
    /// Mobile settings synchronization/java
    /// </summary>
    public class RingsSync : SyncInterface
    {
        #region members

        #region events
        /// <summary>
        /// Sync progress event
        /// </summary>
        public event EventHandler<SyncProgressEventArgs> SyncProgress;

        /// <summary>
        /// Sync complete event
        /// </summary>
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted; 
        #endregion




        #endregion

        #region methods

        /// <summary>
        /// Copy（Backup）information to file。
        /// </summary>  
        public bool Export()
        {
            // Always reports failure. Nothing is written, and neither SyncProgress nor
            // SyncCompleted is raised.
            return false;
        }

        /// <summary>
        /// Reading information from file to paste
        /// </summary>
        public bool Import()
        {
            // Always reports failure. No file is read, and no event is raised.
            return false;
        }
        #endregion
    }

}
