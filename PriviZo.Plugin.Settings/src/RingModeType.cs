/*
 * Ringer modes; Silent is -1, so the zero default is Ring.
 */
namespace PriviZo.Plugin
{
    public enum RingModeType
    {
        Silent = -1,
        Ring = 0,
        Vibrate = 1,
        RingAndVibrate = 2
    }
}
