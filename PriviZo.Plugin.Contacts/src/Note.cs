/*
 * Stores a note text fixed at construction next to a pending NewData value whose setter raises
 * IsChanged.
 */
using System;

namespace PriviZo.Plugin
{

    [Serializable]
    public partial class Note : MethodBase
    {
        public Note()
        {
            Kind = MethodKind.Note;
            _data = string.Empty;
            _newData = string.Empty;
            _isChanged = false;
        }

        /// <summary>
        /// Chaining to this() first sets every default, then only _data is replaced, so NewData
        /// stays empty and IsChanged false.
        /// </summary>
        public Note(string data)
            : this()
        {
            _data = data;
        }

        public string Data
        {
            get
            {
                return _data;
            }
        }

        public string NewData
        {
            get
            {
                return _newData;
            }
            set
            {
                _newData = value;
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
    }
}
