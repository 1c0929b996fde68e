/*
 * A tool strip renderer tied to one context menu strip. It keeps an empty map from tool strip
 * items to text item collections. It overrides the item check step with an empty body, so check
 * marks are not drawn.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    partial class NdToolStripRender : ToolStripRenderer
    {
        private NdContextMenuStrip mToolStrip;

        Dictionary<ToolStripItem, TextItemCollection> dicTextItems = null;

        public NdToolStripRender(NdContextMenuStrip toolstrip)
        {
            mToolStrip = toolstrip;
            dicTextItems = new Dictionary<ToolStripItem, TextItemCollection>();
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
        }
    }
}
