namespace WindowsMobile
{
    /// <summary>
    /// Plain record of one change: an item id, change type, default folder and byte payload, each
    /// settable without checks.
    /// </summary>
    public class PIMChangeInfo
    {
        private int oid;
        private PimItemChangeType utype;
        private byte[] stream;
        public int OID
        {
            get { return oid; }
            set { oid = value; }
        }
        /// <summary>
        /// Stays UnKnown until a folder is assigned.
        /// </summary>
        private OlDefaultFolders defaultFolder = OlDefaultFolders.UnKnown;
        public OlDefaultFolders DefaultFolder
        {
            get { return defaultFolder; }
            set { defaultFolder = value; }
        }
        public PimItemChangeType uType
        {
            get { return utype; }
            set { utype = value; }
        }
        /// <summary>
        /// Returns and stores the array reference itself, so callers editing the bytes change this
        /// object's data.
        /// </summary>
        public byte[] Stream
        {
            get { return stream; }
            set { stream = value; }
        }
    }

}
