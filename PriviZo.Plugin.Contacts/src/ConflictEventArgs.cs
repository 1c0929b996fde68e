/*
 * Describes a conflict between two contacts, Source and Aim, plus a DoNotBother flag a handler can
 * set. All three are plain read-write properties that default to null and false.
 */
using System;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人冲突事件参数
    /// </summary>
    public class ConflictEventArgs : EventArgs
    {
        private bool doNotBother;
        private ContactInfo source;
        private ContactInfo aim;

        public bool DoNotBother
        {
            get { return doNotBother; }
            set { doNotBother = value; }
        }

        public ContactInfo Source
        {
            get { return source; }
            set { source = value; }
        }

        public ContactInfo Aim
        {
            get { return aim; }
            set { aim = value; }
        }
    }
}
