using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 图标的绘制类。
    /// </summary>
    internal class IconPaint
    {
    }
}
