/*
 * Extends ContextMenuStrip so it paints itself. The constructor turns on user painting, resize
 * redraw, transparent back colour and double buffering, installs a custom renderer given the strip
 * itself, and creates a skin object. Designer properties with the nd prefix expose the skin,
 * tooltip font and colour, image size, corner angle and side-bar flags under one category. All of
 * them except ndImageSize are read-only and report the values set in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;


namespace PriviZo.Plugin
{
    /// <summary>
    /// 客户区右键菜单类
    /// </summary>
    public class NdContextMenuStrip:ContextMenuStrip
    {
        private bool mShowSideBar = false;
        private bool mShowChildDropDownSideBar = false;
        private float mRoundAngle = 0f;
        private Font mToolTipFont;
        private Color mToolTipColor; 
        private Image mArrowImage;
        private NdSideBar mSideBarSkin;
        private Image mSeparatorImage;
        private Color mBorderColor; 
        private PadSkinImage mBackgroundImage;
        private NdContextMenuStripSkin mSkin;

        public NdContextMenuStrip()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();  //初始化菜单，避免ControlStyles.UserPaint属性被覆盖

            mShowSideBar = false;
            mShowChildDropDownSideBar = false;
            // Cloned, so the tooltip font is a separate Font instance taken from the strip's
            // current font.
            mToolTipFont = (Font)this.Font.Clone();
            mToolTipColor = Color.White;
            this.Renderer = new  NdToolStripRender(this);
            mSkin = new NdContextMenuStripSkin();
        }

        /// <summary>
        /// Content serialization makes the designer write the skin's own properties, which works
        /// even though ndSkin has no setter.
        /// </summary>
        [Category("NdContextMenuStrip")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NdContextMenuStripSkin ndSkin
        {
            get { return mSkin; }
        }


        /// <summary>
        /// 获取显示提示文本字体名称
        /// </summary>
        [Category("NdContextMenuStrip")]
        [DefaultValue(null)]
        public Font ndToolTipFont
        {
            get { return mToolTipFont; }
        }

        /// <summary>
        /// 获取显示提示文本颜色
        /// </summary>
        [Category("NdContextMenuStrip"), DefaultValue(typeof(Color), "White")]
        public Color ndToolTipColor
        {
            get { return mToolTipColor; }
        }

        /// <summary>
        /// A pass-through to ImageScalingSize; nothing is stored here.
        /// </summary>
        [Category("NdContextMenuStrip")]
        public Size ndImageSize
        {
            get { return this.ImageScalingSize; }
            set{this.ImageScalingSize=value; }
        }

        [Category("NdContextMenuStrip")]
        [DefaultValue(0.0f)]
        public float ndRoundAngle
        {
            get { return mRoundAngle; }
        }

        [Category("NdContextMenuStrip")]
        [DefaultValue(false)]
        public bool ndShowChildDropDownSideBar
        {
            get {return mShowChildDropDownSideBar; }
        }

        [Category("NdContextMenuStrip")]
        [DefaultValue(false)]
        public bool ndShowSideBar
        {
            get { return mShowSideBar; }
        }

    }
}
