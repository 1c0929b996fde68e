/*
 * A skin image with a Padding that gives the margins at which it is cut into a three-by-three
 * grid. The padding starts at all zeros until set.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 九宫制图像
    /// </summary>
    public class PadSkinImage:SkinImage
    {
        private Padding padding;
        public PadSkinImage() {
        }

        [Category("皮肤图片")]
        [Description("皮肤图片九宫切割值")]
        public Padding Padding
        {
            get { return padding; }
            set { padding = value; }
        }
    }
}
