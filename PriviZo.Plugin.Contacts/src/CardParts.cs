/*
 * Each row and each kind paints its parts and stores the painted rectangles, then tests later
 * mouse clicks against those stored rectangles to decide which event to raise. So click detection
 * always uses the bounds from the most recent paint. The card's layout reads each row's and kind's
 * current Height, so a row that grows when it lays out its own children pushes everything below it
 * down. The skin forwards property changes with itself as sender, and the renderer paints menus
 * from system brushes plus the skin's border colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    // The contact card's behaviour: each row draws its label (and its remove mark) and raises its
    // events; a kind draws its caption and add button; the card lays its photo, kinds, their rows
    // and the notes out from top to bottom.

    public partial class ContactInfoView
    {
        /// <summary>
        /// By default a row is 24 px high, has a 75 px label column, and its label is both editable
        /// and removable.
        /// </summary>
        public ContactInfoView()
        {
            this.Height = 24;
            this.labelWidth = 75;
            this.canRemove = true;
            this.isEditLabel = true;
            this.MouseDoubleClick += labName_MouseDoubleClick;
        }

        /// <summary>
        /// The row takes the card's label width so all labels line up. It joins the card's controls
        /// and triggers a relayout. If the kind has no ContactView yet, only the two references are
        /// stored.
        /// </summary>
        internal void Attach(ContactKindView kind)
        {
            this.kindView = kind;
            this.parentView = kind.ContactView;
            if (parentView != null)
            {
                this.labelWidth = parentView.LabelWidth;
                parentView.Controls.Add(this);
                parentView.PerformLayout();
            }
        }

        protected void DoValidated(object sender, EventArgs e)
        {
            ValidatedEvent?.Invoke(this, new ValidatedEventArgs(this));
        }

        /// <summary>
        /// A double click on an editable label asks for a new one.
        /// </summary>
        private void DoLabelClick(MouseEventArgs e)
        {
            // Only a double click inside the label column counts; one on the right part of the row
            // raises nothing.
            if (isEditLabel && labelRect.Contains(e.Location))
            {
                ClickLabelEvent?.Invoke(this, new DoubleClickLabelEventArgs(labelText));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The label fills the full row height in a labelWidth-wide column; its text is grey
            // unless labelIsTitle is set.
            labelRect = new Rectangle(0, 0, labelWidth, Height);
            TextRenderer.DrawText(e.Graphics, labelText, Font, labelRect, labelIsTitle ? ForeColor : Color.Gray, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            // The remove mark is a square as wide as the row is high, at the right edge: a 300x24
            // row gives (276, 0, 24, 24). When rows cannot be removed, Rectangle.Empty makes the
            // click test in OnMouseClick fail.
            removeBtnRect = canRemove ? new Rectangle(Width - Height, 0, Height, Height) : Rectangle.Empty;
            if (canRemove)
            {
                TextRenderer.DrawText(e.Graphics, "×", Font, removeBtnRect, Color.Firebrick, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (canRemove && removeBtnRect.Contains(e.Location))
            {
                // A row not attached to a kind reports a null kind key.
                ItemRemoveEvent?.Invoke(this, new ItemRemoveEventArgs(kindView == null ? null : kindView.Key, Key, labelText));
            }
        }
    }

    public partial class TextInfoView
    {
        public TextInfoView()
            : this(string.Empty)
        {
        }

        public TextInfoView(string label)
            : base(label)
        {
            // childs is created after the base constructor has already run a layout, which is why
            // OnLayoutChildren checks it for null.
            this.childs = new TextViewChildCollection(this);
        }

        /// <summary>
        /// The children's text boxes stand right of the label, one row each by RowIndex, side by
        /// side within a row.
        /// </summary>
        protected override void OnLayoutChildren()
        {
            // The base constructor sets Height, which lays the row out before childs exists.
            if (childs == null)
            {
                return;
            }
            // Example: Width 300, labelWidth 75, remove column 24, two boxes: (300-75-24-4)/2 =
            // 98, so the boxes sit at x 79 and 177 and are 96 px wide.
            int rowHeight = 22;
            int right = canRemoveWidth();
            // At least one row is laid out even when rowCount is 0. A child whose RowIndex is
            // outside that range gets no bounds.
            for (int row = 0; row < Math.Max(rowCount, 1); row++)
            {
                System.Collections.Generic.List<TextViewChildInfo> inRow = new System.Collections.Generic.List<TextViewChildInfo>();
                foreach (TextViewChildInfo child in childs)
                {
                    if (child.RowIndex == row)
                    {
                        inRow.Add(child);
                    }
                }
                // An empty row gets width 0, which avoids dividing by zero.
                int width = inRow.Count == 0 ? 0 : (Width - labelWidth - right - 4) / inRow.Count;
                for (int i = 0; i < inRow.Count; i++)
                {
                    inRow[i].TextBox.Bounds = new Rectangle(labelWidth + 4 + i * width, row * rowHeight + 1, width - 2, rowHeight - 2);
                }
            }
            // Three rows give 3*22+2 = 68; zero or one row gives the 24 px minimum.
            Height = Math.Max(24, Math.Max(rowCount, 1) * rowHeight + 2);
        }

        /// <summary>
        /// A child's text box goes on the row, its changes and validation reported as the row's.
        /// </summary>
        internal void AddChildBox(ContactTextBox box)
        {
            // Each call subscribes again, so a box added twice reports every change twice.
            box.ValueChanged += textBox_ValueChanged;
            box.Validated += textBox_Validated;
            Controls.Add(box);
            PerformLayout();
        }

        private int canRemoveWidth()
        {
            // The reserved width equals the row's whole Height, the same size as the square mark
            // painted in OnPaint.
            return CanRemove ? Height : 0;
        }
    }

    public partial class ContactInfoView
    {
        /// <summary>
        /// This hook is empty here; TextInfoView overrides it to place its boxes.
        /// </summary>
        protected virtual void OnLayoutChildren()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Children are placed after the base layout has run.
            OnLayoutChildren();
        }
    }

    public partial class TextViewChildInfo
    {
        private void textBox_ValueChanged(object sender, EventArgs e)
        {
            // value follows the text on every change, not only on validation.
            this.value = textBox.Text;
        }
    }

    public partial class ContactKindView
    {
        public ContactKindView()
        {
            this.Height = 24;
            this.canAdd = true;
            this.linColor = Color.LightGray;
            // Rows added to this kind's collection attach themselves to the kind's card.
            this.infoViews = new ContactInfoViewCollection(this);
        }

        /// <summary>
        /// A click on the add button asks the host for a new row.
        /// </summary>
        private void DoAddItemClick(MouseEventArgs e)
        {
            // addButtonRec is set by OnPaint, so it is empty until the kind has been painted with
            // canAdd on.
            if (canAdd && addButtonRec.Contains(e.Location))
            {
                AddItemEvent?.Invoke(this, new KindViewAddItemArgs(addButtonRec));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The 12x12 icon is centred vertically: at Height 24 it is drawn at y 6.
            e.Graphics.DrawImage(image, 2, (Height - 12) / 2, 12, 12);
            // The caption stops 40 px short of the right edge, leaving room for the add button.
            TextRenderer.DrawText(e.Graphics, caption, Font, new Rectangle(18, 0, Width - 40, Height), ForeColor, TextFormatFlags.VerticalCenter);
            using (Pen line = new Pen(linColor))
            {
                e.Graphics.DrawLine(line, 0, Height - 1, Width, Height - 1);
            }
            // The add button is inset 2 px: at Height 24 it is (Width-24, 2, 20, 20).
            addButtonRec = canAdd ? new Rectangle(Width - Height, 2, Height - 4, Height - 4) : Rectangle.Empty;
            if (canAdd)
            {
                e.Graphics.DrawImage(add1, addButtonRec);
            }
        }
    }

    public partial class ContactView
    {
        private void photo_AddPhotoEvent(object sender, EventArgs args)
        {
            // The photo events are re-raised with the card as sender, whereas
            // BeginChangeValueEvent keeps the original sender.
            AddPhotoEvent?.Invoke(this, args);
        }

        private void photo_EditPhotoEvent(object sender, EventArgs args)
        {
            EditPhotoEvent?.Invoke(this, args);
        }

        private void photo_DelPhotoEvent(object sender, EventArgs args)
        {
            DelPhotoEvent?.Invoke(this, args);
        }

        private void photo_PhotoChangedEvent(object sender, EventArgs args)
        {
            PhotoChangedEvent?.Invoke(this, args);
        }

        private void DoBeginChangeValueEvent(object sender, EventArgs args)
        {
            BeginChangeValueEvent?.Invoke(sender, args);
        }

        /// <summary>
        /// The photo at the top left; each kind's caption and its rows below one another; the
        /// notes last.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Layout can run before the photo, kind list and notes exist; until all three are set,
            // nothing is placed.
            if (photo == null || captionList == null || notes == null)
            {
                return;
            }
            int width = ClientSize.Width;
            // The photo uses the label column's width and is photoRowSpan*24 high, so a span of 4
            // gives 96 px.
            photo.Bounds = new Rectangle(hspaceSize, vspaceSize, labelWidth, photoRowSpan * 24);
            int y = photo.Bottom + vspaceSize;
            // Kinds and their rows keep their own heights and are separated by vspaceSize; each y
            // is taken from the previous control's Bottom.
            foreach (ContactKindView kind in (System.Collections.IEnumerable)captionList)
            {
                kind.Bounds = new Rectangle(hspaceSize, y, width - 2 * hspaceSize, kind.Height);
                y = kind.Bottom + vspaceSize;
                foreach (ContactInfoView row in (System.Collections.IEnumerable)kind.InfoViews)
                {
                    row.Bounds = new Rectangle(hspaceSize, y, width - 2 * hspaceSize, row.Height);
                    y = row.Bottom + vspaceSize;
                }
            }
            // The notes keep their own height; the card's own size is not changed here.
            notes.Bounds = new Rectangle(hspaceSize, y, width - 2 * hspaceSize, notes.Height);
        }
    }

    public abstract partial class NdSkinBase
    {
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }

    public partial class NdContextMenuStripSkin
    {
        /// <summary>
        /// A change of the item image is a change of the skin.
        /// </summary>
        private void skinImage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The argument object is passed through unchanged, so listeners see the image's
            // property name with the skin as sender.
            OnPropertyChanged(e);
        }
    }
}

namespace PriviZo.Plugin
{
    /// <summary>
    /// The menu drawn in the skin's colours: its background with the skin's border, and the item
    /// under the mouse highlighted.
    /// </summary>
    partial class NdToolStripRender
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // The background is always the system menu brush, not a skin colour.
            e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Menu, e.AffectedBounds);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // The pen is disposed after drawing. Width-1 and Height-1 keep the right and bottom
            // edges inside the strip.
            using (System.Drawing.Pen border = new System.Drawing.Pen(mToolStrip.ndSkin.ndBorderColor))
            {
                e.Graphics.DrawRectangle(border, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected)
            {
                // Only the selected item is filled, inset 2 px on each side; other items paint
                // nothing here, so the strip's background shows through.
                e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, new System.Drawing.Rectangle(2, 0, e.Item.Width - 4, e.Item.Height));
            }
        }
    }
}
