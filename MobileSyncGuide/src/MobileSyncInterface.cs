/*
 * Declares internal delegate types that have the same shapes as the progress and completion event
 * handlers.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using WindowsMobile;

namespace MobileSyncGuide
{
    internal delegate void ProgressDelegate(object sender, SyncProgressEventArgs e);
    internal delegate void ExportCompleteDelegate(object sender, SyncCompletedEventArgs e);
}
