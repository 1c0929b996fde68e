/*
 * Enumerates connection kinds; Default is zero, so unset values read as Default.
 */
namespace PriviZo.Plugin
{
    public enum ConnectionType
    {
        Default = 0,
        Mms = 1,
        Mail = 2
    }
}
