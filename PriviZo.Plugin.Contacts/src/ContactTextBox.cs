using System;

using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人视图里的文本框控件。
    /// </summary>
    public class ContactTextBox : TextBox
    {
        /// <summary>
        /// Returned and set by IsNumber without further validation.
        /// </summary>
        private bool isIsNumber;
        private bool isDefaultText;
        /// <summary>
        /// These state flags are not read by any member shown here.
        /// </summary>
        private bool isInputingDefaultText = false;
        /// <summary>
        /// Starts empty rather than null, so DefaultText never returns null unless reassigned.
        /// </summary>
        private string defaultText = string.Empty;
        private bool isToEmpty = false;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ContactTextBox()
        {
        }

        /// <summary>
        /// 值变化时发生。
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// 按下键盘字符键时执行。
        /// </summary>
        /// <param name="e">包含事件相关数据的信息。</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Pass-through override; key filtering for IsNumber is not applied here.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// This is OnPaint method.
        /// </summary>
        /// <param name="e"><see cref="T:System.Windows.Forms.PaintEventArgs" />的实例。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Pass-through; TextBox normally lets the system draw, so OnPaint is not called unless
            // user painting is enabled.
            base.OnPaint(e);
        }

        /// <summary>
        /// 控件进行布局时触发。
        /// </summary>
        /// <param name="levent">
        /// <see cref="T:System.Windows.Forms.LayoutEventArgs" /> ，该参数可以设置将要布局的控件.
        /// </param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Pass-through override kept as an extension point.
            base.OnLayout(levent);
        }

        #region 属性

        /// <summary>
        /// 获取或设置是否只允许数字。
        /// </summary>
        public bool IsNumber
        {
            get
            {
                return isIsNumber;
            }
            set
            {
                isIsNumber = value;
            }
        }

        /// <summary>
        /// 控件默认显示的提示信息。
        /// </summary>
        public string DefaultText
        {
            get
            {
                return defaultText;
            }
        }

        /// <summary>
        /// 当前显示的那个是否是默认的提示信息。
        /// </summary>
        public bool IsDefaultText
        {
            get
            {
                // Set only internally; nothing shown here changes it from false.
                return isDefaultText;
            }
        }

        #endregion
    }
}
