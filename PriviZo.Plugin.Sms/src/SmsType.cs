namespace PriviZo.Plugin
{
    /// <summary>
    /// These numbers are compared with the sms type column, so keep them unchanged.
    /// </summary>
    public enum SmsType
    {
        Receive = 1,
        Sended = 2,
        Draft = 3,
        SendError = 6
    }
}
