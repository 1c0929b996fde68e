using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 用于带有箭头的按钮，即添加按钮。
    /// </summary>
    internal class SplitButton : Button
    {
        // Define constant for the pushbutton width in pixels
        private const int pushButtonWidth = 14;
        /// <summary>
        /// Area of the drop-down arrow; starts empty.
        /// </summary>
        private Rectangle dropDownRectangle = new Rectangle();
        private PushButtonState _state;
        private bool showSplit;

        /// <summary>
        /// 设置显示箭头按钮。
        /// </summary>
        public bool ShowSplit { private get; set; }

        /// <summary>
        /// Read-only view of the current push-button visual state.
        /// </summary>
        private PushButtonState State {
            get
            {
                return _state;
            }
        }
    }
}
