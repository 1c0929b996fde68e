/*
 * Serializable set of contact groups that can be enumerated as GroupInfo. It keeps all groups in
 * one list, custom groups in a separate list, and a GroupAll entry for the built-in group that
 * cannot be changed or deleted.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人分组集合类。
    /// </summary>
    [Serializable]
    public partial class GroupCollection : IEnumerable<GroupInfo>
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public GroupCollection()
        {
            // Both lists are created here, so they are never null after construction; _groupAll is
            // not set here and stays null until assigned.
            _groupLst = new List<GroupInfo>();
            _customGroups = new List<GroupInfo>();
        }

        private List<GroupInfo> _groupLst;

        private GroupInfo _groupAll;
        /// <summary>
        /// 获取系统默认存在的无法修改和删除的分组。
        /// </summary>
        public GroupInfo GroupAll
        {
            get
            {
                return _groupAll;
            }
        }

        private List<GroupInfo> _customGroups;
        /// <summary>
        /// 自定义分组的集合列表。
        /// </summary>
        public List<GroupInfo> CustomGroups
        {
            get
            {
                return _customGroups;
            }
        }

        /// <summary>
        /// Starts at int.MaxValue, the starting value for taking a minimum.
        /// </summary>
        private int minId = int.MaxValue;

        /// <summary>
        /// 是否存在某个分组。
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public bool Contains(GroupInfo group)
        {
            // Only _groupLst is searched, and List.Contains matches using GroupInfo's Equals,
            // which means reference identity unless GroupInfo overrides it.
            return _groupLst.Contains(group);
        }
    }
}
