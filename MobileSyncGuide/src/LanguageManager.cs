namespace MobileSyncGuide
{
    /// <summary>
    /// The guide's texts: those of valtaTia's language packs, else the text the caller gives.
    /// </summary>
    public class LanguageManager
    {
        private static readonly LanguageManager instance = new LanguageManager();

        public static LanguageManager GetInstance()
        {
            return instance;
        }

        public string GetString(string key, string defaultText)
        {
            string text = valtaTia.Language.GetString(key);
            return text.Length > 0 ? text : defaultText;
        }
    }
}
