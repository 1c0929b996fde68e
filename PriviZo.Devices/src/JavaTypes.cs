using System;

namespace PriviZo.Devices
{
    /// <summary>
    ///  The types for android java to C#
    /// </summary>
    public enum JavaTypes
    {
        /// <summary>
        /// Each type has a fixed number, so renumbering breaks the mapping between stored codes and
        /// types.
        /// </summary>
        Empty = 0,
        String = 1,
        Int = 2,
        Boolean = 3,
        DateTime = 4,
        Binary = 5,
        Float = 6,
        Long = 7,
        Char = 8,
        Double = 9,
        Byte = 10,
        Short = 11,
    }
}
