/*
 * Carries the context of three popup-menu item events: one raised before an item is built, one
 * after it is added, and one when an item's label is being renamed. Each records the clicked
 * ToolStripItem, the kind key, the item key and the label. The build and rename arguments also
 * carry a Cancel flag that a handler can set. ItemAddedEventArgs can be built straight from a
 * BuildAddItemEventArgs, so any key or label a handler assigned during the build event carries
 * over.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 在生成弹出菜单项前触发该事件
    /// </summary>
    public class BuildAddItemEventArgs : EventArgs
    {
        /// <summary>
        /// Starts false, so the operation goes ahead unless a handler sets Cancel; nothing in this
        /// class acts on the flag itself.
        /// </summary>
        private bool cancel =false;
        string _kindKey;
        string _itemKey;
        string _label;
        ToolStripItem _clickedItem;

        /// <summary>
        /// The short form passes string.Empty, so ItemKey and Label read as empty strings, not
        /// null, until a handler assigns them.
        /// </summary>
        public BuildAddItemEventArgs(ToolStripItem clickedItem,string kindKey) : this(clickedItem,kindKey,string.Empty,string.Empty) {
        }

        /// <summary>
        /// Stores the arguments exactly as given; there are no null checks, so a null item or key
        /// is passed through unchanged.
        /// </summary>
        public BuildAddItemEventArgs(ToolStripItem clickedItem, string kindKey, string itemKey, string label)
        {
            _clickedItem = clickedItem;
            _kindKey = kindKey;
            _itemKey = itemKey;
            _label = label;
        }

        /// <summary>
        /// 该事件是否取消
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        /// <summary>
        /// 触发该事件的对象
        /// </summary>
        public ToolStripItem ClickedItem
        {
            get { return _clickedItem; }
        }
        /// <summary>
        /// 项所在的分类的关键字
        /// </summary>
        public string KindKey
        {
            get { return _kindKey; }
        }
        /// <summary>
        /// 项的关键字
        /// </summary>
        public string ItemKey
        {
            // Settable, so a handler can replace the empty key left by the two-argument
            // constructor before the item is created.
            get { return _itemKey; }
            set { _itemKey = value; }
        }
        /// <summary>
        /// 该项的显示名称
        /// </summary>
        public string Label
        {
            // Settable for the same reason as ItemKey: a handler can supply the display name.
            get { return _label; }
            set { _label = value; }
        }
    }

    /// <summary>
    /// 添加项后触发该事件
    /// </summary>
    public class ItemAddedEventArgs : EventArgs
    {
        private bool cancel = false;
        string _kindKey;
        string _itemKey;
        string _label;
        ToolStripItem _clickedItem;

        public ItemAddedEventArgs(ToolStripItem clickedItem, string kindKey) : this(clickedItem, kindKey, string.Empty, string.Empty) { 
        }

        public ItemAddedEventArgs(ToolStripItem clickedItem, string kindKey, string itemKey, string label)
        {
            _clickedItem = clickedItem;
            _kindKey = kindKey;
            _itemKey = itemKey;
            _label = label;
        }

        /// <summary>
        /// Copies the clicked item, kind key, item key and label from the build arguments. ItemKey
        /// and Label go through their setters, while the others are written to the fields directly.
        /// The Cancel flag is not copied. A null argument throws NullReferenceException at the
        /// first property read.
        /// </summary>
        public ItemAddedEventArgs(BuildAddItemEventArgs agrs) {
            _clickedItem = agrs.ClickedItem;
            this.ItemKey = agrs.ItemKey;
            _kindKey = agrs.KindKey;
            this.Label = agrs.Label;
        }
        /// <summary>
        /// 触发该事件的对象
        /// </summary>
        public ToolStripItem ClickedItem
        {
            get { return _clickedItem; }
        }
        /// <summary>
        /// 项所在的分类的关键字
        /// </summary>
        public string KindKey
        {
            get { return _kindKey; }
        }
        /// <summary>
        /// 项的关键字
        /// </summary>
        public string ItemKey
        {
            get { return _itemKey; }
            set { _itemKey = value; }
        }
        /// <summary>
        /// 该项的显示名称
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label=value;}
        }
    }

    /// <summary>
    /// Raised with both the original and the proposed label. Label is read-only so the original
    /// stays fixed. NewLabel and InfoView are settable, so a handler can change the proposed text
    /// or the target view before the raiser reads them back.
    /// </summary>
    public class ChangingLabelEventArgs : EventArgs
    {
        private bool cancel = false;
        string _kindKey;
        string _itemKey;
        string _label;
        string _newLabel;
        ContactInfoView infoView;
        ToolStripItem _clickedItem;

        public ChangingLabelEventArgs(ToolStripItem clickedItem,ContactInfoView infoView,
            string kindKey, string itemKey, string label, string newLabel)
        {
            _clickedItem = clickedItem;
            _kindKey = kindKey;
            _itemKey = itemKey;
            _label = label;
            this._newLabel = newLabel;
            this.infoView = infoView;
        }

        public bool Cancel {
            get { return cancel; }
            set { cancel = value; }
        }
        /// <summary>
        /// 触发该事件的对象
        /// </summary>
        public ToolStripItem ClickedItem
        {
            get { return _clickedItem; }
        }
        /// <summary>
        /// 该项的原始名称
        /// </summary>
        public string Label
        {
            get { return _label; }
        }
        /// <summary>
        /// 该项修改后的显示名称
        /// </summary>
        public string NewLabel
        {
            get { return _newLabel; }
            // Lets a handler replace the proposed label, for example trimming "Work " to "Work"
            // before it is applied.
            set {
                _newLabel = value;
            }
        }
        /// <summary>
        /// 相关的控件视图
        /// </summary>
        public ContactInfoView InfoView
        {
            get { return infoView; }
            set { infoView = value; }
        }

    }
}
