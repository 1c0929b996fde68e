using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
    /// <summary>
    /// Drawing helpers shared by the skinned controls.
    /// </summary>
    public static class GraphicSupport
    {
        /// <summary>
        /// A grey, half-transparent copy of the image, for a disabled control.
        /// </summary>
        public static Image GetDisabledImage(Image image)
        {
            Bitmap result = new Bitmap(image.Width, image.Height);
            ColorMatrix grey = new ColorMatrix(new float[][]
            {
                new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
                new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
                new float[] { 0, 0, 0, 0.5f, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(result))
            {
                attributes.SetColorMatrix(grey);
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }

        /// <summary>
        /// Where an item of the given size goes inside the area at location/size, kept the given
        /// margins (left, top, right, bottom) away from its edges, by the alignment.
        /// </summary>
        public static Point GetPointAligned(Size item, Point location, Size area, int left, int top, int right, int bottom, ContentAlignment align)
        {
            int x = location.X + left;
            int y = location.Y + top;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                x = location.X + (area.Width - item.Width) / 2;
            }
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = location.X + area.Width - right - item.Width;
            }
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                y = location.Y + (area.Height - item.Height) / 2;
            }
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = location.Y + area.Height - bottom - item.Height;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Draws the image over the area cut in nine: the corners (left/top/right/bottom pixels of
        /// the source) keep their size, the edges and the middle stretch.
        /// </summary>
        public static void DrawSplitImage(Graphics g, Image image, Rectangle area, int left, int top, int right, int bottom)
        {
            int[] srcX = { 0, left, image.Width - right, image.Width };
            int[] srcY = { 0, top, image.Height - bottom, image.Height };
            int[] dstX = { area.Left, area.Left + left, area.Right - right, area.Right };
            int[] dstY = { area.Top, area.Top + top, area.Bottom - bottom, area.Bottom };
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    Rectangle dst = Rectangle.FromLTRB(dstX[col], dstY[row], dstX[col + 1], dstY[row + 1]);
                    Rectangle src = Rectangle.FromLTRB(srcX[col], srcY[row], srcX[col + 1], srcY[row + 1]);
                    if (dst.Width > 0 && dst.Height > 0 && src.Width > 0 && src.Height > 0)
                    {
                        g.DrawImage(image, dst, src, GraphicsUnit.Pixel);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the text aligned in the rectangle; a disabled control's text is drawn grey.
        /// </summary>
        public static void WriteText(Graphics g, string text, Font font, bool enabled, ContentAlignment align, Color color, int x, int y, int width, int height)
        {
            if (string.IsNullOrEmpty(text) || width <= 0 || height <= 0)
            {
                return;
            }
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Right;
            }
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                flags |= TextFormatFlags.VerticalCenter;
            }
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Bottom;
            }
            TextRenderer.DrawText(g, text, font, new Rectangle(x, y, width, height), enabled ? color : SystemColors.GrayText, flags);
        }
    }
}
