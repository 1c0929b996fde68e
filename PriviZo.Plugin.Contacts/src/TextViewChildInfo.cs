/*
 * Describes one entry of a plain text view: its key, label text, row position, multi-line settings
 * and visibility, plus the ContactTextBox that shows it. The text box is created and subscribed in
 * the constructor, so each info object owns its own control. The class implements
 * IContactViewItemBase, the item contract that ContactCollectionBase uses for its Key checks and
 * PropertyChanged subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 纯文本视图内子项的信息类。
    /// </summary>
    public partial class TextViewChildInfo : IContactViewItemBase
    {
        /// <summary>
        /// When empty on Add, ContactCollectionBase generates it from the type name: with existing
        /// keys "TextViewChildInfo1" and "TextViewChildInfo3", the highest suffix is 3, so the new
        /// key is "TextViewChildInfo4".
        /// </summary>
        private string key;
        private string defaultValue;
        /// <summary>
        /// Defaults to 0 and only applies when TextMultiline is true.
        /// </summary>
        private int textHeight = 0;
        /// <summary>
        /// Defaults to 0; RowIndex uses it to decide where the control goes.
        /// </summary>
        private int rowIndex = 0;
        private string value;
        private bool isNumber;
        private bool textMultiline;
        private ContactTextBox textBox;
        private TextViewChildCollection parent;
        /// <summary>
        /// Items start visible.
        /// </summary>
        private bool visible = true;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public TextViewChildInfo()
        {
            // Each info object creates and owns its own text box, which is exposed through the
            // TextBox property.
            textBox = new ContactTextBox();
            // Subscribed at once, so value changes are seen from the moment the info object
            // exists.
            textBox.ValueChanged += new EventHandler<EventArgs>(textBox_ValueChanged);
        }

        /// <summary>
        /// 获取或设置是否只允许数字。
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置是否只允许数字。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsNumber
        {
            get { return isNumber; }
        }

        /// <summary>
        /// 获取或设置哪些滚动条应出现在多行 System.Windows.Forms.TextBox 控件中。
        /// <para>只有<see cref="TextMultiline"/>==true 的时候才有效。</para>
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置哪些滚动条应出现在多行 System.Windows.Forms.TextBox 控件中。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Windows.Forms.ScrollBars ScrollBars { get; set; }

        /// <summary>
        /// 获取或设置是否多行显示。
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置是否多行显示。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TextMultiline
        {
            get { return textMultiline; }
        }

        /// <summary>
        /// 获取或设置是Text的高度，只有TextMultiline＝true 才有效。
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置是Text的高度，只有TextMultiline＝true 才有效。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TextHeight
        {
            get { return textHeight; }
        }

        /// <summary>
        /// 获取或设置行的索引，用于决定控件的位置。
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置行的索引，用于决定控件的位置。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(RowIndexEditor), typeof(UITypeEditor))]
        public int RowIndex
        {
            // Designers edit this through RowIndexEditor, as named by the Editor attribute.
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        /// <summary>
        /// 获取或设置Label。
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置Label。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DefaultValue
        {
            get { return defaultValue; }
        }

        /// <summary>
        /// Visible for designer serialization, so the parent link is written out with the item.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TextViewChildCollection Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// 获取或设置是否可见。
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置是否可见。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// 控件信息。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContactTextBox TextBox
        {
            // Hidden from designer serialization, so the control itself is never written out; only
            // the info properties are.
            get { return textBox; }
        }

        /// <summary>
        /// 获取或设置值。
        /// </summary>
        [Category("TextViewChildInfo"), Description("获取或设置值。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Value
        {
            get { return value; }
        }

        /// <summary>
        /// ContactCollectionBase subscribes to this event and, when the property name is "Key",
        /// rejects an empty or duplicate key.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region IContactViewItemBase 成员

        /// <summary>
        /// 获取或设置该对象唯一的键，Key和Value是一一对应关系。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Key
        {
            get { return key; }
            // The setter only stores the value; the collection checks the key on Add or when
            // PropertyChanged reports "Key".
            set { key = value; }
        }
        #endregion
    }
}
