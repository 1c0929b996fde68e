/*
 * Holds a contact's name as three independent strings that start empty rather than null and are
 * read and written directly, with no change tracking.
 */
using System;
using PriviZo.Plugin;

namespace PriviZo.Plugin
{
	/// <summary>
	/// That's used for recording the line of name 
	/// </summary>
    [Serializable]
    public partial class ContactName : MethodBase
	{

		public ContactName()
		{
            Kind = MethodKind.Name;
            _displayName = string.Empty;
            _givenName = string.Empty;
			_familyName = string.Empty;
		}

        /// <summary>
        /// Not computed from GivenName and FamilyName; setting either of those leaves DisplayName
        /// as it was, so the three can disagree.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        public string GivenName
        {
            get
            {
                return _givenName;
            }
            set
            {
                _givenName = value;
            }
        }

        public string FamilyName
        {
            get
            {
                return _familyName;
            }
            set
            {
                _familyName = value;
            }
        }
	}
}
