/*
 * Supplies a designer collection editor for contact info views. CreateCollectionForm returns the
 * nested ContactInfoViewEditorForm in place of the base dialog. The form titles itself from the
 * collection's item type. When more than one new-item type exists, it turns the add button into a
 * split button whose drop-down holds one TypeMenuItem per type. ListItem pairs each collection
 * value with the editor. SelectionWrapper presents a set of selected ListItems to a property grid
 * as one "Value" property, which shows a value only when every selected item agrees.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;
using System.Drawing.Design;
using System.Windows.Forms;


namespace PriviZo.Plugin
{
    public partial class ContactInfoViewEditor : CollectionEditor
    {
        private ContactInfoViewCollection collection;

        /// <summary>
        /// The collection type is handed to the base CollectionEditor, which uses it to work out
        /// the item type and the types of new items.
        /// </summary>
        public ContactInfoViewEditor(Type type) : base(type) {
        }

        /// <summary>
        /// Returning the custom form here makes the designer open this dialog in place of the
        /// default collection dialog.
        /// </summary>
        protected override CollectionEditor.CollectionForm CreateCollectionForm() {
            return new ContactInfoViewEditorForm(this);
        }

        private partial class ContactInfoViewEditorForm : CollectionForm {

            // Constants for drawing the ownership arrow along the right hand side of the list box.
            //
            const int PAINT_INDENT = 26;
            const int PAINT_WIDTH  = 20;
            const int TEXT_INDENT  = 1;

            TableLayoutPanel overArchingTableLayoutPanel;
          
            TableLayoutPanel okCancelTableLayoutPanel;
         
            TableLayoutPanel addRemoveTableLayoutPanel;
        
            Label membersLabel;
         
            ContactInfoViewEditor editor;
         
            VsPropertyGrid propertyBrowser;
            /// <summary>
            /// Starts false when the form is created.
            /// </summary>
            bool dirty = false;

            ContextMenuStrip addDownMenu;
        
            Button removeButton;
            Label propertiesLabel;
            ArrayList removedItems;
            /// <summary>
            /// A counter rather than a flag, so nested calls to SuspendEnabledUpdates each add one.
            /// </summary>
            int suspendEnabledCount;
            ArrayList createdItems;
            ArrayList originalItems;
            Button downButton;
            Button upButton;
            Button cancelButton;
            Button okButton;

            /// <summary>
            /// The natural logarithm of 10, computed once and shared by all instances of the form.
            /// </summary>
            private static readonly double LOG10 = Math.Log(10);

            // By capturing the list handle create event, we can adjust its width so
            // that it allows space for us to draw our select arrow.
            //
            void Listbox_handleCreated(object sender, EventArgs e) {
                this.UpdateItemWidths(null);
            }

            protected override void OnFontChanged(EventArgs e) {
                // The base call runs first, so the new Font is already in place when the item
                // height is recomputed from it.
                base.OnFontChanged(e);
                this.AdjustListBoxItemHeight();
            }
            void AddButton_click(object sender, EventArgs e) {
                this.PerformAdd();
            }

            void Listbox_selectedIndexChanged(object sender, EventArgs e) {
                // A change of selection refreshes which buttons are enabled.
                this.UpdateEnabled();
            }

            private void SuspendEnabledUpdates() {
                this.suspendEnabledCount++;
            }

            /// <summary>
            /// Pairs one collection value with the editor that owns it.
            /// </summary>
            private class ListItem 
            {
                ContactInfoViewEditor parentCollectionEditor;
                object uiTypeEditor;
                object value;
                public ListItem(ContactInfoViewEditor parentCollectionEditor, object value) 
                {
                    this.value = value;
                    this.parentCollectionEditor = parentCollectionEditor;
                }
               
                public System.Drawing.Design.UITypeEditor Editor {
                    get {
                        // A null field casts to null. A stored object that is not a UITypeEditor
                        // would throw InvalidCastException.
                        return (System.Drawing.Design.UITypeEditor) this.uiTypeEditor;
                    }
                }
                public object Value {
                    get { return this.value; }
                }
            }

            /// <summary>
            /// Acts as both the property descriptor and the type descriptor of the selection. A
            /// property grid bound to it therefore sees exactly one property, named "Value", in a
            /// category named after the item type.
            /// </summary>
            private class SelectionWrapper : PropertyDescriptor, ICustomTypeDescriptor
            {
                
                ICollection collection;
                Type collectionItemType;
                Type collectionType;
                Control control;
                PropertyDescriptorCollection properties;
                object value;
                /// <summary>
                /// The collection must hold ListItem objects; the foreach casts each element and
                /// throws InvalidCastException on anything else.
                /// </summary>
                public SelectionWrapper(Type collectionType, Type collectionItemType, Control control, ICollection collection) : base("Value",
                    new Attribute[] {
                        new CategoryAttribute(collectionItemType.Name)
                    }
                ) {                
                    this.collectionType = collectionType;
                    this.collectionItemType = collectionItemType;
                    this.control = control;
                    this.collection = collection;
                    this.properties = new PropertyDescriptorCollection(
                        new PropertyDescriptor[] {  this }
                    );
                    // Determine what our selection looks like.
                    //
                    this.value = this; // set it to *this* (instead of null) so the first item becomes the initial value.
                    object val;
                    // Folds all selected values into one. For example, values A, A give A; values
                    // A, B give null; null, null stay null; A, null give null. An empty collection
                    // leaves value set to the wrapper itself.
                    foreach(ListItem item in collection) {
                        if (this.value == this) {
                            this.value = item.Value;
                        } else {
                            val = item.Value;
                            if (this.value != null) {
                                if (val == null) {
                                    this.value = null;
                                    break ;
                                } else {
                                    if (this.value.Equals(val)) {
                                        // ok
                                        continue ;
                                    }
                                    // no match
                                    this.value = null;
                                    break ;
                                }
                            } else {
                                if (val != null) {
                                    this.value = null;
                                    break ;
                                } else {
                                    // both null, ok
                                    continue ;
                                }
                            }
                        }
                    }
                }
                /// <summary>
                /// Reset is not supported: CanResetValue is false and ResetValue does nothing.
                /// </summary>
                public override bool CanResetValue(object component) {
                    return false;
                }
                /// <summary>
                /// The component argument is ignored; every caller gets the single shared selection
                /// value.
                /// </summary>
                public override object GetValue(object component) {
                    return this.value;
                }

                /// <summary>
                /// The value edited stands for the whole selection.
                /// </summary>
                public override void SetValue(object component, object value) {
                    this.value = value;
                }
                public override void ResetValue(object component) {}
                /// <summary>
                /// Returning false keeps the designer from writing this value out.
                /// </summary>
                public override bool ShouldSerializeValue(object component) {
                    return false;
                }



                /// <summary>
                /// Attributes come from the item type, so the grid treats the wrapper like an
                /// instance of that type.
                /// </summary>
                AttributeCollection ICustomTypeDescriptor.GetAttributes() {
                    return TypeDescriptor.GetAttributes(this.collectionItemType);
                }
                string ICustomTypeDescriptor.GetClassName() {
                    return this.collectionItemType.Name;
                }
                string ICustomTypeDescriptor.GetComponentName() {
                    return null;
                }
                TypeConverter ICustomTypeDescriptor.GetConverter() {
                    return null;
                }
                EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() {
                    return null;
                }
                /// <summary>
                /// The default property is the wrapper itself, its only property.
                /// </summary>
                PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() {
                    return this;
                }
                /// <summary>
                /// The component type is the collection type, while the property type is the item
                /// type, so the grid edits one item value.
                /// </summary>
                public override Type ComponentType {
                    get {
                        return this.collectionType;
                    }
                }
                public override bool IsReadOnly {
                    get {
                        return false;
                    }
                }
                public override Type PropertyType {
                    get {
                        return this.collectionItemType;
                    }
                }
                object ICustomTypeDescriptor.GetEditor(Type editorBaseType) {
                    return null;
                }
                EventDescriptorCollection ICustomTypeDescriptor.GetEvents() {
                    return EventDescriptorCollection.Empty;
                }
                EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) {
                    return EventDescriptorCollection.Empty;
                }
                /// <summary>
                /// Both overloads ignore any attribute filter and return the one-entry collection
                /// built in the constructor.
                /// </summary>
                PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() {
                    return this.properties;
                }
                PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
                    return this.properties;
                }
                /// <summary>
                /// Returning the wrapper means the grid passes it back as the component to GetValue
                /// and SetValue.
                /// </summary>
                object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) {
                    return this;
                }
            }

            /// <summary>
            /// Shows the type's Name with no image and sends clicks to the handler it is given.
            /// ItemType lets that handler tell which type was picked.
            /// </summary>
            private class TypeMenuItem : ToolStripMenuItem {
                private Type itemType;
                public TypeMenuItem(Type itemType, EventHandler handler) : base(itemType.Name, null, handler) {
                    this.itemType = itemType;
                }
                public Type ItemType {
                    get {
                        return this.itemType;
                    }
                }
            }
     
            public ContactInfoViewEditorForm(ContactInfoViewEditor editor) : base(editor) {
                this.editor = editor;

               
                // Must run first, because addButton is used further down in this constructor.
                this.InitializeComponent();
                // Builds the title from the item type name followed by "集合编辑器" (collection
                // editor). For example, ContactInfoView gives "ContactInfoView集合编辑器". The leading
                // "" adds nothing.
                this.Text = "" + this.CollectionItemType.Name+"集合编辑器";
                this.HookEvents();
                Type[] newItemTypes = this.NewItemTypes;
                // With a single type the add button stays plain. With, say, three types it becomes
                // a split button whose menu has three entries, each routed to AddDownMenu_click.
                if (newItemTypes.Length > 1) {
                    EventHandler itemChosen = new EventHandler(this.AddDownMenu_click);
                    this.addButton.ShowSplit = true;
                    this.addDownMenu = new ContextMenuStrip();
                    this.addButton.ContextMenuStrip = this.addDownMenu;
                    for (int i = 0; i < newItemTypes.Length; i++) {
                        this.addDownMenu.Items.Add(new TypeMenuItem(newItemTypes[i], itemChosen));
                    }
                }
                // Runs last, after the controls and the font are in place.
                this.AdjustListBoxItemHeight();
            }
            

            void CollectionEditor_HelpButtonClicked(object sender, CancelEventArgs e) {
                // Setting Cancel suppresses the default behaviour of the caption help button.
                e.Cancel = true;
            }

           

            void Form_HelpRequested(object sender, HelpEventArgs e) {
                // F1 help is routed to the editor's ShowHelp.
                this.editor.ShowHelp();
            }

            /// <summary>
            /// A get-only auto property, so it can only be assigned in a constructor; the
            /// constructor shown leaves it false.
            /// </summary>
            private bool IsImmutable {
                get;
            }

        }
    }
}
