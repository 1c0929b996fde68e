/*
 * Lists access levels with implicit values: ROOT 0, SHELL 1, UNKNOWN 2.
 */
namespace PriviZo.Devices
{
    public enum Rights
    {
        ROOT,
        SHELL,
        UNKNOWN,
    };
}
