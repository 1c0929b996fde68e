/*
 * Top-level setting groups numbered from one; zero matches no member.
 */
namespace PriviZo.Plugin
{
    public enum SettingType
    {
        BaseSetting = 1,
        DataConnection = 2,
        Profiles = 3
    }
}
