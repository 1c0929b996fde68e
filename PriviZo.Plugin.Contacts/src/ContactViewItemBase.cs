using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Base for every row drawn inside a ContactView. Each subclass paints itself, so the styles
    /// set in the constructor apply to all rows.
    /// </summary>
    [ToolboxItem(false)]
    public class ContactViewItemBase : Control, IContactViewItemBase
    {
        #region 变量
        private string _key;
        private bool isValueChange;
        private EventHandler beginChangeValue;
        private PropertyChangedEventHandler propertyChanged;
        #endregion

        #region 事件
        /// <summary>
        /// 当值开始改变时触发的事件。
        /// </summary>
        public event EventHandler BeginChangeValueEvent;

        /// <summary>
        /// 当属性改变时触发的事件。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数的无参版本
        /// </summary>
        public ContactViewItemBase()
        {
            // 设置此控件的绘制原则
            // ***为解决双缓冲津如下设置***
            this.SetStyle(ControlStyles.UserPaint, true);//重绘由代码完成而不是系统。
            // Skipping the background erase together with DoubleBuffer stops rows from flickering
            // while they repaint. DoubleBuffer only has effect when UserPaint and
            // AllPaintingInWmPaint are also set.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//忽略 WM_ERASEBKGND 来减少闪烁。
            this.SetStyle(ControlStyles.DoubleBuffer, true);//进行双缓冲，来减轻闪烁。
            // Without ResizeRedraw, a resize would repaint only the newly exposed strip and leave
            // stale drawing behind.
            this.SetStyle(ControlStyles.ResizeRedraw, true);//在调正大小时重绘
            this.SetStyle(ControlStyles.Selectable, true);//控件可以选择。
        }
              
        #endregion

        #region 公共属性
        /// <summary>
        /// 此控件的标识符。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// 获取或设置此控件的高度。
        /// </summary>
        [Description("获取或设置此控件的高度。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Category("ContactViewItemBase")]
        [DefaultValue(28)]
        public int Height
        {
            // This hides Control.Height and forwards to it, so setting it resizes the control and
            // runs OnHeightChanged. The DefaultValue of 28 only affects the designer.
            get { return base.Height; }
            set
            {
                if (base.Height != value)
                {
                    base.Height = value;
                    OnHeightChanged();
                }
            }
        }

        /// <summary>
        /// 获取或设置可用值是否改变。
        /// </summary>
        public bool IsValueChanged
        {
            get { return isValueChange; }
            // Only subclasses can mark a change, for example TextInfoView when its text box
            // reports a new value.
            protected set { isValueChange = value; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 当高度发生改变时引发的事件处理对象。
        /// </summary>
        protected virtual void OnHeightChanged()
        {
        }

        #endregion
    }
}
