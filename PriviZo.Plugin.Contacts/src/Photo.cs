/*
 * Holds a contact picture as System.Drawing images together with flags for whether Data was
 * assigned and whether the photo changed.
 */
using System;
using PriviZo.Plugin;
using System.Drawing;

namespace PriviZo.Plugin
{
    [Serializable]
    public partial class Photo : MethodBase
    {
        public Photo()
        {
            // Both images start null and both flags false, so Data reads null until assigned.
            Kind = MethodKind.Photo;
            _data = null;
            _tempData = null;

            _isPhotoChanged = false;
            _photoLoaded = false;
        }

        public bool IsPhotoLoaded
        {
            get
            {
                return _photoLoaded;
            }
        }

        public System.Drawing.Image Data
        {
            get 
            {            
                return _data;
            }
            set 
            {
                // Any assignment, null included, marks the photo as loaded, so IsPhotoLoaded means
                // Data was set, not that an image is present.
                _data = value;
                _photoLoaded = true;
            }
        }

        public System.Drawing.Image TempData
        {
            get
            {
                return _tempData;
            }
        }

        public bool IsPhotoChanged
        {
            get
            {
                return _isPhotoChanged;
            }
        }
    }
}
