using System;

namespace PriviZo.Devices
{
    /// <summary>
    /// One entry of a phone folder listing.
    /// </summary>
    public class AndroidFileInfo
    {
        public string Name { get; set; }
        public bool IsDir { get; set; }
        public bool IsLink { get; set; }
        public string LinkTo { get; set; }
        public DateTime Date { get; set; }
        public string Group { get; set; }
        public string Owner { get; set; }
        public string Power { get; set; }
        public long Size { get; set; }
    }

    public class AndroidSpaceInfo
    {
    }

    public class AndroidProcessInfo
    {
    }

    public class RemotePackage
    {
    }

    /// <summary>
    /// Reports the bytes moved so far out of the total.
    /// </summary>
    public delegate void DataTransferDelegate(long transferred, long total);

    public delegate void DataTransferCompletedDelegate(TransferResult result);
}
