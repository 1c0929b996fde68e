/*
 * Models one e-mail entry of a contact as a MethodBase of kind Email, keeping the stored type,
 * label and address beside edited copies. The stored values are read-only here, while edits go
 * through the New* setters, each of which raises the IsChanged flag so callers can tell which
 * entries were touched.
 */
using System;

using PriviZo.Plugin;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Mobile (4) exists only for e-mail, so it has no match in AddressType.
    /// </summary>
    public enum EmailType
    {
        Custom = 0,
        Home = 1,
        Work = 2,
        Other = 3,
        Mobile = 4
    }

    [Serializable]
    public partial class Email : MethodBase
    {
        /// <summary>
        /// Every field starts empty or as Other, with IsChanged false, so a fresh instance reports
        /// no edits until a New* setter runs.
        /// </summary>
        public Email()
        {
            Kind = MethodKind.Email;
            // Both original and edited types start as Other.
            _type = EmailType.Other;
            _label = string.Empty;
            _emailAddress = string.Empty;

            _newLabel = string.Empty;
            _isChanged = false;
            _newType = EmailType.Other;
            _newEmailAddress = string.Empty;
        }

        /// <summary>
        /// Type, Label and EmailAddress expose only the stored values, and the New* setters never
        /// write to them.
        /// </summary>
        public EmailType Type
        {
            get
            {
                return _type;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
        }

        public string EmailAddress
        {
            get
            {
                return _emailAddress;
            }
        }
      
        /// <summary>
        /// Assigning any New* property sets IsChanged to true, even with an unchanged value.
        /// </summary>
        public string NewLabel
        {
            get
            {
                return _newLabel;
            }
            set
            {
                _newLabel = value;
                _isChanged = true;
            }
        }

        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }

        public EmailType NewType
        {
            get
            {
                return _newType;
            }
            set
            {
                _newType = value;
                _isChanged = true;
            }
        }

        public string NewEmailAddress
        {
            get
            {
                return _newEmailAddress;
            }
            set
            {
                _newEmailAddress = value;
                _isChanged = true;
            }
        }
    }
}
