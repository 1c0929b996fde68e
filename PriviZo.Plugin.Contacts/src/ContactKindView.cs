/*
 * Represents one category of a contact card, with a caption, a line colour and a collection of
 * ContactInfoView entries. It also holds two lists of entries waiting to be added or deleted,
 * which code elsewhere in the assembly reaches through internal properties. The add-button images
 * come from the resource class and are loaded when the object is built. Every mouse click first
 * runs the base click handling and is then passed to DoAddItemClick. AddItemEvent carries
 * KindViewAddItemArgs to subscribers before an item is added. As in ContactInfoView, the inherited
 * layout properties are hidden from the designer but still forward to the base control.
 */
using System;
using System.ComponentModel;
using System.Collections;

using System.Drawing;
using System.Windows.Forms;

using PriviZo.Plugin.Properties;

namespace PriviZo.Plugin
{
    [ToolboxItem(false)]
    public partial class ContactKindView : ContactViewItemBase
    {        
        #region 变量
        /// <summary>
        /// Backs the read-only LinColor property.
        /// </summary>
        private Color linColor;
        private string caption;
        /// <summary>
        /// Backs the read-only ChildDefaultValue property.
        /// </summary>
        private string childDefaultValue;

        /// <summary>
        /// Instance field initializers run before any constructor body, so these images are loaded
        /// before the ContactViewItemBase constructor runs. Each Resources getter performs a
        /// ResourceManager.GetObject lookup.
        /// </summary>
        private Image image = Resources.arrow;
        private Image add1 = Resources.Add1;
        private Image add2 = Resources.Add2;
        private Image add3 = Resources.Add3;        

        /// <summary>
        /// Exposed through InfoViews with Content serialization, so the designer writes out the
        /// items rather than the collection reference.
        /// </summary>
        private ContactInfoViewCollection infoViews;
        /// <summary>
        /// Owning card, assigned through the public ContactView property.
        /// </summary>
        private ContactView contactView;

        /// <summary>
        /// ArrayList stores plain objects, so anything read back from these lists has to be cast to
        /// its view type.
        /// </summary>
        private ArrayList addInfoView;
        private ArrayList delInfoView;

        private EventHandler<KindViewAddItemArgs> addItem;

        /// <summary>
        /// Backs CanAdd, whose setter repaints.
        /// </summary>
        private bool canAdd;
        private Rectangle addButtonRec;
        #endregion

        #region 事件

        # region 公有事件
        /// <summary>
        /// 按钮点击添加之前触发的事件,获取该事件，可以取消添加操作。
        /// </summary>
        public event EventHandler<KindViewAddItemArgs> AddItemEvent;
        #endregion

        #endregion        

        #region 构造方法        
         
        /// <summary>
        /// 构造方法带参版本。
        /// </summary>
        /// <param name="caption">显示名称。</param>
        public ContactKindView(string caption) : this()
        {
            // Runs after this(). The caption goes straight into the field, and Caption has no
            // setter.
            this.caption = caption;
        }
        #endregion

        #region 内部属性
       
        /// <summary>
        /// 获取或设置需要删除的InfoView控件列表。
        /// </summary>
        internal ArrayList DelInfoView
        {
            // Internal setter, so assembly code can swap the whole pending-delete list, including
            // setting it to null.
            get { return delInfoView; }
            set { delInfoView = value; }
        }

        /// <summary>
        /// 获取或设置需要增加的InfoView控件列表。
        /// </summary>
        internal ArrayList AddInfoView
        {
            // Internal setter, so assembly code can swap the whole pending-add list, including
            // setting it to null.
            get { return addInfoView; }
            set { addInfoView = value; }
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 获取或设置是否允许增加成员。
        /// </summary>
        [Description("获取或设置是否可以增加成员。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ContactKindView")]
        public bool CanAdd
        {
            // The value is read back unchanged; the setter also triggers a repaint.
            get { return canAdd; }
            set
            {
                canAdd = value;
                // Repaint so the next paint reflects whether adding is allowed.
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置默认新建标签名称。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ContactKindView")]
        [Description("获取或设置显示名称。")]
        public string ChildDefaultValue
        {
            // Read-only despite its designer attributes; the value lives in childDefaultValue.
            get { return childDefaultValue; }
        }

        /// <summary>
        /// 获取或设置名称。
        /// </summary>
        [Description("获取或设置显示名称。")]
        [Category("ContactKindView")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Caption
        {
            // No setter, so the caption can only come from the constructor.
            get { return caption; }            
        }

        /// <summary>
        /// 获取或设置下划线的颜色。
        /// </summary>
        [Category("ContactKindView")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置线条的颜色。")]
        public Color LinColor
        {
            // Read-only; the colour is held in linColor.
            get { return linColor; }            
        }

        /// <summary>
        /// 获取或设置成员描述集。
        /// </summary>
        [Description("获取ContactInfoView对象集合。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("ContactKindView")]
        public ContactInfoViewCollection InfoViews
        {
            // Read-only reference; callers change the contents of the collection, not the
            // collection itself.
            get { return infoViews; }
        }

        /// <summary>
        /// 获取或设置 ContactView 对象。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置ContactView对象。")]
        [Category("ContactKindView")]
        public ContactView ContactView
        {
            get { return contactView; }
            // No check is made; null detaches the category from its card.
            set { contactView = value; }
        }
        #endregion

        #region 公有属性

        /// <summary>
        /// 获取或设置属性的版本。设计时隐藏该属性
        /// </summary>
        [Browsable(false)]
        public override AnchorStyles Anchor
        {
            // Override plus Browsable(false): usable in code, absent from the property grid.
            get { return base.Anchor; }
            set { base.Anchor = value; }
        }

        /// <summary>
        /// 获取或设置 Dock 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }

        /// <summary>
        /// 获取或设置 Location 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new Point Location
        {
            // Here new hides Control.Location explicitly. Both paths forward to the same base
            // value.
            get { return base.Location; }
            set { base.Location = value; }
        }

        /// <summary>
        ///  获取或设置 Margin 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new Padding Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        /// <summary>
        ///  获取或设置 AccessibleRole 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new AccessibleRole AccessibleRole
        {
            get { return base.AccessibleRole; }
            set { base.AccessibleRole = value; }
        }

        /// <summary>
        ///  获取或设置 AccessibleName 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new string AccessibleName
        {
            get { return base.AccessibleName; }
            set { base.AccessibleName = value; }
        }

        /// <summary>
        ///  获取或设置 AccessibleDescription 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new string AccessibleDescription
        {
            get { return base.AccessibleDescription; }
            set { base.AccessibleDescription = value; }
        }

        /// <summary>
        ///  获取或设置 CausesValidation 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }

        /// <summary>
        ///  获取或设置 Size 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new Size Size
        {
            // Forwards to the base Size, so setting it resizes the control as usual.
            get { return base.Size; }
            set { base.Size = value; }
        }

        /// <summary>
        ///  获取或设置 Padding 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        /// <summary>
        ///  获取或设置 MaximumSize 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }

        /// <summary>
        ///  获取或设置 MinimumSize 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public new Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }
        #endregion

        #region 公有方法        
        
        /// <summary>
        /// 按钮的点击事件。
        /// </summary>
        /// <param name="e">传入的事件参数。</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Base handling runs first, so MouseClick subscribers see the click before the add
            // logic.
            base.OnMouseClick(e);
            // Called for every click, wherever it lands; the click position travels in e.
            DoAddItemClick(e);
        }
        #endregion

    }
}
