/*
 * Event data that carries one rectangle, exposed as AddButtonRectangle. It starts as a 16 by 16
 * square at the origin unless the caller passes a rectangle in.
 */
using System;
using System.Drawing;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 添加新的列的按扭大小和位置。
    /// </summary>
    public class KindViewAddItemArgs:EventArgs
    {
          /// <summary>
          /// The field initializer runs first and sets Empty, so this body then replaces it with a
          /// 16x16 rectangle at (0,0).
          /// </summary>
          public KindViewAddItemArgs()
        {
            rect = new Rectangle(0, 0, 16, 16);
        }
        public KindViewAddItemArgs(Rectangle pRect)
        {
            rect = pRect;
        }
        Rectangle rect = Rectangle.Empty;
        /// <summary>
        /// 获取或设直新列的添加按扭的大小
        /// </summary>
        public Rectangle AddButtonRectangle
        {
            get { return rect; }
            set { rect = value; }
        }
    }

}
