/*
 * A CheckedListBox subclass that adds nothing beyond the base constructor.
 */
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    public class RadioButtonList : CheckedListBox
    {
        public RadioButtonList() : base()
        {
        }
    }
}
