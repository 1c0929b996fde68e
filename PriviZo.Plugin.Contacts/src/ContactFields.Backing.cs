using System.Collections.Generic;

namespace PriviZo.Plugin
{
    // The backing fields of the entries' properties.

    public partial class Email
    {
        /// <summary>
        /// The internal constructor fills _type, _emailAddress and _label from a data row's data2,
        /// data1 and data3. The _new fields and _isChanged keep their defaults.
        /// </summary>
        private string _emailAddress;
        private bool _isChanged;
        private string _label;
        private string _newEmailAddress;
        private string _newLabel;
        private EmailType _newType;
        private EmailType _type;
    }

    public partial class IM
    {
        private string _imAddress;
        private bool _isChanged;
        private string _label;
        private string _newImAddress;
        private string _newLabel;
        private ImType _newType;
        private ImType _type;
    }

    public partial class PhoneInfo
    {
        /// <summary>
        /// The internal constructor takes _number from data1, _type from data2 and _label from
        /// data3. It leaves _numberKey and the _new fields unset.
        /// </summary>
        private bool _isChanged;
        private string _label;
        private string _newLabel;
        private string _newNumber;
        private PhoneType _newType;
        private string _number;
        private string _numberKey;
        private PhoneType _type;
    }

    public partial class PostalAddress
    {
        /// <summary>
        /// Loaded from an address row: _displayAddress from data1, _street from data4, _city from
        /// data7, _state from data8 and _zipCode from data9.
        /// </summary>
        private string _city;
        private string _displayAddress;
        private bool _isChanged;
        private string _label;
        private string _newCity;
        private string _newDisplayAddress;
        private string _newLabel;
        private string _newState;
        private string _newStreet;
        private AddressType _newType;
        private string _newZipCode;
        private string _state;
        private string _street;
        private AddressType _type;
        private string _zipCode;
    }

    public partial class OrganizationInfo
    {
        private string _company;
        private bool _isChanged;
        private string _label;
        private string _newCompany;
        private string _newLabel;
        private string _newPosition;
        private OrganizationType _newType;
        private string _position;
        private OrganizationType _type;
    }

    public partial class ContactName
    {
        /// <summary>
        /// Set from a name row's data1, data2 and data3. The import compares the display name to
        /// skip cards already on the phone.
        /// </summary>
        private string _displayName;
        private string _familyName;
        private string _givenName;
    }

    public partial class NickName
    {
        /// <summary>
        /// Holds the nickname row's data1.
        /// </summary>
        private string _data;
    }

    public partial class Website
    {
        /// <summary>
        /// Holds the website row's data1.
        /// </summary>
        private string _data;
    }

    public partial class Note
    {
        private string _data;
        private bool _isChanged;
        private string _newData;
    }

    public partial class Photo
    {
        private System.Drawing.Image _data;
        private bool _isPhotoChanged;
        private bool _photoLoaded;
        private System.Drawing.Image _tempData;
    }

    public partial class GroupMembership
    {
        private int _groupId;
        private int _personId;
    }

    public partial class ContactInfo
    {
        /// <summary>
        /// LoadBasicInfo adds each data row of a contact to one of these, by the row's mimetype.
        /// </summary>
        private ContactName _contactName;
        private EmailCollection _emails;
        private IMCollection _ims;
        private List<NickName> _nickNames;
        private List<Note> _notes;
        private OrganizationCollection _organizations;
        private PhoneCollection _phones;
        private Photo _photo;
        private AddressCollection _postalAddress;
        private List<Website> _websites;
    }
}
