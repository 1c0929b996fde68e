/*
 * Holds the string keys that name individual settings, one public static field per key. Each value
 * spells the same text as its field's name, except NOTIFICALTION_SOUND, which carries
 * NOTIFICATION_SOUND's text, so the 39 fields yield 38 distinct keys. The fields are mutable
 * statics rather than constants, so they cannot serve as switch case labels, and an assignment to
 * one changes the key seen by all code reading it.
 */
namespace PriviZo.Plugin
{
    /// <summary>
    /// Static, so never instantiated; keys are read as SettingName.WIFI_ON and similar.
    /// </summary>
    public static class SettingName
    {
        public static string AIRPLANE_MODE_ON = "AIRPLANE_MODE_ON";
        public static string ALARM_SOUND = "ALARM_SOUND";
        public static string AUTO_BRIGHTNESS = "AUTO_BRIGHTNESS";
        public static string AUTO_TIME = "AUTO_TIME";
        public static string CURRENT_CONNECTION = "CURRENT_CONNECTION";
        public static string CURRENT_LOCALE = "CURRENT_LOCALE";
        public static string CURRENT_NETWORK_OPERATOR = "CURRENT_NETWORK_OPERATOR";
        public static string CURRENT_PROFILE = "CURRENT_PROFILE";
        public static string DATA_ROAMING = "DATA_ROAMING";
        public static string DATE_FORMAT = "DATE_FORMAT";
        public static string DEFAULT_INPUT_METHOD = "DEFAULT_INPUT_METHOD";
        public static string FONT_SCALE = "FONT_SCALE";
        public static string FULL_SCREEN_HAND = "FULL_SCREEN_HAND";
        public static string INSTALL_NON_MARKET_APPS = "INSTALL_NON_MARKET_APPS";
        public static string LISTEN_FOR_TICKLES = "LISTEN_FOR_TICKLES";
        public static string LOCATION_PROVIDERS_ALLOWED = "LOCATION_PROVIDERS_ALLOWED";
        public static string MODE_RINGER = "MODE_RINGER";
        /// <summary>
        /// Holds the same string as NOTIFICATION_SOUND, so a key read through either field matches
        /// the same setting.
        /// </summary>
        public static string NOTIFICALTION_SOUND = "NOTIFICATION_SOUND";
        public static string NOTIFICATION_SOUND = "NOTIFICATION_SOUND";
        public static string PERSONALIZATION_CALENDAR_RINGTONE_GENERAL = "PERSONALIZATION_CALENDAR_RINGTONE_GENERAL";
        public static string PERSONALIZATION_CALLER_RINGTONE_GENERAL = "PERSONALIZATION_CALLER_RINGTONE_GENERAL";
        public static string PERSONALIZATION_MESSAGE_RINGTONE_GENERAL = "PERSONALIZATION_MESSAGE_RINGTONE_GENERAL";
        public static string QWERTY_BOARD = "QWERTY_BOARD";
        public static string RINGTONE = "RINGTONE";
        public static string SCREEN_BRIGHTNESS = "SCREEN_BRIGHTNESS";
        public static string SCREEN_OFF_TIMEOUT = "SCREEN_OFF_TIMEOUT";
        public static string SYNC_PROVIDER_CALENDAR = "SYNC_PROVIDER_CALENDAR";
        public static string SYNC_PROVIDER_CONTACTS = "SYNC_PROVIDER_CONTACTS";
        public static string SYNC_PROVIDER_GMAIL = "SYNC_PROVIDER_GMAIL";
        public static string T9_BOARD = "T9_BOARD";
        public static string TIME_12_24 = "TIME_12_24";
        public static string VIBRATE_ON = "VIBRATE_ON";
        public static string VOLUME_MUSIC = "VOLUME_MUSIC";
        /// <summary>
        /// Its string differs from VOLUME_MUSIC's, so it names a separate setting;
        /// VOLUME_RING_LAST_AUDIBLE pairs with VOLUME_RING the same way.
        /// </summary>
        public static string VOLUME_MUSIC_LAST_AUDIBLE = "VOLUME_MUSIC_LAST_AUDIBLE";
        public static string VOLUME_RING = "VOLUME_RING";
        public static string VOLUME_RING_LAST_AUDIBLE = "VOLUME_RING_LAST_AUDIBLE";
        public static string VOLUME_SYSTEM = "VOLUME_SYSTEM";
        public static string WIFI_NETWORKS_AVAILABLE_NOTIFICATION_ON = "WIFI_NETWORKS_AVAILABLE_NOTIFICATION_ON";
        public static string WIFI_ON = "WIFI_ON";
    }
}
