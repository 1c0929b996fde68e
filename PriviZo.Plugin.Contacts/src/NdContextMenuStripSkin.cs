/*
 * Holds the images, border colour and side-bar settings for drawing a context menu. The
 * constructor builds a side bar with a fixed font and caption and no image, an empty nine-part
 * background, a Gainsboro border, and a nine-part item image marked as five equal parts whose
 * PropertyChanged it subscribes to. The item state images are internal and hidden from the
 * designer. Both stream hooks throw, so WriteStream and ReadStream inherited from the base fail
 * for this skin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 右键菜单皮肤
    /// </summary>
    [ToolboxItem(false)]
    public partial class NdContextMenuStripSkin : NdSkinBase
    {
        private Image mArrowImage;
        private PadSkinImage mBackgroundImage;
        private NdSideBar mSideBarSkin;
        private Color mBorderColor;
        private Image mSeparatorImage;

        private PadSkinImage mItemSkinImage;
        private Image mNormal;
        private Image mMouseover;
        private Image mPressed;
        private Image mDisabled;
        private Image mDefault;

        public NdContextMenuStripSkin()
        {
            mSideBarSkin = new NdSideBar();
            mBackgroundImage = new PadSkinImage();
            mBorderColor = Color.Gainsboro;

            // mSideBarSkin, mBackgroundImage and mBorderColor are each assigned twice; the later
            // side-bar and background objects are the ones kept.
            mSideBarSkin = new NdSideBar();
            // A 9-point font. If no family by that name is installed, GDI+ substitutes a default
            // family rather than failing.
            mSideBarSkin.Font = new Font("微软黑雅", 9);
            mSideBarSkin.Text = "PriviZo";
            mSideBarSkin.Image = null;

            //背景
            mBackgroundImage = new PadSkinImage();
            mBorderColor = Color.Gainsboro;

            //菜单项
            mItemSkinImage = new PadSkinImage();
            // The internal setter is reachable because this class is in the same assembly as
            // SkinImage.
            mItemSkinImage.ImageCount = 5;
            // Changes made to the item image raise its PropertyChanged event, which comes to this
            // skin's handler.
            mItemSkinImage.PropertyChanged += new PropertyChangedEventHandler(skinImage_PropertyChanged);
        }

        /// <summary>
        /// 获取分割条样式
        /// </summary>
        [DefaultValue(null)] 
        public Image SeparatorImage
        {
            // Returns the same field as ndSeparatorImage.
            get { return mSeparatorImage; }
        }

        /// <summary>
        /// 获取侧边栏样式
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NdSideBar ndSideBarSkin
        {
            get { return mSideBarSkin; }
        }

        /// <summary>
        /// 获取菜单项默认样式
        /// </summary> 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PadSkinImage ndItemSkinImage
        {
            get  {
                return mItemSkinImage; 
            }
        }

        /// <summary>
        /// 获取菜单项正常状态样式
        /// </summary>
        [Browsable(false)]
        internal Image ItemNormal        
        {
            get {
                return this.mNormal; 
            }
        }

        /// <summary>
        /// Internal and not browsable: reachable only from this assembly and not shown in the
        /// property grid.
        /// </summary>
        [Browsable(false)]
        internal Image ItemMouseover
        {
            get { return mMouseover; }
        }

        [Browsable(false)]
        internal Image ItemPressed
        {
            get { return this.mPressed; }
        }
        
        [Browsable(false)]
        internal Image ItemDisabled
        {
            get { return mDisabled; }
        }

        [Browsable(false)]
        internal Image ItemDefault
        {
            get { return mDefault; }
        }

        /// <summary>
        /// 获取子菜单箭头样式
        /// </summary>
        [DefaultValue(null)]
        public Image ndArrowImage
        {
            get { return mArrowImage; }
        }

        /// <summary>
        /// 获取背景样式
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PadSkinImage ndBackgroundImage
        {
            get { return mBackgroundImage; }
        }

        /// <summary>
        /// Reports the Gainsboro set in the constructor; there is no setter.
        /// </summary>
        public Color ndBorderColor
        {
            get { return mBorderColor; }
        }

        /// <summary>
        /// 获取分割条样式
        /// </summary>
        [DefaultValue(null)]
        public Image ndSeparatorImage
        {
            get { return mSeparatorImage; }
        }

        protected override void OnWriteStream(System.IO.Stream stream)
        {
            // Throws a plain Exception, so saving this skin through WriteStream always fails.
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void OnReadStream(System.IO.Stream stream)
        {
            // Throws in the same way, so loading through ReadStream always fails.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Wraps a property name in PropertyChangedEventArgs and passes it on to the overload that
        /// takes the event args.
        /// </summary>
        private void OnPropertyChanged(string proName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(proName));
        }
    }
}
