/*
 * Declares an empty public class with no fields, methods or other members.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace PriviZo.UILibPlus
{
    public class LyDate
    {
    }
}
