/*
 * Declares an internal class that has no members and no behaviour.
 */
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    internal class ContentPaint
    {

    }
}
