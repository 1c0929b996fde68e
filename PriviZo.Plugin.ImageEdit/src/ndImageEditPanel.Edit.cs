using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Where the panel is in a cut: no selection yet (BeginCut) or a selection drawn (Cutting).
    /// </summary>
    public enum EditState
    {
        BeginCut,
        Cutting
    }

    /// <summary>
    /// The picture's size and zoom after an edit, handed to the host through backInfo.
    /// </summary>
    public class ImageInformation
    {
        public ImageInformation(Size size, int zoomPersent)
        {
            this.Size = size;
            this.ZoomPersent = zoomPersent;
        }

        public Size Size { get; private set; }
        public int ZoomPersent { get; private set; }
    }

    /// <summary>
    /// The panel's editing: the picture is shown at ZoonPersent percent in the middle of the panel;
    /// dragging with the left button draws a selection, which the menu's cut keeps.
    /// </summary>
    public partial class ndImageEditPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmStripCut = new ContextMenuStrip(this.components);
            this.tsmiCut = new ToolStripMenuItem();
            this.tsmiCancel = new ToolStripMenuItem();
            this.timer1 = new Timer(this.components);
            this.cmStripCut.SuspendLayout();
            this.SuspendLayout();
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.Text = "#裁剪";
            this.tsmiCut.Click += new EventHandler(this.tsmiCut_Click);
            this.tsmiCancel.Name = "tsmiCancel";
            this.tsmiCancel.Text = "#取消";
            this.tsmiCancel.Click += new EventHandler(this.tsmiCancel_Click);
            this.cmStripCut.Items.AddRange(new ToolStripItem[] { this.tsmiCut, this.tsmiCancel });
            this.cmStripCut.Name = "cmStripCut";
            this.timer1.Interval = 100;
            this.timer1.Tick += (s, e) => this.Invalidate();
            this.BackColor = Color.White;
            this.ContextMenuStrip = this.cmStripCut;
            this.Name = "ndImageEditPanel";
            this.Size = new Size(400, 300);
            this.MouseEnter += new EventHandler(this.ndImageEditPanel_MouseEnter);
            this.MouseLeave += new EventHandler(this.ndImageEditPanel_MouseLeave);
            this.cmStripCut.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void setCursors()
        {
            this.Cursor = editState == EditState.Cutting ? cursorCut : cursorEnter;
        }

        /// <summary>
        /// Keeps the selected part of the picture; nothing happens without a selection.
        /// </summary>
        private void Cut()
        {
            // The selection is clipped to the picture, so a frame drawn partly outside it keeps
            // only the covered pixels; with no picture the clip is empty and nothing happens.
            Rectangle cut = Rectangle.Intersect(ToImage(RectCut), new Rectangle(Point.Empty, imgOrigin == null ? Size.Empty : imgOrigin.Size));
            if (editState != EditState.Cutting || cut.Width <= 0 || cut.Height <= 0)
            {
                return;
            }
            Bitmap part = new Bitmap(cut.Width, cut.Height);
            using (Graphics g = Graphics.FromImage(part))
            {
                g.DrawImage(imgOrigin, new Rectangle(Point.Empty, cut.Size), cut, GraphicsUnit.Pixel);
            }
            imgOrigin = part;
            editState = EditState.BeginCut;
            Changed();
        }

        public void ZoomIn()
        {
            persent = Math.Min(persent + 10, 800);
            Changed();
        }

        public void ZoomOut()
        {
            persent = Math.Max(persent - 10, 10);
            Changed();
        }

        /// <summary>
        /// Zooms so that the whole picture fits the panel, at most at its own size.
        /// </summary>
        public void FitSize()
        {
            if (imgOrigin != null && Width > 0 && Height > 0)
            {
                // Integer percent of the tighter side, e.g. a 1600x900 picture in a 400x300 panel
                // gives min(25, 33) = 25; the floor of 1 keeps ToImage from dividing by zero.
                persent = Math.Max(1, Math.Min(100, Math.Min(100 * Width / imgOrigin.Width, 100 * Height / imgOrigin.Height)));
            }
            editState = EditState.BeginCut;
            Changed();
        }

        public void RotateLeft()
        {
            Turn(RotateFlipType.Rotate270FlipNone);
        }

        public void RotateRight()
        {
            Turn(RotateFlipType.Rotate90FlipNone);
        }

        public void FlipX()
        {
            Turn(RotateFlipType.RotateNoneFlipX);
        }

        public void FlipY()
        {
            Turn(RotateFlipType.RotateNoneFlipY);
        }

        private void Turn(RotateFlipType how)
        {
            if (imgOrigin != null)
            {
                imgOrigin.RotateFlip(how);
                // The old selection no longer matches the turned picture, whose width and height
                // may have swapped.
                editState = EditState.BeginCut;
                Changed();
            }
        }

        private void Changed()
        {
            if (imgOrigin != null)
            {
                // Centres the scaled picture, e.g. a 200-pixel-wide picture at 150 percent in a
                // 400-pixel panel starts at (400 - 300) / 2 = 50; negative when the picture is
                // larger than the panel.
                imgLocateX = (Width - imgOrigin.Width * persent / 100) / 2;
                imgLocateY = (Height - imgOrigin.Height * persent / 100) / 2;
                // The host hears of every change to the picture's size or zoom.
                backInfo?.Invoke(this, new ImageInformation(imgOrigin.Size, persent));
            }
            Invalidate();
        }

        /// <summary>
        /// A rectangle of the panel in the picture's own pixels.
        /// </summary>
        private Rectangle ToImage(Rectangle r)
        {
            // Undoes the mapping used in OnPaint, e.g. offset 50 at 200 percent turns panel x 150
            // into picture x 50.
            return new Rectangle((r.X - imgLocateX) * 100 / persent, (r.Y - imgLocateY) * 100 / persent, r.Width * 100 / persent, r.Height * 100 / persent);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && imgOrigin != null)
            {
                mouseState = MouseState.Down;
                mouseDownPoint = e.Location;
                cutX1 = cutX2 = e.X;
                cutY1 = cutY2 = e.Y;
                this.Cursor = cursorDown;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseState == MouseState.Down)
            {
                cutX2 = e.X;
                cutY2 = e.Y;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mouseState == MouseState.Down)
            {
                mouseState = MouseState.Up;
                // A selection without area, as from a click without a drag, leaves no selection.
                editState = RectCut.Width > 0 && RectCut.Height > 0 ? EditState.Cutting : EditState.BeginCut;
                setCursors();
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (imgOrigin == null)
            {
                return;
            }
            e.Graphics.DrawImage(imgOrigin, imgLocateX, imgLocateY, imgOrigin.Width * persent / 100, imgOrigin.Height * persent / 100);
            // The frame is drawn while dragging too, before the mouse is released.
            if (blCurveVisible && (editState == EditState.Cutting || mouseState == MouseState.Down))
            {
                using (Pen pen = new Pen(Color.Red) { DashStyle = DashStyle.Dash })
                {
                    e.Graphics.DrawRectangle(pen, RectCut);
                }
                TextRenderer.DrawText(e.Graphics, isCutByPersent ? strTopTipCutByPersent : strTopTipCutFree, Font, new Point(4, 4), ForeColor);
            }
        }
    }
}
