using PriviZo.Plugin;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 过滤列表框。
    /// </summary>
    internal class FilterListBox : ListBox
    {
        /// <summary>
        /// 刷新选项。
        /// </summary>
        /// <param name="index">索引。</param>
        public new void RefreshItem(int index)
        {
            // Re-exposes the protected ListBox.RefreshItem so the editor form can redraw a single
            // entry.
            base.RefreshItem(index);
        }

        #region 属性

        /// <summary>
        /// 获取属性表对象。
        /// </summary>
        private PropertyGrid PropertyGrid { get; }

        #endregion

        // Fields
        private PropertyGrid grid;
        /// <summary>
        /// Last key-down message received by the list box.
        /// </summary>
        private Message lastKeyDown;
    }
}
