/*
 * Design-time collection editor for contact view collections; ContactCollectionBase names it
 * through its Editor attribute. Its nested form sets its title from the item type and, when the
 * editor can create more than one item type, turns the add button into a split button with one
 * menu entry per type. Each entry carries its Type. In the form, SelectionWrapper shows the values
 * of the selected ListItem objects to the property grid as one property named "Value", with the
 * shared value if they all match and null if they differ. ListItem pairs an edited object with the
 * editor that owns it.
 */
using PriviZo.Plugin;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人视图的编辑器。
    /// </summary>
    public partial class ContactViewEditor : CollectionEditor
    {
        private ContactViewEditorForm editorForm;
        private ContactKindCollection contactKinds;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="type"></param>
        public ContactViewEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// 联系人视图编辑器窗口。
        /// </summary>
        private partial class ContactViewEditorForm : CollectionForm {
            private const int PAINT_INDENT = 26;
            private const int PAINT_WIDTH = 20;
            private const int TEXT_INDENT = 1;

            private ContextMenuStrip addDownMenu;
            private TableLayoutPanel addRemoveTableLayoutPanel;
            private Button cancelButton;
            private ArrayList createdItems;
            private bool dirty;
            private Button downButton;
            private ContactViewEditor editor;
            /// <summary>
            /// Natural logarithm of 10, computed once per type rather than on each use.
            /// </summary>
            private static readonly double LOG10 = Math.Log(10.0);
            private Label membersLabel;
            private Button okButton;
            private TableLayoutPanel okCancelTableLayoutPanel;
            private ArrayList originalItems;
            private TableLayoutPanel overArchingTableLayoutPanel;
            private Label propertiesLabel;
            private VsPropertyGrid propertyBrowser;
            private Button removeButton;
            private ArrayList removedItems;
            /// <summary>
            /// SuspendEnabledUpdates raises this by one on each call, so nested suspensions are
            /// counted rather than folded into a single flag.
            /// </summary>
            private int suspendEnabledCount;
            private Button upButton;

            /// <summary>
            /// 构造函数。
            /// </summary>
            /// <param name="editor"></param>
            public ContactViewEditorForm(ContactViewEditor editor)
                : base(editor)
            {
                // Stored before anything else so the help handler, and any code reached from
                // InitializeComponent, can reach the owning editor.
                this.editor = editor;
                InitializeComponent();

                // The title is the item type's short name plus a fixed suffix; with
                // ContactKindView items it reads "ContactKindView集合编辑器".
                this.Text = CollectionItemType.Name + "集合编辑器";
                HookEvents();
                // NewItemTypes comes from the CollectionForm base and lists the types the editor
                // can create. With one type the plain add button is kept; with two or more the
                // drop-down menu is built.
                Type[] itemTypes = NewItemTypes;
                if (itemTypes.Length > 1)
                {
                    // All entries share this single handler; each entry is a TypeMenuItem that
                    // holds its Type in ItemType, so the clicked sender tells the handler which
                    // type was chosen.
                    EventHandler handler = new EventHandler(AddDownMenu_click);
                    addButton.ShowSplit = true;
                    addDownMenu = new System.Windows.Forms.ContextMenuStrip();
                    // The menu is attached as the button's context menu, and ShowSplit is set just
                    // above so the button draws its arrow part.
                    this.addButton.ContextMenuStrip = addDownMenu;
                    for (int i = 0; i < itemTypes.Length; i++)
                    {
                        // Entries follow the order of NewItemTypes, so the first type is the first
                        // menu entry.
                        this.addDownMenu.Items.Add(new TypeMenuItem(itemTypes[i], handler));
                    }
                }

                // Item height is set once the controls exist; OnFontChanged repeats this because a
                // new font changes the text height.
                AdjustListBoxItemHeight();
            }

            /// <summary>
            /// 点击增加按钮。
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void AddButton_click(object sender, EventArgs e)
            {
                PerformAdd();
            }

            /// <summary>
            /// 销毁对象实例。
            /// </summary>
            /// <param name="instance"></param>
            internal new void DestroyInstance(object instance)
            {
                // The new modifier hides the base method and exposes it as internal, so other
                // classes in this assembly can destroy instances through the form.
                base.DestroyInstance(instance);
            }

            private void CollectionEditor_HelpButtonClicked(object sender, CancelEventArgs e)
            {
                // Cancelling stops the form's default help-button handling, leaving help to the
                // HelpRequested handler, which calls the editor's ShowHelp.
                e.Cancel = true;
            }

            private void Form_HelpRequested(object sender, HelpEventArgs e)
            {
                editor.ShowHelp();
            }

            private void Listbox_handleCreated(object sender, EventArgs e)
            {
                // Widths are recomputed once the list box handle exists; null is passed instead of
                // one particular item.
                UpdateItemWidths(null);
            }

            private void Listbox_selectedIndexChanged(object sender, EventArgs e)
            {
                // Any change of selection recomputes which buttons are enabled.
                UpdateEnabled();
            }

            protected override void OnFontChanged(EventArgs e)
            {
                base.OnFontChanged(e);
                AdjustListBoxItemHeight();
            }

            private void SuspendEnabledUpdates()
            {
                suspendEnabledCount++;
            }

            #region 属性

            /// <summary>
            /// 获取是否不可变。
            /// </summary>
            private bool IsImmutable { get; }

            #endregion

            /// <summary>
            /// 列表项。
            /// </summary>
            private class ListItem {
                private ContactViewEditor parentCollectionEditor;
                private object uiTypeEditor;
                private object value;

                /// <summary>
                /// 构造函数。
                /// </summary>
                /// <param name="parentCollectionEditor"></param>
                /// <param name="value"></param>
                public ListItem(ContactViewEditor parentCollectionEditor, object value)
                {
                    this.value = value;
                    this.parentCollectionEditor = parentCollectionEditor;
                }

                /// <summary>
                /// 获取编辑器。
                /// </summary>
                public UITypeEditor Editor { get; }

                /// <summary>
                /// 获取值。
                /// </summary>
                public object Value
                {
                    get
                    {
                        // SelectionWrapper reads this for every selected item to find their common
                        // value.
                        return this.value;
                    }
                }
            }

            private partial class SelectionWrapper : PropertyDescriptor, ICustomTypeDescriptor {
                private ICollection collection;
                private Type collectionItemType;
                private Type collectionType;
                private Control control;
                /// <summary>
                /// A one-entry collection holding the wrapper itself; both GetProperties overloads
                /// return it, so a property grid shows exactly the single "Value" property.
                /// </summary>
                private PropertyDescriptorCollection properties;

                private object value;

                /// <summary>
                /// 构造函数。
                /// </summary>
                /// <param name="collectionType">集合类型。</param>
                /// <param name="collectionItemType">集合内的项的类型。</param>
                /// <param name="control"></param>
                /// <param name="collection">若集合里存在多个相同的值，那么覆盖。</param>
                public SelectionWrapper(Type collectionType, Type collectionItemType, Control control,
                                        ICollection collection)
                    : base("Value", new Attribute[] {new CategoryAttribute(collectionItemType.Name)})
                {
                    // The base constructor has already named the descriptor "Value" and placed it
                    // in a category named after the item type.
                    this.collectionType = collectionType;
                    this.collectionItemType = collectionItemType;
                    this.control = control;
                    this.collection = collection;
                    this.properties = new PropertyDescriptorCollection(new PropertyDescriptor[]
                                                                           {this});
                    // The wrapper itself marks "no item seen yet". With an empty collection the
                    // value stays the wrapper.
                    this.value = this;
                    // Every element is cast to ListItem, so the collection may hold only ListItem
                    // objects or the cast throws.
                    foreach (ListItem item in collection)
                    {
                        // For values A, A the result is A; for A, B or A, null or null, A it
                        // becomes null and the loop stops at the first mismatch. For null, null it
                        // stays null.
                        if (value == this)
                        {
                            value = item.Value;
                        }
                        else
                        {
                            object val = item.Value;
                            if (value != null)
                            {
                                if (val == null)
                                {
                                    value = null;
                                    break;
                                }

                                // Values are compared with Equals, so two distinct objects that
                                // are equal count as the same value.
                                if (!value.Equals(val))
                                {
                                    value = null;
                                    break;
                                }
                            }
                            else
                            {
                                if (val != null)
                                {
                                    value = null;
                                    break;
                                }
                            }
                        }
                    }
                }

                public override bool CanResetValue(object component)
                {
                    // The common value cannot be reset, and ResetValue below does nothing.
                    return false;
                }

                public override object GetValue(object component)
                {
                    // The component argument is ignored; the value computed in the constructor is
                    // always returned.
                    return value;
                }

                public override void ResetValue(object component)
                {
                }

                public override bool ShouldSerializeValue(object component)
                {
                    // Returning false keeps the wrapped value from being treated as modified for
                    // serialization.
                    return false;
                }

                #region ICustomTypeDescriptor 成员

                AttributeCollection ICustomTypeDescriptor.GetAttributes()
                {
                    // The grid shows the attributes of the item type, not those of the wrapper.
                    return TypeDescriptor.GetAttributes(collectionItemType);
                }

                string ICustomTypeDescriptor.GetClassName()
                {
                    return this.collectionItemType.Name;
                }

                string ICustomTypeDescriptor.GetComponentName()
                {
                    return null;
                }

                TypeConverter ICustomTypeDescriptor.GetConverter()
                {
                    return null;
                }

                EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
                {
                    return null;
                }

                PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
                {
                    // The wrapper is its own default property, matching the single-entry
                    // properties collection.
                    return this;
                }

                object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
                {
                    return null;
                }

                EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
                {
                    return EventDescriptorCollection.Empty;
                }

                EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
                {
                    return EventDescriptorCollection.Empty;
                }

                PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
                {
                    return properties;
                }

                PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
                {
                    return properties;
                }

                object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
                {
                    // The wrapper owns its own property, so the grid passes it back as the
                    // component for GetValue.
                    return this;
                }

                public override Type ComponentType
                {
                    get
                    {
                        // The component type is the collection type, while PropertyType below is
                        // the item type.
                        return collectionType;
                    }
                }

                public override bool IsReadOnly
                {
                    get
                    {
                        return false;
                    }
                }

                public override Type PropertyType
                {
                    get
                    {
                        // Reporting the item type lets the grid choose editors and converters
                        // meant for collection items.
                        return this.collectionItemType;
                    }
                }

                #endregion
            }

            private class TypeMenuItem : ToolStripMenuItem
            {
                private Type itemType;

                /// <summary>
                /// The menu text is the type's short name, and the shared click handler is wired in
                /// by the base constructor.
                /// </summary>
                public TypeMenuItem(Type itemType, EventHandler handler) : base(itemType.Name, null, handler)
                {
                    this.itemType = itemType;
                }

                public Type ItemType {
                    get
                    {
                        return itemType;
                    }
                }
            }
        }
    }
}
