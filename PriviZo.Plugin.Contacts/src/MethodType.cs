/*
 * Defines enums for conflict categories, method types and organization types.
 */
using System;

namespace PriviZo.Plugin
{
    [Serializable]
    enum ConflictType
    {
        Name = 0,
        Number = 1,
        Email = 2,
    }

    public enum MethodType
    {
        Home = 1,
        Work = 2,
        Other = 3,
        Custom = 0,
        /// <summary>
        /// Each IM member is its ImType value plus 3 (AIM 1 becomes 4, MSN 10 becomes 13), so a
        /// direct cast between the enums changes the name.
        /// </summary>
        AIM = 4,
        WindowsLive = 5,
        Yahoo = 6,
        Skype = 7,
        QQ = 8,
        GooleTalk = 9,
        ICQ = 10,
        Jabber = 11,
        Fetion = 12,
        MSN = 13
    }

    public enum OrganizationType
    {
        Work = 1,
        Other = 2,
        Custom = 0
    }

}
