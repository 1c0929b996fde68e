using System;
using System.Collections;
using System.Collections.Generic;

namespace PriviZo.Plugin
{
    /// <summary>
    /// A row of a contact as the phone keeps it: its kind, and its id on the phone.
    /// </summary>
    [Serializable]
    public abstract class MethodBase
    {
        /// <summary>
        /// Each subclass sets Kind in its constructor. The protected setter keeps other code from
        /// changing it.
        /// </summary>
        protected int _id;

        public MethodKind Kind { get; protected set; }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }

    /// <summary>
    /// The contact itself (the phone's people row): starred and blocked flags.
    /// </summary>
    [Serializable]
    public class PeopleInfo : MethodBase
    {
        /// <summary>
        /// LoadBasicInfo sets Id to the raw_contact_id shared by all the contact's rows, and
        /// DeleteContacts removes rows by it.
        /// </summary>
        public PeopleInfo()
        {
            Kind = MethodKind.People;
        }

        public bool Starred { get; set; }
        public bool Blocked { get; set; }
    }

    [Serializable]
    public class GroupInfo : MethodBase
    {
        public GroupInfo()
        {
            Kind = MethodKind.Group;
        }

        public string Title { get; set; }
    }

    [Serializable]
    public class ContactAccount : MethodBase
    {
        public ContactAccount()
        {
            Kind = MethodKind.Account;
        }

        public string Name { get; set; }
        public string Type { get; set; }
    }

    [Serializable]
    public class RawContact : MethodBase
    {
        public RawContact()
        {
            Kind = MethodKind.RawContact;
        }

        public int ContactId { get; set; }
        public string AccountName { get; set; }
    }

    public partial class GroupCollection
    {
        /// <summary>
        /// Yields the groups in list order. The non-generic method below hands out the same
        /// enumerator.
        /// </summary>
        public IEnumerator<GroupInfo> GetEnumerator()
        {
            return _groupLst.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class OrganizationCollection
    {
        private List<OrganizationInfo> _organizations;

        public IEnumerator GetEnumerator()
        {
            return _organizations.GetEnumerator();
        }
    }

    public partial class AddressCollection
    {
        private List<PostalAddress> _addrs;

        public IEnumerator GetEnumerator()
        {
            return _addrs.GetEnumerator();
        }
    }

    public partial class PhoneCollection
    {
        private List<PhoneInfo> _phones;

        /// <summary>
        /// Non-generic, so a foreach over the collection casts each item to the loop variable's
        /// type.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _phones.GetEnumerator();
        }
    }

    public partial class EmailCollection
    {
        private List<Email> _emails;

        public IEnumerator GetEnumerator()
        {
            return _emails.GetEnumerator();
        }
    }

    public partial class IMCollection
    {
        private List<IM> _ims;

        public IEnumerator GetEnumerator()
        {
            return _ims.GetEnumerator();
        }
    }
}
