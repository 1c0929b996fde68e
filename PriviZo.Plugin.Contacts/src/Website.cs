/*
 * Holds one website string, starting empty and read or written directly with no change tracking.
 */
using System;

namespace PriviZo.Plugin
{
    [Serializable]
    public partial class Website : MethodBase
    {
        public Website()
        {
            Kind = MethodKind.Website;
            _data = string.Empty;
        }

        public string Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
    }
}
