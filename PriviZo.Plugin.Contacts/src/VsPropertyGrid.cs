/*
 * Property grid that, when its host offers an IUIService, takes the style registered under
 * "VsToolWindowRenderer" as its tool strip renderer.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 属性表。
    /// </summary>
    internal class VsPropertyGrid : PropertyGrid
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="serviceProvider"></param>
        public VsPropertyGrid(IServiceProvider serviceProvider)
        {
            // With a null provider or no IUIService, the grid keeps its default renderer.
            if (serviceProvider != null)
            {
                IUIService service = serviceProvider.GetService(typeof(IUIService)) as IUIService;
                if (service != null)
                {
                    // The cast throws InvalidCastException if the style entry is not a
                    // ToolStripProfessionalRenderer.
                    ToolStripRenderer = (ToolStripProfessionalRenderer)service.Styles["VsToolWindowRenderer"];
                }
            }
        }
    }
}
