/*
 * Holds one contact's data as a serializable aggregate of collections and sub-objects. The
 * constructor creates each collection and sub-object empty, so callers can add to the returned
 * lists straight away without null checks. Most parts have get-only properties: their instances
 * live as long as the contact and are changed in place. People, ContactName and Photo can each be
 * replaced whole.
 */
using System;
using System.Collections.Generic;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人信息
    /// </summary>
    [Serializable]
    public partial class ContactInfo
    {
        private ActionState _state;
        private PeopleInfo _people;
        /// <summary>
        /// A plain list of ints, so nothing here stops the same group id from being added twice.
        /// </summary>
        private List<int> _groupIds;
        private List<string> _rawAccounts;

        /// <summary>
        /// Order of creation doesn't matter; none of these objects refers to another.
        /// </summary>
        public ContactInfo()
        {
            _people = new PeopleInfo();
            _groupIds = new List<int>();
            _phones = new PhoneCollection();
            _emails = new EmailCollection();
            _ims = new IMCollection();
            _postalAddress = new AddressCollection();
            _organizations = new OrganizationCollection();
            _contactName = new ContactName();
            _nickNames = new List<NickName>();
            _notes = new List<Note>();
            _photo = new Photo();
            _websites = new List<Website>();
            _rawAccounts = new List<string>();
        }

        /// <summary>
        /// The setter accepts null, which replaces the instance made in the constructor, and the
        /// getter then returns null.
        /// </summary>
        public PeopleInfo People
        {
            get { return _people; }
            set { _people = value; }
        }

        /// <summary>
        /// Get-only: callers add and remove ids on the returned list, but they cannot swap in a
        /// different list.
        /// </summary>
        public List<int> GroupIds
        {
            get { return _groupIds; }
        }

        public PhoneCollection Phones
        {
            get { return _phones; }
        }

        public EmailCollection Emails
        {
            get { return _emails; }
        }

        public IMCollection IMs
        {
            get { return _ims; }
        }

        public AddressCollection PostalAddresses
        {
            get { return _postalAddress; }
        }

        public OrganizationCollection Organizations
        {
            get { return _organizations; }
        }

        /// <summary>
        /// Read-only here; _state has no setter in this class.
        /// </summary>
        public ActionState ActionState
        {
            get { return _state; }
        }

        public ContactName ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        public List<NickName> NickNames
        {
            get { return _nickNames; }
        }

        public List<Note> Notes
        {
            get { return _notes; }
        }

        public Photo Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }

        public List<Website> Websites
        {
            get { return _websites; }
        }

        public List<string> RawAccounts
        {
            get { return _rawAccounts; }
        }
    }
}
