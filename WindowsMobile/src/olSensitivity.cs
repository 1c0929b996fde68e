namespace WindowsMobile
{
    /// <summary>
    /// Outlook item sensitivity
    /// </summary>
    public enum olSensitivity
    {
        /// <summary>
        /// Values are implicit from 0 in order; reordering changes them.
        /// </summary>
        Normal, 
        Personal,
        Private,
        Confidential,
        None,
    }
}
