using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.Framework
{
    /// <summary>
    /// A plug-in's plain window: it takes the skin's form size and icon.
    /// </summary>
    public class PluginForm : Form
    {
        protected virtual void DoChangeLanguage()
        {
        }

        protected void SetSkin(IResource resource)
        {
            if (resource == null)
            {
                return;
            }
            Size size = resource.GetDefaultFormSize();
            if (size != Size.Empty)
            {
                this.Size = size;
            }
            Icon icon = resource.GetIcon("icon");
            if (icon != null)
            {
                this.Icon = icon;
            }
        }
    }
}
