using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
    /// <summary>
    /// A check box shown as one of two images, checked or not.
    /// </summary>
    public class ndCheckBox : CheckBox
    {
        private Image m_CheckedImage;
        private Image m_UnCheckImage;
        private ndGuiSplitStructure m_Split = new ndGuiSplitStructure(0, 0, 0, 0);

        public Image ndCheckedImage
        {
            get { return m_CheckedImage; }
            set { m_CheckedImage = value; this.ShowState(); }
        }

        public Image ndUnCheckImage
        {
            get { return m_UnCheckImage; }
            set { m_UnCheckImage = value; this.ShowState(); }
        }

        public string ndSplit
        {
            get { return m_Split.GetString; }
            set { m_Split = new ndGuiSplitStructure(value); }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            this.ShowState();
            base.OnCheckedChanged(e);
        }

        private void ShowState()
        {
            this.Image = this.Checked ? m_CheckedImage : m_UnCheckImage;
        }

        /// <summary>
        /// With its images the box is a switch: the image of its state on a button face, pressed
        /// when checked, and no text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Image == null)
            {
                base.OnPaint(e);
                return;
            }
            ControlPaint.DrawButton(e.Graphics, this.ClientRectangle, this.Checked ? ButtonState.Pushed : ButtonState.Normal);
            Point at = GraphicSupport.GetPointAligned(this.Image.Size, Point.Empty, this.ClientSize, 0, 0, 0, 0, this.ImageAlign);
            e.Graphics.DrawImage(this.Image, at.X, at.Y, this.Image.Width, this.Image.Height);
        }
    }

    /// <summary>
    /// A check box drawn as a button with one image per state: checked or not, each at rest, under
    /// the mouse and pressed.
    /// </summary>
    public class ndCheckButton : CheckBox
    {
        private bool m_Hover;
        private bool m_Down;
        private ndGuiSplitStructure m_Split = new ndGuiSplitStructure(0, 0, 0, 0);

        public ndCheckButton()
        {
            this.Appearance = Appearance.Button;
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool ndAutoSize { get; set; }
        public Image ndIconImage { get; set; }
        public ContentAlignment ndIconImageAlign { get; set; }
        public Image ndImageChecked { get; set; }
        public Image ndImageCheckedMouseDown { get; set; }
        public Image ndImageCheckedMouseHover { get; set; }
        public Image ndImageUnChecked { get; set; }
        public Image ndImageUnCheckedMouseDown { get; set; }
        public Image ndImageUnCheckedMouseHover { get; set; }

        public string ndSplit
        {
            get { return m_Split.GetString; }
            set { m_Split = new ndGuiSplitStructure(value); this.Invalidate(); }
        }

        /// <summary>
        /// The image of the current state; a missing hover or pressed image falls back to the one
        /// at rest.
        /// </summary>
        private Image CurrentImage
        {
            get
            {
                Image rest = this.Checked ? ndImageChecked : ndImageUnChecked;
                Image state = m_Down ? (this.Checked ? ndImageCheckedMouseDown : ndImageUnCheckedMouseDown)
                    : m_Hover ? (this.Checked ? ndImageCheckedMouseHover : ndImageUnCheckedMouseHover) : null;
                return state ?? rest;
            }
        }

        protected override void OnMouseEnter(EventArgs e) { m_Hover = true; this.Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { m_Hover = false; this.Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { m_Down = true; this.Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { m_Down = false; this.Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = this.CurrentImage;
            if (image == null)
            {
                base.OnPaint(e);
                if (this.Checked)
                {
                    using (Pen mark = new Pen(SystemColors.Highlight, 2))
                    {
                        e.Graphics.DrawRectangle(mark, 1, 1, this.Width - 3, this.Height - 3);
                    }
                }
                return;
            }
            if (ndAutoSize && this.Size != image.Size)
            {
                this.Size = image.Size;
            }
            GraphicSupport.DrawSplitImage(e.Graphics, image, this.ClientRectangle, m_Split.Width1, m_Split.Height1, m_Split.Width2, m_Split.Height2);
            if (ndIconImage != null)
            {
                Point at = GraphicSupport.GetPointAligned(ndIconImage.Size, Point.Empty, this.ClientSize, 4, 4, 4, 4, ndIconImageAlign);
                e.Graphics.DrawImage(ndIconImage, at.X, at.Y, ndIconImage.Width, ndIconImage.Height);
            }
            GraphicSupport.WriteText(e.Graphics, this.Text, this.Font, this.Enabled, ContentAlignment.MiddleCenter, this.ForeColor, 0, 0, this.Width, this.Height);
        }
    }
}
