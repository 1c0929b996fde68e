/*
 * A designer collection editor that replaces the base dialog with its own form. When more than one
 * item type can be created, the form turns its add button into a split button with one menu entry
 * per type. It also holds fields for original, created and removed items and a dirty flag.
 * SelectionWrapper shows a property grid one property named Value, holding the value that all
 * selected list items share, or null when they differ. ListItem pairs each value with the editor
 * that created the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;

namespace PriviZo.Plugin
{
    public partial class TextViewChildCollectionEditor : CollectionEditor
    {
        TextViewChildCollection collection = null;
        /// <summary>
        /// The type given is the collection type, and it is handed straight to CollectionEditor.
        /// </summary>
        public TextViewChildCollectionEditor(System.Type type)
                    : base(type) { }

        /// <summary>
        /// CollectionEditor asks this method for its dialog. Because it always returns
        /// TextViewChildEditorForm, the stock CollectionForm layout is not used.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            return new TextViewChildEditorForm(this);
        }

        private partial class TextViewChildEditorForm : CollectionForm
        {
            /// <summary>
            /// An encapsulation of a list items object.
            /// </summary>
            private class ListItem
            {
                private TextViewChildCollectionEditor parentCollectionEditor;
                private object uiTypeEditor = null;
                private object value;

                /// <summary>
                /// Keeps the object passed in, and Value returns that same object. It also keeps
                /// the owning editor.
                /// </summary>
                public ListItem(TextViewChildCollectionEditor parentCollectionEditor, object value)
                {
                    this.value = value;
                    this.parentCollectionEditor = parentCollectionEditor;
                }

                /// <summary>
                /// Always returns null, so no list item supplies its own UI type editor.
                /// </summary>
                public UITypeEditor Editor
                {
                    get
                    {
                        
                        return null;
                    }
                }

                public object Value
                {
                    get { return value; }
                }
            }

            private partial class SelectionWrapper : PropertyDescriptor, ICustomTypeDescriptor
            {
                private ICollection collection;
                private Type collectionItemType;
                private Type collectionType;
                private Control control;
                private PropertyDescriptorCollection properties;
                private object value;

                /// <summary>
                /// Builds a property descriptor named Value, placed in a category named after the
                /// item type, that also acts as its own type descriptor. It then reduces all
                /// selected list items to one shared value.
                /// </summary>
                public SelectionWrapper(Type collectionType, Type collectionItemType, Control control, ICollection collection)
                    : base("Value", new Attribute[] { new CategoryAttribute(collectionItemType.Name) })
                {
                    this.collectionType = collectionType;
                    this.collectionItemType = collectionItemType;
                    this.control = control;
                    this.collection = collection;

                    // The descriptor list holds only this wrapper, so a grid bound to it shows
                    // exactly one row.
                    this.properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { this });

                    // The wrapper itself serves as a marker meaning no item has been read yet. An
                    // empty selection therefore leaves value pointing at the wrapper, not null.
                    value = this;

                    // The foreach casts every element to ListItem, so any other element type
                    // throws InvalidCastException here.
                    foreach (TextViewChildCollectionEditor.TextViewChildEditorForm.ListItem li in collection)
                    {
                        // The first item only seeds value and is not compared with anything.
                        if (value == this)
                        {
                            value = li.Value;
                        }
                        else
                        {
                            object lv = li.Value;

                            // Example with item values 5, 5, 7: the first item sets value to 5,
                            // the second is equal so the loop continues, and the third differs, so
                            // value becomes null and the loop stops.
                            if (value != null)
                            {
                                // Equals decides the match, so for reference types without an
                                // override only the same instance counts as equal.
                                if (lv != null)
                                {
                                    // traditional object matching
                                    if (!value.Equals(lv))
                                    {
                                        value = null;
                                        break;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A non-null shared value against a null item means there is
                                    // no common value.
                                    value = null;
                                    break;
                                }
                            }
                            else if (lv != null)
                            {
                                // A null shared value against a non-null item also clears the
                                // result. When both are null nothing changes and the scan goes on,
                                // so an all-null selection ends as null.
                                value = null;
                                break;
                            }
                        }
                    }
                }

                /// <summary>
                /// The value cannot be reset and is never serialized. A grid therefore offers no
                /// Reset and never marks the value as changed.
                /// </summary>
                public override bool CanResetValue(object component)
                {
                    return false;
                }

                /// <summary>
                /// Ignores component and returns the value settled in the constructor. That is null
                /// for a mixed selection and the wrapper itself for an empty one.
                /// </summary>
                public override object GetValue(object component)
                {
                    return this.value;
                }

                public override void ResetValue(object component)
                {
                }

                public override bool ShouldSerializeValue(object component)
                {
                    return false;
                }


                /// <summary>
                /// Attributes, class name and PropertyType all come from the item type, so a grid
                /// describes the wrapper as if it were one item of that type.
                /// </summary>
                AttributeCollection ICustomTypeDescriptor.GetAttributes()
                {
                    return TypeDescriptor.GetAttributes(this.collectionItemType);
                }


                string ICustomTypeDescriptor.GetClassName()
                {
                    return this.collectionItemType.Name;
                }


                string ICustomTypeDescriptor.GetComponentName()
                {
                    return null;
                }

                /// <summary>
                /// No converter, editor, events or component name are offered, so the single Value
                /// property is all the grid can see.
                /// </summary>
                TypeConverter ICustomTypeDescriptor.GetConverter()
                {
                    return null;
                }

                EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
                {
                    return null;
                }


                /// <summary>
                /// Value is both the default property and, through GetPropertyOwner, owned by the
                /// wrapper. Reads made through it therefore come back to GetValue here.
                /// </summary>
                PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
                {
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
                    return this.properties;
                }


                /// <summary>
                /// The attribute filter is ignored and the same one-entry collection is returned.
                /// </summary>
                PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
                {
                    return this.properties;
                }

                object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
                {
                    return this;
                }


                /// <summary>
                /// The component type reports the collection type, while PropertyType reports the
                /// item type.
                /// </summary>
                public override Type ComponentType
                {
                    get { return this.collectionType; }
                }

                public override bool IsReadOnly
                {
                    get { return false; }
                }


                public override Type PropertyType
                {
                    get { return this.collectionItemType; }
                }
            }

            private ContextMenuStrip addDownMenu;
            private TableLayoutPanel addRemoveTableLayoutPanel;
            private Button cancelButton;
            private ArrayList createdItems;
            private bool dirty;
            private Button downButton;
            private TextViewChildCollectionEditor editor;
            /// <summary>
            /// Set once, in the static constructor, to the natural logarithm of 10.
            /// </summary>
            private static readonly double LOG10;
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
            /// Incremented on each call to SuspendEnabledUpdates.
            /// </summary>
            private int suspendEnabledCount;
            private Button upButton;

            /// <summary>
            /// InitializeComponent runs before the title, the event hooks and the add-button menu,
            /// because those later steps use controls such as addButton.
            /// </summary>
            public TextViewChildEditorForm(TextViewChildCollectionEditor editor)
                : base(editor)
            {
                this.editor = editor;

                InitializeComponent();

                // The title is the item type's name followed by a fixed suffix, so an item type
                // named TextItem gives "TextItem集合编辑器".
                Text = "" + CollectionItemType.Name + "集合编辑器";

                HookEvents();

                Type[] newItemTypes = this.NewItemTypes;
                // With a single creatable type the add button stays plain. With two or more it
                // becomes a split button whose menu holds one TypeMenuItem per type, and every
                // entry uses the same AddDownMenu_click handler.
                if (newItemTypes.Length > 1)
                {
                    EventHandler handler = new EventHandler(this.AddDownMenu_click);
                    this.addButton.ShowSplit = true;
                    this.addDownMenu = new ContextMenuStrip();
                    this.addButton.ContextMenuStrip = this.addDownMenu;
                    for (int i = 0; i < newItemTypes.Length; i++)
                    {
                        this.addDownMenu.Items.Add(new TypeMenuItem(newItemTypes[i], handler));
                    }
                }

                // Sets list row height for the current font. OnFontChanged repeats this step
                // whenever the font changes.
                AdjustListBoxItemHeight();
            }

            private void AddButton_click(object sender, EventArgs e)
            {
                this.PerformAdd();
            }

            /// <summary>
            /// Cancelling the event suppresses the form's default help-button behaviour.
            /// </summary>
            private void CollectionEditor_HelpButtonClicked(object sender, CancelEventArgs e)
            {
                e.Cancel = true;
            }

            private void Form_HelpRequested(object sender, HelpEventArgs e)
            {
                // Forwards a help request to CollectionEditor.ShowHelp on the owning editor.
                this.editor.ShowHelp();
            }

            /// <summary>
            /// Runs once for the type before its first use and stores Math.Log(10.0), about
            /// 2.302585.
            /// </summary>
            static TextViewChildEditorForm()
            {
                TextViewChildCollectionEditor.TextViewChildEditorForm.LOG10 = Math.Log(10.0);
            }

            private bool IsImmutable
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// Once the list box has a window handle, it recomputes item widths, passing null
            /// rather than a specific item.
            /// </summary>
            private void Listbox_handleCreated(object sender, EventArgs e)
            {
                this.UpdateItemWidths(null);
            }

            private void Listbox_selectedIndexChanged(object sender, EventArgs e)
            {
                this.UpdateEnabled();
            }

            protected override void OnFontChanged(EventArgs e)
            {
                base.OnFontChanged(e);
                AdjustListBoxItemHeight();
            }

            /// <summary>
            /// 0x1a is 26 in decimal, which is six more than PAINT_WIDTH.
            /// </summary>
            private const int PAINT_INDENT = 0x1a;
            private const int PAINT_WIDTH = 20;
            private const int TEXT_INDENT = 1;
            private void SuspendEnabledUpdates()
            {
                this.suspendEnabledCount++;
            }

            /// <summary>
            /// An extension of the standard collection editor to provide a list of enumerated types
            /// to select from.
            /// </summary>
            private class TypeMenuItem : ToolStripMenuItem
            {
                private Type itemType;
                /// <summary>
                /// The menu text is the type's short Name. The Type itself is kept and exposed
                /// through ItemType, so the shared click handler can tell which entry was chosen.
                /// </summary>
                public TypeMenuItem(Type itemType, EventHandler handler)
                    : base(itemType.Name, null, handler)
                {
                    this.itemType = itemType;
                }
                public Type ItemType
                {
                    get
                    {
                        return itemType;
                    }
                }
            }

        }




    }
}
