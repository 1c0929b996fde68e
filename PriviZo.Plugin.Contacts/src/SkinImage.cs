/*
 * A skin picture described to the designer through SkinImageConverter: an image, the number of
 * equal parts it is split into, and a size. ImageCount can only be set from inside this assembly.
 * Clear drops the image reference without disposing it and then calls OnClear, which derived
 * images can override to reset their own state.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 通用皮肤图片
    /// </summary>
    [TypeConverter(typeof(SkinImageConverter))]
    [Browsable(true)]
    public class SkinImage
    {
        private int imageCount;
        private Image image;
        private PropertyChangedEventHandler mPropertyChanged;

        public SkinImage() {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Description("皮肤图片")]
        [Category("皮肤图片")]
        public Image Image
        {
            get { return image; }
        }

        [Category("皮肤图片")]
        [Description("皮肤图片等分个数")]
        public int ImageCount
        {
            get { return imageCount; }
            internal set { imageCount = value; }
        }

        /// <summary>
        /// A get-only auto property with no initializer, so it reads as an empty 0×0 size.
        /// </summary>
        [Category("皮肤图片")]
        [Description("皮肤图片大小")]
        public Size Size
        {
            get;
        }

        #region 公共方法

        public void Clear() {
            this.image = null;
            this.OnClear();
        }

        #endregion
        #region 非公共方法

        protected virtual void OnClear() {
        }

        #endregion
    }
}
