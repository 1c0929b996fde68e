/*
 * Represents one instant-messaging entry that keeps the values it was loaded with in read-only
 * properties beside a separate set of pending replacements. Setting any New property flags the
 * entry as changed, so a caller can compare Type, ImAddress and Label with NewType, NewImAddress
 * and NewLabel and act only on flagged entries.
 */
using System;

namespace PriviZo.Plugin
{
    [Serializable]
    public partial class IM : MethodBase
    {
        public IM()
        {
            Kind = MethodKind.IM;
            _type = ImType.Custom;
            _imAddress = string.Empty;
            _label = string.Empty;

            _newLabel = string.Empty;
            _isChanged = false;
            // The pending type defaults to AIM while the original defaults to Custom, so an
            // untouched entry already has NewType differing from Type; check IsChanged rather than
            // comparing the two.
            _newType = ImType.AIM;
            _newImAddress = string.Empty;
        }

        public ImType Type
        {
            get
            {
                return _type;
            }
        }

        public string ImAddress
        {
            get
            {
                return _imAddress;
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
            // Any assignment sets the flag, even one that repeats the current value or passes
            // null.
            set
            {
                _newLabel = value;
                _isChanged = true;
            }
        }

        /// <summary>
        /// The constructor starts it false and each New setter turns it true; no property here
        /// turns it back.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }

        public ImType NewType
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

        public string NewImAddress
        {
            get
            {
                return _newImAddress;
            }
            set
            {
                _newImAddress = value;
                _isChanged = true;
            }
        }
    }
}
