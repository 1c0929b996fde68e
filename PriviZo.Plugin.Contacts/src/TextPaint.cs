using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 文本图形图像的绘制类。
    /// </summary>
    internal class TextPaint
    {
    }
}
