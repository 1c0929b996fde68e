/*
 * Links a person to a group by two integer ids, both exposed as plain read-write properties with
 * no change flag.
 */
using System;
using PriviZo.Plugin;

namespace PriviZo.Plugin
{

    [Serializable]
    public partial class GroupMembership : MethodBase
    {
        /// <summary>
        /// All three ids start at 0 until a caller assigns them.
        /// </summary>
        public GroupMembership()
        {
            Kind = MethodKind.GroupMembership;
            _id = 0;
            _personId = 0;
            _groupId = 0;
        }

        public int PersonID
        {
            get
            {
                return _personId;
            }
            set
            {
                _personId = value;
            }
        }

        public int GroupID
        {
            get
            {
                return _groupId;
            }
            set
            {
                _groupId = value;
            }
        }
    }
}
