/*
 * Holds one nickname string, starting empty, read and written directly without the change flag
 * that some other entries use.
 */
using System;

namespace PriviZo.Plugin
{
	/// <summary>
	/// Represents the NickName of a person.
	/// </summary>
    [Serializable]
    public partial class NickName : MethodBase
    {
        public NickName()
		{
            Kind = MethodKind.NickName;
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
