using System.Windows.Forms;

namespace PriviZo.Plugin
{
    partial class ndImageEditPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Right-click menu that holds the crop and cancel commands.
        /// </summary>
        private ContextMenuStrip cmStripCut;
        private ToolStripMenuItem tsmiCut;
        private ToolStripMenuItem tsmiCancel;
        /// <summary>
        /// Stays stopped after construction until crop work starts it.
        /// </summary>
        private Timer timer1;
    }
}
