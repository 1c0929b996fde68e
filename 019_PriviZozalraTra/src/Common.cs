namespace PriviZo.zalraTra
{
    /// <summary>
    /// The helpers of FeedbackService.Common that the plug-ins call under this namespace.
    /// </summary>
    public static class Common
    {
        public static string GetValue(string src, string key, char spliter)
        {
            return FeedbackService.Common.GetValue(src, key, spliter);
        }
    }
}
