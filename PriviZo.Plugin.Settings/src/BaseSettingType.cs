/*
 * Enumerates categories of base settings, with None as the zero default.
 */
namespace PriviZo.Plugin
{
    public enum BaseSettingType
    {
        None = 0,
        Display = 1,
        Time = 2,
        Security = 3,
        SoundDisplay = 4,
        MoreSetting = 5
    }
}
