using System;

namespace PriviZo.Devices
{
    /// <summary>
    /// Channels are created per business, each with the number the phone side knows it by.
    /// </summary>
    public enum BusinessType
    {
        Alarm = 1,
        Contacts = 2
    }

    public class NotifyEventArgs : EventArgs
    {
    }

    public class ChannelException : Exception
    {
        public ChannelException(string message) : base(message) { }
    }
}
