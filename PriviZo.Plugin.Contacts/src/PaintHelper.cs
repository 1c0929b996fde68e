using PriviZo.Plugin.Properties;
using System.Drawing.Drawing2D;
namespace PriviZo.Plugin
{
    /// <summary>
    /// Shared static alignment masks. They are never assigned here, so each one stays at the enum's
    /// default of zero until something sets it.
    /// </summary>
    public class PaintHelper
    {
        #region 公共属性
        /// <summary>
        /// Anchor any Right
        /// </summary>
        public static System.Drawing.ContentAlignment anyRight;
        /// <summary>
        /// Anchor any Top
        /// </summary>
        public static System.Drawing.ContentAlignment anyTop;
        /// <summary>
        /// Anchor any Bottom
        /// </summary>
        public static System.Drawing.ContentAlignment anyBottom;
        /// <summary>
        /// center of any anchor
        /// </summary>
        public static System.Drawing.ContentAlignment anyCenter;
        /// <summary>
        /// middle of any anchor
        /// </summary>
        public static System.Drawing.ContentAlignment anyMiddle;
        #endregion
    }
}
