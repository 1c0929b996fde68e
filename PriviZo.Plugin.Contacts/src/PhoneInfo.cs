/*
 * Defines the phone number types and the phone entry, which keeps its loaded type, number and
 * label read-only and records edits in New properties. Any New setter raises IsChanged; NumberKey
 * is a separate read-write value that does not touch the flag.
 */
using System;
using PriviZo.Plugin;


namespace PriviZo.Plugin
{
    /// <summary>
    /// Values run 0 to 20 without gaps, CustomTel first at 0; the trailing comma after MMS adds no
    /// member.
    /// </summary>
    public enum PhoneType
    {
        CustomTel = 0,         
        HomeTel = 1,
        MobileTel = 2,
        WorkTel = 3,           
        WorkFax = 4,
        HomeFax = 5,           
        Pager = 6,
        OtherTel = 7,       
        CallbackTel = 8,
        CarTel = 9,            
        CompanyMain = 10,
        ISDN = 11,                
        Main = 12,                  
        OtherFax = 13,
        Radio = 14,         
        Telex = 15,         
        TtyTdd = 16,
        WorkMobile = 17,
        WorkPager = 18,
          
        Assistant = 19,
        MMS = 20,     
    }

    [Serializable]
    public partial class PhoneInfo : MethodBase
    {
        public PhoneInfo()
        {
            Kind = MethodKind.Phone;
            // Type defaults to MobileTel but NewType to OtherTel, so a fresh entry shows differing
            // types; rely on IsChanged to tell edits apart.
            _type = PhoneType.MobileTel;
            _number = string.Empty;
            _numberKey = string.Empty;
            _label = string.Empty;

            _newLabel = string.Empty;
            _isChanged = false;
            _newType = PhoneType.OtherTel;
            _newNumber = string.Empty;
        }
        public PhoneType Type
        {
            get
            {
                return _type;
            }
        }

        public string Number
        {
            get
            {
                return _number;
            }
        }

        public string NumberKey
        {
            get
            {
                return _numberKey;
            }
            // Unlike the New setters, this one leaves IsChanged as it is, so updating only the key
            // does not mark the entry edited.
            set
            {
                _numberKey = value;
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

        public PhoneType NewType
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

        public string NewNumber
        {
            get
            {
                return _newNumber;
            }
            // Raises IsChanged even when the new number equals Number; the flag means a setter
            // ran, not that the values differ.
            set
            {
                _newNumber = value;
                _isChanged = true;
            }
        }
    }
}
