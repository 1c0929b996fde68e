/*
 * Defines the organization entry and five list-backed collections for organizations, postal
 * addresses, phones, emails and instant-messaging entries. OrganizationInfo keeps the loaded
 * company, position, type and label read-only and takes edits through New properties whose setters
 * raise IsChanged. Each collection wraps a private List created in its constructor, so Count and
 * the indexer reflect that list directly, Add accepts duplicates and Remove deletes only the first
 * equal item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PriviZo.Plugin;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Holds the same three names and values as OrganizationType, while OrganizationInfo itself
    /// uses OrganizationType.
    /// </summary>
    public enum OrgType
    {
        Custom = 0,
        Work = 1,
        Other = 2
    }

    [Serializable]
    public partial class OrganizationInfo : MethodBase
    {
        public OrganizationInfo()
        {
            Kind = MethodKind.Organization;
            _company = string.Empty;
            _position = string.Empty;
            // Both the original and pending type default to Other, so unlike the phone and IM
            // entries a fresh entry has matching Type and NewType.
            _type = OrganizationType.Other;
            _label = string.Empty;

            _newLabel = string.Empty;
            _isChanged = false;
            _newType = OrganizationType.Other;
            _newCompany = string.Empty;
            _newPosition = string.Empty;
        }

        public string Company
        {
            get
            {
                return _company;
            }
        }

        public string Position
        {
            get
            {
                return _position;
            }
        }

        public OrganizationType Type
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

        public string NewLabel
        {
            get
            {
                return _newLabel;
            }
            // Any assignment, including a repeat of the current value, sets the flag.
            set
            {
                _newLabel = value;
                _isChanged = true;
            }
        }

        /// <summary>
        /// Starts false in the constructor and is turned true by the NewLabel, NewType and
        /// NewCompany setters; no property here resets it.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }
      
        public OrganizationType NewType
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

        public string NewCompany
        {
            get
            {
                return _newCompany;
            }
            set
            {
                _newCompany = value;
                _isChanged = true;
            }
        }

        /// <summary>
        /// Only readable, so it keeps the empty string from the constructor unless assigned inside
        /// the class, and it never raises IsChanged.
        /// </summary>
        public string NewPosition
        {
            get
            {
                return _newPosition;
            }
        
        }
    }
    [Serializable]
    public partial class OrganizationCollection : IEnumerable
    {
        public OrganizationCollection()
        {
            _organizations = new List<OrganizationInfo>();
        }

        /// <summary>
        /// Reads straight from the list, so an index below 0 or not less than Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public OrganizationInfo this[int index]
        {
            get
            {
                return _organizations[index];
            }
        }

        public int Count
        {
            get
            {
                return _organizations.Count;
            }
        }

        /// <summary>
        /// No null or duplicate check; the same object can be added twice and is then counted
        /// twice.
        /// </summary>
        public void Add(OrganizationInfo org)
        {
            _organizations.Add(org);
        }

        /// <summary>
        /// Uses the list's default equality, removes only the first match and does nothing when the
        /// item is absent.
        /// </summary>
        public void Remove(OrganizationInfo org)
        {            
            _organizations.Remove(org);
        }

        public void Clear()
        {
            _organizations.Clear();
        }
    }

    [Serializable]
    public partial class AddressCollection : IEnumerable
    {
        public AddressCollection()
        {
            _addrs = new List<PostalAddress>();
            _addrs = new List<PostalAddress>();
        }

        public PostalAddress this[int index]
        {
            get
            {
                return _addrs[index];
            }
        }

        public int Count
        {
            get
            {
                return _addrs.Count;
            }
        }

        /// <summary>
        /// Appends at the end, so the indexer returns addresses in the order they were added.
        /// </summary>
        public void Add(PostalAddress addr)
        {
            _addrs.Add(addr);
        }

        public void Remove(PostalAddress addr)
        {
            _addrs.Remove(addr);
        }
    }

    [Serializable]
    public partial class PhoneCollection : IEnumerable
    {
        public int Count
        {
            get
            {
                return _phones.Count;
            }
        }

        public PhoneCollection()
        {
            _phones = new List<PhoneInfo>();
        }

        public PhoneInfo this[int index]
        {
            get
            {
                return _phones[index];
            }
        }

        /// <summary>
        /// Appends at the end, so a new phone's index equals the Count before the call.
        /// </summary>
        public void Add(PhoneInfo phone)
        {
            _phones.Add(phone);
        }
        public void Remove(PhoneInfo phone)
        {
            _phones.Remove(phone);
        }
    }

    [Serializable]
    public partial class EmailCollection : IEnumerable
    {
        public EmailCollection()
        {
            _emails = new List<Email>();
        }

        public Email this[int index]
        {
            get
            {
                return _emails[index];
            }
        }

        public int Count
        {
            get
            {
                return _emails.Count;
            }
        }

        public void Add(Email email)
        {
            _emails.Add(email);
        }

        /// <summary>
        /// Removing shifts every later item down one index; removing index 1 of three emails moves
        /// the third to index 1.
        /// </summary>
        public void Remove(Email email)
        {
            _emails.Remove(email);
        }
    }

    [Serializable]
    public partial class IMCollection : IEnumerable
    {
        public IMCollection()
        {
            _ims = new List<IM>();
        }

        public void Add(IM im)
        {
            _ims.Add(im);
        }

        /// <summary>
        /// As with emails, removing an entry shifts later entries down, so indexes captured before
        /// the call can point at a different entry afterwards.
        /// </summary>
        public void Remove(IM im)
        {
            _ims.Remove(im);
        }

        public IM this[int index]
        {
           get
           {
               return _ims[index];
           }
        }

        public int Count
        {
            get
            {
                return _ims.Count;
            }
        }
    }
}
