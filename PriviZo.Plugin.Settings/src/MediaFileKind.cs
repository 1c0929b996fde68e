/*
 * Media kinds as single-bit values, so they combine bitwise: Ring | Alarm equals 5.
 */
namespace PriviZo.Plugin
{
    public enum MediaFileKind
    {
        Null = 0,
        Ring = 1,
        Notif = 2,
        Alarm = 4,
        Mail = 8,
        Calendar = 0x10,
        Reminder = 0x20,
        Fetion = 0x40,
        Music = 0x80
    }
}
