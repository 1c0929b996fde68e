/*
 * Pairs a ringtone's display name with its URI for use inside this assembly. ToString returns the
 * display name, so a list control showing RingInfo objects shows that name. The name is null when
 * the parameterless constructor is used.
 */
using System;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 铃声信息
    /// </summary>
    internal class RingInfo
    {
        private string displayName;
        private string uri;

        internal RingInfo()
        {
        }

        internal RingInfo(string display, string uri) : this()
        {
            displayName = display;
            this.uri = uri;
        }

        public string Uri
        {
            get { return uri; }
            set { uri = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public override string ToString()
        {
            return displayName;
        }
    }
}
