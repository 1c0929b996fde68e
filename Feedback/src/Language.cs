namespace Feedback
{
    /// <summary>
    /// The suite's language packs, as the main program reads them.
    /// </summary>
    public static class Language
    {
        public static string GetString(string key)
        {
            return valtaTia.Language.GetString(key);
        }
    }
}
