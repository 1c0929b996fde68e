using System.Drawing;
using System.Windows.Forms;

namespace MobileSyncGuide
{
    /// <summary>
    /// 资源信息类
    /// </summary>
    public class ResourceInfo
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ResourceInfo()
        {
        }

        /// <summary>
        /// 带参数的构造方法
        /// </summary>
        /// <param name="background">背景图片</param>
        /// <param name="imageMouseLeave">按钮弹起的图片</param>
        /// <param name="imageMouseDown">按钮按下的图片</param>
        /// <param name="imageMouseHover">按钮悬浮的图片</param>
        /// <param name="textColor">文字颜色</param>
        public ResourceInfo (Image background, Image imageMouseLeave,
            Image imageMouseDown, Image imageMouseHover, Color textColor)
            :this()
        {
            this.background = background;
            this.imageMouseDown = imageMouseDown;
            this.imageMouseHover = imageMouseHover;
            this.imageMouseLeave = imageMouseLeave;
            this.textColor = textColor;
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        private Color textColor;

        /// <summary>
        /// 背景图片
        /// </summary>
        private Image background;

        /// <summary>
        /// 鼠标离开时的图片
        /// </summary>
        private Image imageMouseLeave;

        /// <summary>
        /// 鼠标按下时的图片
        /// </summary>
        private Image imageMouseDown;

        /// <summary>
        /// 鼠标放置到控件上的图片
        /// </summary>
        private Image imageMouseHover;

        /// <summary>
        /// 鼠标放置到控件上的图片
        /// </summary>
        public Image ImageMouseHover
        {
            get { return imageMouseHover; }
            set { imageMouseHover = value; }
        }

        /// <summary>
        /// 鼠标按下时的图片
        /// </summary>
        public Image ImageMouseDown
        {
            get { return imageMouseDown; }
            set { imageMouseDown = value; }
        }

        /// <summary>
        /// 鼠标离开时的图片
        /// </summary>
        public Image ImageMouseLeave
        {
            get { return imageMouseLeave; }
            set { imageMouseLeave = value; }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        /// <summary>
        /// 控件的背景图片
        /// </summary>
        public Image Background
        {
            get { return background; }
            set { background = value; }
        }
    }
}
