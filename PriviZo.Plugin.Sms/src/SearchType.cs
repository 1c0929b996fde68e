using PriviZo.Plugin;

using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// All is zero and so is the default search mode.
    /// </summary>
    internal enum SearchType
    {
        All,
        Context,
        Number,
        Contact
    }
   
}
