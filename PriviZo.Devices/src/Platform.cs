namespace PriviZo.Devices
{
    /// <summary>
    /// The OS selector of  Communication      
    /// </summary>
    public enum Platform:byte
    {
        /// <summary>
        /// Communication with Android Device
        /// </summary>
        Android = 1,

        /// <summary>
        /// Communication with NetOMS
        /// </summary>
        OMS = 2
    }
}
