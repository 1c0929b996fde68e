/// <summary>
/// Indicates the different allowed types of instant messages.
/// </summary>

namespace PriviZo.Plugin
{
    /// <summary>
    /// Custom is 0 and is the default for an unset field; the other values are fixed numbers and
    /// must not be renumbered once stored.
    /// </summary>
    public enum ImType
    {
        Custom = 0,
        AIM = 1,
        WindowsLive = 2,
        Yahoo = 3,
        Skype = 4,
        QQ = 5,
        GooleTalk = 6,
        ICQ = 7,
        Jabber = 8,
        Fetion = 9,
        MSN = 10,
    }
}
