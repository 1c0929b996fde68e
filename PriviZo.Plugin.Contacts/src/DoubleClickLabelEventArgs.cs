using System;
using System.Windows.Forms;
using System.Drawing;


namespace PriviZo.Plugin
{
    /// <summary>
    /// Label 双击事件参数类。
    /// </summary>
    public class DoubleClickLabelEventArgs : EventArgs
    {
        #region 构造方法
        /// <summary>
        /// 构造方法无参版本。
        /// </summary>
        public DoubleClickLabelEventArgs()
        {
        }

        /// <summary>
        /// 构造方法带参版本。
        /// </summary>
        /// <param name="labelValue">Label 显示的内容。</param>
        public DoubleClickLabelEventArgs(string labelValue) : this()
        {
            // The label text is fixed at construction; only Point can be changed afterwards.
            this.provValue = labelValue;
        }
        #endregion

        #region 公有属性
        /// <summary>
        /// 获取或设置 Label 显示的内容。
        /// </summary>
        public string LabelValue
        {
            get { return provValue; }
        }

        /// <summary>
        /// 获取或设置是否允许编辑。
        /// </summary>
        public bool IsEdit
        {
            // There is no setter, so this is always false unless set from inside the class.
            get { return isEdit; }
        }

        /// <summary>
        /// 获取或设置双击的 Point。
        /// </summary>
        public Point Point
        {
            get { return point; }
            // The double-click position, in the raising control's client coordinates.
            set { point = value; }
        }
        #endregion

        #region 变量
        private string provValue;
        private bool isEdit;

        private Point point;
        #endregion
    }
}
