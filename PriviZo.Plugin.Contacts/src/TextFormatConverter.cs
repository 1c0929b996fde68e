/*
 * The only constructor is private, so code outside the class cannot create an instance.
 */
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// TextFormatFlags与ContentAlignment的相互转化类。
    /// </summary>
    public class TextFormatConverter
    {
        private TextFormatConverter()
        {
        }
    }
}
