/*
 * Abstract base for skins: a designer component with a name, property-change notification and
 * stream serialization. The public GetSkinImages, WriteStream and ReadStream each forward to a
 * protected hook, so derived skins supply the behaviour. DoGetSkinImages returns null unless
 * overridden, so callers of GetSkinImages must handle a null dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Drawing2D;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 皮肤基类
    /// </summary>
    public abstract partial class NdSkinBase : Component, INotifyPropertyChanged , IStreamSerializable 
    {
        private string name;
        private PropertyChangedEventHandler mPropertyChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public NdSkinBase()
        {
        }

        [Category("皮肤")]
        [Description("皮肤名称")]
        public string Name
        {
            // Read-only and null by default.
            get { return name; }
        }

        #region 公共方法

        public Dictionary<string, SkinImage> GetSkinImages() {
            return this.DoGetSkinImages();
        }

        #endregion
        #region 非公共方法

        protected virtual Dictionary<string, SkinImage> DoGetSkinImages() {
            return null;
        }

        #region IStreamSerializable 成员

        public void WriteStream(Stream stream) {
            OnWriteStream(stream);
        }

        public void ReadStream(Stream stream) {
            OnReadStream(stream);
        }

        /// <summary>
        /// Must be implemented by every concrete skin; WriteStream and ReadStream do nothing but
        /// call these two hooks.
        /// </summary>
        protected abstract void OnWriteStream(Stream stream);
        protected abstract void OnReadStream(Stream stream);
        #endregion
        #endregion

    }
}
