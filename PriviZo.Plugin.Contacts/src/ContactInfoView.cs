/*
 * Represents one labelled entry of a contact card as a self-painted control built on
 * ContactViewItemBase. It keeps the label text and width, the editing and removal flags, and a
 * link back to its owning ContactView. Setting Label or LabelWidth repaints the control, while the
 * other flags only store their values. A double-click on the label is passed on to DoLabelClick
 * with its mouse arguments. Many inherited layout and accessibility properties are redeclared with
 * Browsable(false), so they vanish from the designer's property grid but still forward to the base
 * control in code.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace PriviZo.Plugin
{
    [ToolboxItem(false)]
    public partial class ContactInfoView : ContactViewItemBase
    {
        #region 变量
        /// <summary>
        /// Images are protected so that derived views such as TextInfoView can draw with them;
        /// nothing in this class paints them itself.
        /// </summary>
        protected Image btnImage;
        protected Image buttonBack;
        protected Image buttonProv;
        protected Image image;
        protected Image remove1;
        protected Image remove2;
        protected Image remove3;
        /// <summary>
        /// Backs IsEditLabel; ContactView sets it to false on its notes view so that label cannot
        /// be edited.
        /// </summary>
        private bool isEditLabel;
        /// <summary>
        /// Filled by the string constructor and the Label setter; only the setter triggers a
        /// repaint.
        /// </summary>
        protected string labelText;
        protected int labelWidth;
        /// <summary>
        /// Owning ContactView, set through the internal ContactView property; ContactView's
        /// constructor assigns itself here for its notes view.
        /// </summary>
        private ContactView parentView;
        private ContactKindView kindView;
        private ControlType controlType;
        private string defaultValue;
        /// <summary>
        /// Backs LabelIsTitle; ContactView turns it on for its notes view.
        /// </summary>
        private bool labelIsTitle;
        /// <summary>
        /// These private delegates share their types with the three public events below; the events
        /// are field-like, so each event keeps its own separate handler list.
        /// </summary>
        private ValidatedHander validated;
        private ClickLabelHandler clickLabel;
        private ItemRemoveHandler itemRemove;

        /// <summary>
        /// 当编辑框离开时触发的事件。
        /// </summary>
        public event ValidatedHander ValidatedEvent;

        /// <summary>
        /// 当点击 Label 时触发的事件。
        /// </summary>
        public event ClickLabelHandler ClickLabelEvent;

        /// <summary>
        /// Item移除时的事件。
        /// </summary>
        public event ItemRemoveHandler ItemRemoveEvent;

        /// <summary>
        /// Backs CanRemove; ContactView sets it to false for the notes view.
        /// </summary>
        private bool canRemove;
        private string value;
        private Rectangle removeBtnRect;
        /// <summary>
        /// Read back through LabelRectangle. Rectangle is a struct, so callers receive a copy and
        /// cannot move the stored area.
        /// </summary>
        private Rectangle labelRect;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数，附加Label名称初始化控件。
        /// </summary>
        /// <param name="label">Label 名称。</param> 
        public ContactInfoView(string label) : this()
        {
            // The parameterless constructor runs first. The label is then written straight to the
            // field, so no Invalidate is issued during construction.
            this.labelText = label;
        }
        #endregion

        #region 私用事件
       
        /// <summary>
        /// Has the MouseEventHandler signature. It forwards the whole MouseEventArgs, including the
        /// click position, to DoLabelClick.
        /// </summary>
        private void labName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DoLabelClick(e);
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 当设置控件的高度时引发的事件处理。
        /// </summary>
        protected override void OnHeightChanged()
        {
            
        }

        /// <summary>
        /// 当大小发生改变时引发的事件处理对象。
        /// </summary>
        /// <param name="e">传入的事件参数。</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Defers to the base, which raises SizeChanged and Resize; the repaint on resize comes
            // from the ResizeRedraw style set in ContactViewItemBase.
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// 当鼠标悬停在本控件时引发的事件处理。
        /// </summary>
        /// <param name="e">传入的事件参数。</param>
        protected override void OnMouseHover(EventArgs e)
        {
            // Base call raises MouseHover for any subscribers.
            base.OnMouseHover(e);
            
        }

        /// <summary>
        /// 当鼠标双击本控件时引发的事件处理。
        /// </summary>
        /// <param name="e">传入的事件参数。</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Base call raises MouseDoubleClick for subscribers of the whole control, separate
            // from the label double-click path.
            base.OnMouseDoubleClick(e);
            
        }
        #endregion        

        #region 公共属性
        
        
        /// <summary>
        /// 获取或是设置 ContactView 对象。
        /// </summary>
        internal ContactView ContactView
        {
            // Internal, so only code in this assembly can attach a view to its owner.
            get { return parentView; }
            set { parentView = value; }
        }

        /// <summary>
        /// 获取或设置控件类型。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ContactInfoView")]
        [Description("获取或设置控件的类型。")]
        public ControlType ControlType
        {
            // Only stores the value; changing it neither repaints nor rebuilds anything here.
            get { return controlType; }   
            set { controlType = value; }         
        }
        
        /// <summary>
        /// 获取或设置 ContactKindView 对象。
        /// </summary>
        [Category("ContactInfoView")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置 ContactKindView 对象。")]
        public ContactKindView KindView
        {
            get{ return kindView; }
        }

        /// <summary>
        /// 获取或设置是否允许修改Label。
        /// </summary>
        [Category("ContactInfoView")]
        [Description("获取或设置是否允许修改Label。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsEditLabel
        {
            // Plain flag; no repaint when changed.
            get { return isEditLabel; }
            set { isEditLabel = value; }
        }

        /// <summary>
        /// 获取或 Label 的宽度。
        /// </summary>
        [Category("ContactInfoView")]
        [Description("获取或设置Label 的宽。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int LabelWidth
        {
            // Used as the label column width, which ContactView copies from its own LabelWidth.
            get { return labelWidth; }
            set
            {
                // No range check is made, so zero or negative values are stored as given.
                labelWidth = value;
                // Invalidate queues a repaint so the label column is redrawn with the new width.
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置 Label 名称。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ContactInfoView")]
        [Description("获取或设置Label名称。")]
        public string Label
        {
            // Returns the text given to the constructor or the last value set here; null is stored
            // as is.
            get { return labelText; }
            set
            {
                labelText = value;
                // Repaint so the new label text is drawn.
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置是否允许移除。
        /// </summary>
        [Description("获取或设置是否允许移除。")]
        [Category("ContactInfoView")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CanRemove
        {
            // Stored only; the control is not repainted when this changes.
            get { return canRemove; }
            set { canRemove = value; }
        }

        /// <summary>
        /// 获取或设置属性的版本。设计时隐藏该属性
        /// </summary>
        [Browsable(false)]
        public override AnchorStyles Anchor
        {
            // The override keeps Anchor working in code while Browsable(false) hides it from the
            // property grid.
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
        public Point Location
        {
            // Declared without override or new, so it hides Control.Location; access through a
            // Control reference reaches the base property directly, with the same value either
            // way.
            get { return base.Location; }
            set { base.Location = value; }
        }

        /// <summary>
        ///  获取或设置 Margin 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public Padding Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        /// <summary>
        ///  获取或设置 AccessibleRole 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public AccessibleRole AccessibleRole
        {
            get { return base.AccessibleRole; }
            set { base.AccessibleRole = value; }
        }

        /// <summary>
        ///  获取或设置 AccessibleName 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public string AccessibleName
        {
            get { return base.AccessibleName; }
            set { base.AccessibleName = value; }
        }

        /// <summary>
        ///  获取或设置 AccessibleDescription 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public string AccessibleDescription
        {
            get { return base.AccessibleDescription; }
            set { base.AccessibleDescription = value; }
        }

        /// <summary>
        ///  获取或设置 CausesValidation 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }

        /// <summary>
        ///  获取或设置 Size 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public Size Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        /// <summary>
        ///  获取或设置 Padding 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        /// <summary>
        ///  获取或设置 MaximumSize 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }

        /// <summary>
        ///  获取或设置 MinimumSize 属性的版本。设计时隐藏该属性。
        /// </summary>
        [Browsable(false)]
        public Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }

        /// <summary>
        /// 获取或设置 LabelIsTitle 属性。
        /// </summary>
        public bool LabelIsTitle
        {
            // ContactView sets this to true for its notes view.
            get { return labelIsTitle; }
            set { labelIsTitle = value; }
        }

        /// <summary>
        /// 获取 Label 所在的区域。
        /// </summary>
        public Rectangle LabelRectangle
        {
            // Read-only view of labelRect; nothing in this class assigns that field.
            get { return labelRect; }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 清除可编辑的数据。
        /// </summary>
        public virtual void Clear()
        {
        }      
        #endregion
    }   
}
