/*
 * Two contact info views: DateInfoView, which has a DateTimePicker field and a string Value, and
 * ButtonInfoView. Both pass their label to the base view and forward their validated handler to
 * DoValidated. Clear only resets IsValueChanged, so Value and any content on screen stay as they
 * were.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 日期联系人属性视图
    /// </summary>
    public class DateInfoView : ContactInfoView
    {
        private System.Windows.Forms.DateTimePicker textBox;
        public DateInfoView(string label)
            : base(label) {
        }
        /// <summary>
        /// An auto property kept as a string, separate from the picker's own value.
        /// </summary>
        public string Value
        {
            get;
            set;
        }
        private void textBox_Validated(object sender, EventArgs e)
        {
            DoValidated(sender, e);
        }
        public override void Clear()
        {
            IsValueChanged = false;
        }
    }
    /// <summary>
    /// 按钮联系人属性视图
    /// </summary>
    public class ButtonInfoView : ContactInfoView
    {
        public ButtonInfoView(string label)
            : base(label) {
        }
        private void textBox_Validated(object sender, EventArgs e)
        {
            DoValidated(sender, e);
        }
        public override void Clear()
        {
            IsValueChanged = false;
        }
    }
}
