/*
 * Numbers each kind of contact entry and lists the views a selection can target.
 */
using PriviZo.Plugin;

namespace PriviZo.Plugin
{
    public enum MethodKind
    {
        Email = 1,
        PostalAddress = 2,
        IM = 3,
        NickName = 4,
        Website = 5,
        Note = 6,
        Phone = 7,
        Organization = 8,
        Name = 9,
        Photo = 10,
        GroupMembership = 11,
        People = 12,
        Group = 13,
        Account = 14,
        RawContact = 15,
        /// <summary>
        /// The two negative members sit outside the 1 to 15 range; no member is 0, so
        /// default(MethodKind) is unnamed.
        /// </summary>
        EndFlag = -1,
        Repeat = -2,
    }

    public enum SelViewKind
    {
        Phone = 0,
        Mail = 1,
        IM = 2,
        PostAddress = 3,
        Org = 4
    }

}
