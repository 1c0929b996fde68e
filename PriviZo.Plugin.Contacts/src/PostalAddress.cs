/*
 * Represents one postal address entry with loaded read-only parts (type, display text, street,
 * city, state, zip code, label) and a parallel set of New values for edits. Every New setter
 * raises IsChanged, which no property here lowers again, while NewZipCode has only a getter.
 * Callers read originals from the plain properties and pending edits from the New ones, using
 * IsChanged to see whether any setter ran.
 */
using System;

namespace PriviZo.Plugin
{
    [Serializable]
    public partial class PostalAddress : MethodBase
    {
        public PostalAddress()
        {
            Kind = MethodKind.PostalAddress;
            // The loaded type defaults to Home but the pending type to Other, so Type and NewType
            // already differ on a fresh entry; every string starts empty, never null.
            _type = AddressType.Home;
            _displayAddress = string.Empty;
            _street = string.Empty;
            _city = string.Empty;
            _state = string.Empty;
            _label = string.Empty;
            _zipCode = string.Empty;

            _newLabel = string.Empty;
            _isChanged = false;
            _newType = AddressType.Other;
            _newDisplayAddress = string.Empty;
            _newStreet = string.Empty;
            _newCity = string.Empty;
            _newState = string.Empty;
            _newZipCode = string.Empty;
        }

        public AddressType Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Kept apart from Street, City, State and ZipCode; nothing here builds it from them, so
        /// the parts and this text can disagree.
        /// </summary>
        public string DisplayAddress
        {
            get
            {
                return _displayAddress;
            }
        }

        public string Street
        {
            get
            {
                return _street;
            }
        }

        public string City
        {
            get
            {
                return _city;
            }
        }

        public string State
        {
            get
            {
                return _state;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
        }

        public string ZipCode
        {
            get
            {
                return _zipCode;
            }
        }
      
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

        public AddressType NewType
        {
            get
            {
                return _newType;
            }
            // Any assignment raises the flag, so setting NewType to Other on a fresh entry marks
            // it changed although the value stays the same.
            set
            {
                _newType = value;
                _isChanged = true;
            }
        }

        public string NewDisplayAddress
        {
            get
            {
                return _newDisplayAddress;
            }
            // Setting the display text does not update NewStreet or the other New parts, and
            // setting those does not update this one.
            set
            {
                _newDisplayAddress = value;
                _isChanged = true;
            }
        }

        public string NewStreet
        {
            get
            {
                return _newStreet;
            }
            set
            {
                _newStreet = value;
                _isChanged = true;
            }
        }

        public string NewCity
        {
            get
            {
                return _newCity;
            }
            set
            {
                _newCity = value;
                _isChanged = true;
            }
        }

        public string NewState
        {
            get
            {
                return _newState;
            }
            set
            {
                _newState = value;
                _isChanged = true;
            }
        }

        /// <summary>
        /// Has no setter, so it keeps the empty string from the constructor unless assigned inside
        /// the class, and it never raises IsChanged.
        /// </summary>
        public string NewZipCode
        {
            get
            {
                return _newZipCode;
            }
        
        }
    }
}
