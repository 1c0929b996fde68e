using System;
using System.Linq;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    // The design-time collection editors' forms: their layout and the stock collection editing
    // (add, remove, edit the selected member's properties, OK keeps the members).

    public partial class ContactInfoViewEditor
    {
        private partial class ContactInfoViewEditorForm
        {
            private SplitButton addButton;
            private FilterListBox listbox;

            /// <summary>
            /// The members on the left with add and remove, the selected member's properties on the
            /// right, OK and Cancel below.
            /// </summary>
            private void InitializeComponent()
            {
                this.listbox = new FilterListBox { Dock = DockStyle.Left, Width = 180 };
                this.addButton = new SplitButton { Text = "Add", Dock = DockStyle.Bottom };
                this.removeButton = new Button { Text = "Remove", Dock = DockStyle.Bottom };
                this.propertyBrowser = new VsPropertyGrid(this.editor.Context) { Dock = DockStyle.Fill };
                this.okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                this.cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                this.Controls.AddRange(new Control[] { this.propertyBrowser, this.listbox, this.addButton, this.removeButton, this.okButton, this.cancelButton });
                this.AcceptButton = this.okButton;
                this.CancelButton = this.cancelButton;
            }

            /// <summary>
            /// Wires the list, add and remove buttons and OK. Only adding and removing set dirty;
            /// property grid edits change the member objects themselves.
            /// </summary>
            private void HookEvents()
            {
                this.listbox.HandleCreated += Listbox_handleCreated;
                this.listbox.SelectedIndexChanged += Listbox_selectedIndexChanged;
                this.addButton.Click += AddButton_click;
                // The Remove button is enabled only while an entry is selected (see
                // UpdateEnabled), so this removes that entry and refreshes the button and grid.
                this.removeButton.Click += (s, e) =>
                {
                    this.listbox.Items.Remove(this.listbox.SelectedItem);
                    this.dirty = true;
                    UpdateEnabled();
                };
                // OK writes Items back only after an add or remove; otherwise Items stays the
                // array it was loaded from.
                this.okButton.Click += (s, e) =>
                {
                    if (this.dirty)
                    {
                        this.Items = this.listbox.Items.Cast<ListItem>().Select(item => item.Value).ToArray();
                    }
                };
            }

            /// <summary>
            /// The sender must be a TypeMenuItem; any other sender makes the cast throw.
            /// </summary>
            private void AddDownMenu_click(object sender, EventArgs e)
            {
                Add(((TypeMenuItem)sender).ItemType);
            }

            /// <summary>
            /// Adds a member of the first offered type; fails when NewItemTypes is empty.
            /// </summary>
            private void PerformAdd()
            {
                Add(this.NewItemTypes[0]);
            }

            /// <summary>
            /// The new member is appended and selected: with two entries, Count becomes 3 and
            /// SelectedIndex 2.
            /// </summary>
            private void Add(Type type)
            {
                this.listbox.Items.Add(new ListItem(this.editor, this.CreateInstance(type)));
                this.listbox.SelectedIndex = this.listbox.Items.Count - 1;
                this.dirty = true;
            }

            /// <summary>
            /// Sets the horizontal extent to the widest entry text among all entries, not just the
            /// given one, so a removal can shrink it too.
            /// </summary>
            private void UpdateItemWidths(ListItem item)
            {
                int width = 0;
                foreach (object entry in this.listbox.Items)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(entry.ToString(), this.listbox.Font).Width);
                }
                this.listbox.HorizontalExtent = width;
            }

            private void UpdateEnabled()
            {
                ListItem selected = this.listbox.SelectedItem as ListItem;
                this.removeButton.Enabled = selected != null;
                this.propertyBrowser.SelectedObject = selected == null ? null : selected.Value;
            }

            /// <summary>
            /// Rows are the form font's height plus 2 pixels, e.g. 15 gives 17.
            /// </summary>
            private void AdjustListBoxItemHeight()
            {
                this.listbox.ItemHeight = this.Font.Height + 2;
            }

            /// <summary>
            /// Rebuilds the list from Items and clears dirty, so an unchanged dialog leaves Items
            /// alone. Nothing is selected afterwards, so Remove is disabled and the grid is empty.
            /// </summary>
            protected override void OnEditValueChanged()
            {
                this.listbox.Items.Clear();
                foreach (object value in this.Items)
                {
                    this.listbox.Items.Add(new ListItem(this.editor, value));
                }
                this.dirty = false;
                UpdateEnabled();
            }
        }
    }

    public partial class ContactViewEditor
    {
        private partial class ContactViewEditorForm
        {
            private SplitButton addButton;
            private FilterListBox listbox;

            /// <summary>
            /// The members on the left with add and remove, the selected member's properties on the
            /// right, OK and Cancel below.
            /// </summary>
            private void InitializeComponent()
            {
                this.listbox = new FilterListBox { Dock = DockStyle.Left, Width = 180 };
                this.addButton = new SplitButton { Text = "Add", Dock = DockStyle.Bottom };
                this.removeButton = new Button { Text = "Remove", Dock = DockStyle.Bottom };
                this.propertyBrowser = new VsPropertyGrid(this.editor.Context) { Dock = DockStyle.Fill };
                this.okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                this.cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                this.Controls.AddRange(new Control[] { this.propertyBrowser, this.listbox, this.addButton, this.removeButton, this.okButton, this.cancelButton });
                this.AcceptButton = this.okButton;
                this.CancelButton = this.cancelButton;
            }

            /// <summary>
            /// Only adding and removing set dirty; OK copies the list back to Items only then.
            /// </summary>
            private void HookEvents()
            {
                this.listbox.HandleCreated += Listbox_handleCreated;
                this.listbox.SelectedIndexChanged += Listbox_selectedIndexChanged;
                this.addButton.Click += AddButton_click;
                this.removeButton.Click += (s, e) =>
                {
                    this.listbox.Items.Remove(this.listbox.SelectedItem);
                    this.dirty = true;
                    UpdateEnabled();
                };
                this.okButton.Click += (s, e) =>
                {
                    if (this.dirty)
                    {
                        this.Items = this.listbox.Items.Cast<ListItem>().Select(item => item.Value).ToArray();
                    }
                };
            }

            private void AddDownMenu_click(object sender, EventArgs e)
            {
                Add(((TypeMenuItem)sender).ItemType);
            }

            /// <summary>
            /// Always adds the first type in NewItemTypes; an empty NewItemTypes makes this fail.
            /// </summary>
            private void PerformAdd()
            {
                Add(this.NewItemTypes[0]);
            }

            private void Add(Type type)
            {
                this.listbox.Items.Add(new ListItem(this.editor, this.CreateInstance(type)));
                this.listbox.SelectedIndex = this.listbox.Items.Count - 1;
                this.dirty = true;
            }

            /// <summary>
            /// Measures every entry with the list box font, so the widest text sets the scrollable
            /// width.
            /// </summary>
            private void UpdateItemWidths(ListItem item)
            {
                int width = 0;
                foreach (object entry in this.listbox.Items)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(entry.ToString(), this.listbox.Font).Width);
                }
                this.listbox.HorizontalExtent = width;
            }

            private void UpdateEnabled()
            {
                ListItem selected = this.listbox.SelectedItem as ListItem;
                this.removeButton.Enabled = selected != null;
                // With no selection the grid shows nothing.
                this.propertyBrowser.SelectedObject = selected == null ? null : selected.Value;
            }

            private void AdjustListBoxItemHeight()
            {
                this.listbox.ItemHeight = this.Font.Height + 2;
            }

            protected override void OnEditValueChanged()
            {
                this.listbox.Items.Clear();
                foreach (object value in this.Items)
                {
                    this.listbox.Items.Add(new ListItem(this.editor, value));
                }
                this.dirty = false;
                UpdateEnabled();
            }

            private partial class SelectionWrapper
            {
                /// <summary>
                /// Keeps the value in this wrapper; component is ignored.
                /// </summary>
                public override void SetValue(object component, object value)
                {
                    this.value = value;
                }
            }
        }
    }

    public partial class TextViewChildCollectionEditor
    {
        private partial class TextViewChildEditorForm
        {
            private SplitButton addButton;
            private FilterListBox listbox;

            /// <summary>
            /// The members on the left with add and remove, the selected member's properties on the
            /// right, OK and Cancel below.
            /// </summary>
            private void InitializeComponent()
            {
                this.listbox = new FilterListBox { Dock = DockStyle.Left, Width = 180 };
                this.addButton = new SplitButton { Text = "Add", Dock = DockStyle.Bottom };
                this.removeButton = new Button { Text = "Remove", Dock = DockStyle.Bottom };
                this.propertyBrowser = new VsPropertyGrid(this.editor.Context) { Dock = DockStyle.Fill };
                this.okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                this.cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                this.Controls.AddRange(new Control[] { this.propertyBrowser, this.listbox, this.addButton, this.removeButton, this.okButton, this.cancelButton });
                this.AcceptButton = this.okButton;
                this.CancelButton = this.cancelButton;
            }

            private void HookEvents()
            {
                this.listbox.HandleCreated += Listbox_handleCreated;
                this.listbox.SelectedIndexChanged += Listbox_selectedIndexChanged;
                this.addButton.Click += AddButton_click;
                this.removeButton.Click += (s, e) =>
                {
                    this.listbox.Items.Remove(this.listbox.SelectedItem);
                    this.dirty = true;
                    UpdateEnabled();
                };
                this.okButton.Click += (s, e) =>
                {
                    if (this.dirty)
                    {
                        this.Items = this.listbox.Items.Cast<ListItem>().Select(item => item.Value).ToArray();
                    }
                };
            }

            private void AddDownMenu_click(object sender, EventArgs e)
            {
                Add(((TypeMenuItem)sender).ItemType);
            }

            private void PerformAdd()
            {
                Add(this.NewItemTypes[0]);
            }

            private void Add(Type type)
            {
                this.listbox.Items.Add(new ListItem(this.editor, this.CreateInstance(type)));
                // Selecting the last index picks the entry just added.
                this.listbox.SelectedIndex = this.listbox.Items.Count - 1;
                this.dirty = true;
            }

            private void UpdateItemWidths(ListItem item)
            {
                int width = 0;
                foreach (object entry in this.listbox.Items)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(entry.ToString(), this.listbox.Font).Width);
                }
                this.listbox.HorizontalExtent = width;
            }

            private void UpdateEnabled()
            {
                ListItem selected = this.listbox.SelectedItem as ListItem;
                this.removeButton.Enabled = selected != null;
                this.propertyBrowser.SelectedObject = selected == null ? null : selected.Value;
            }

            private void AdjustListBoxItemHeight()
            {
                this.listbox.ItemHeight = this.Font.Height + 2;
            }

            /// <summary>
            /// Clearing dirty here means OK without changes never replaces Items.
            /// </summary>
            protected override void OnEditValueChanged()
            {
                this.listbox.Items.Clear();
                foreach (object value in this.Items)
                {
                    this.listbox.Items.Add(new ListItem(this.editor, value));
                }
                this.dirty = false;
                UpdateEnabled();
            }

            private partial class SelectionWrapper
            {
                /// <summary>
                /// Only this wrapper's own value changes; component is ignored.
                /// </summary>
                public override void SetValue(object component, object value)
                {
                    this.value = value;
                }
            }
        }
    }
}
