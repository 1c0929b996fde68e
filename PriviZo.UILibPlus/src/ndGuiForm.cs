/*
 * A borderless, skinned WinForms base form. The ndSplit string cuts ndGuiBackground into up to
 * nine regions: corners keep their size while edges and centre stretch with the client area, so
 * the image's borders scale without distortion. A title-mark image is drawn at an offset from the
 * top-left, and a watermark at an offset counted back from the bottom-right. With
 * FormBorderStyle.None, dragging with the left button moves the window. On load, derived forms
 * fill DoInitControls and SetInterface, then buttons named "btn_close" and "btn_minimize" anywhere
 * in the control tree are wired to close and minimize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
    /// <summary>
    /// Derived forms override the empty virtual hooks; every image, location and split setter calls
    /// Invalidate, so a change repaints.
    /// </summary>
    public class ndGuiForm : Form
    {
        #region Fields
        /// <summary>
        /// Cursor position in client coordinates at MouseDown; moves are measured from it.
        /// </summary>
        private Point m_MousePoint = new Point(0, 0);
        private bool m_MouseDown = false;
        /// <summary>
        /// As OnPaint uses them, Width1 and Height1 are the left and top bands in pixels, Width2
        /// and Height2 the right and bottom; all start at zero.
        /// </summary>
        private ndGuiSplitStructure m_Split = new ndGuiSplitStructure(0, 0, 0, 0);

        private Image m_GuiBackground = null;
        private Image m_GuiTitlemark = null;
        private Image m_GuiWatermark = null;
        private Point m_GuiTitlemarkLocation = new Point(0, 0);
        private Point m_GuiWatermarkLocation = new Point(0, 0);
        #endregion

        public ndGuiForm()
        {
            // Skinned forms may set a transparent BackColor; the background image shows there.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(292, 273);
            this.Name = "ndGuiForm";
            this.MouseUp += new MouseEventHandler(ndGuiForm_MouseUp);
            this.MouseDown += new MouseEventHandler(ndGuiForm_MouseDown);
            this.MouseMove += new MouseEventHandler(ndGuiForm_MouseMove);
            this.Resize += new EventHandler(MainForm_Resize);
            this.ResumeLayout(false);
        }

        #region Properties
        public Image ndGuiBackground
        {
            get
            {
                return m_GuiBackground;
            }
            set
            {
                m_GuiBackground = value;
                this.Invalidate();
            }
        }
        public Image ndGuiTitlemark
        {
            get
            {
                return m_GuiTitlemark;
            }
            set
            {
                m_GuiTitlemark = value;
                this.Invalidate();
            }
        }
        public Image ndGuiWatermark
        {
            get
            {
                return m_GuiWatermark;
            }
            set
            {
                m_GuiWatermark = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// The setter parses the string into a new structure and sets MinimumSize to the fixed
        /// bands: Width1 10, Width2 10, Height1 30 and Height2 20 give 20×50, so the stretched
        /// middle cannot shrink below zero.
        /// </summary>
        [Category("PriviZo 属性")]
        [Description("背景图片的切割位置（Width1,Height1,Width2,Height2）")]
        public string ndSplit
        {
            get
            {
                return m_Split.GetString;
            }
            set
            {
                m_Split = new ndGuiSplitStructure(value);
                MinimumSize = new Size(m_Split.Width1 + m_Split.Width2, m_Split.Height1 + m_Split.Height2);
                this.Invalidate();
            }
        }
        public Point ndGuiTitlemarkLocation
        {
            get
            {
                return m_GuiTitlemarkLocation;
            }
            set
            {
                m_GuiTitlemarkLocation = value;
                this.Invalidate();
            }
        }
        public Point ndGuiWatermarkLocation
        {
            get
            {
                return m_GuiWatermarkLocation;
            }
            set
            {
                m_GuiWatermarkLocation = value;
                this.Invalidate();
            }
        }
        #endregion

        #region Overrides and handlers
        /// <summary>
        /// A window has nothing behind it: a transparent back colour of the form itself is filled
        /// with the control colour, as Windows does, and the controls on it show that.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Any alpha below 255 counts, not only a fully transparent colour.
            if (TopLevel && BackColor.A < 255)
            {
                e.Graphics.Clear(SystemColors.Control);
            }
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint raises the Paint event first, so whatever handlers draw is covered by
            // the skin drawn after it.
            base.OnPaint(e);

            Graphics gp = e.Graphics;
            if (m_GuiBackground != null)
            {
                // With either width zero the image is cut only into horizontal bands at full
                // client width: for a 100×100 image, Height1 30, Height2 20 and a 300×200 client,
                // source rows 0–30 fill 300×30, rows 30–80 stretch to 300×150 and rows 80–100 fill
                // 300×20.
                if (m_Split.Width1 == 0 || m_Split.Width2 == 0)
                {
                    gp.DrawImage(m_GuiBackground, new Rectangle(0, 0, ClientRectangle.Width, m_Split.Height1), new Rectangle(0, 0, m_GuiBackground.Width, m_Split.Height1), GraphicsUnit.Pixel);
                    gp.DrawImage(m_GuiBackground, new Rectangle(0, m_Split.Height1, ClientRectangle.Width, ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)), new Rectangle(0, m_Split.Height1, m_GuiBackground.Width, m_GuiBackground.Height - (m_Split.Height1 + m_Split.Height2)), GraphicsUnit.Pixel);
                    gp.DrawImage(m_GuiBackground, new Rectangle(0, ClientRectangle.Height - m_Split.Height2, ClientRectangle.Width, m_Split.Height2), new Rectangle(0, m_GuiBackground.Height - m_Split.Height2, m_GuiBackground.Width, m_Split.Height2), GraphicsUnit.Pixel);
                }
                else if (m_Split.Height1 == 0 || m_Split.Height2 == 0)
                {
                    // With both widths set but a height zero, the cut is into columns instead:
                    // Width1 on the left and Width2 on the right keep their width at full height,
                    // and the middle stretches sideways.
                    gp.DrawImage(m_GuiBackground, new Rectangle(0, 0, m_Split.Width1, ClientRectangle.Height), new Rectangle(0, 0, m_Split.Width1, m_GuiBackground.Height), GraphicsUnit.Pixel);
                    //Middle
                    gp.DrawImage(m_GuiBackground, new Rectangle(m_Split.Width1, 0, ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2), ClientRectangle.Height), new Rectangle(m_Split.Width1, 0, m_GuiBackground.Width - (m_Split.Width1 + m_Split.Width2), m_GuiBackground.Height), GraphicsUnit.Pixel);
                    gp.DrawImage(m_GuiBackground, new Rectangle(ClientRectangle.Width - m_Split.Width2, 0, m_Split.Width2, ClientRectangle.Height), new Rectangle(m_GuiBackground.Width - m_Split.Width2, 0, m_Split.Width2, m_GuiBackground.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    //Drawing top split
                    gp.DrawImage(m_GuiBackground, new Rectangle(0, 0, m_Split.Width1, m_Split.Height1), new Rectangle(0, 0, m_Split.Width1, m_Split.Height1), GraphicsUnit.Pixel);
                    //middleTop
                    gp.DrawImage(m_GuiBackground, new Rectangle(m_Split.Width1, 0, ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height1), new Rectangle(m_Split.Width1, 0, m_GuiBackground.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height1), GraphicsUnit.Pixel);
                    // Right-hand pieces are taken from the image's right edge and anchored to the
                    // client's right edge, so they stay put as the form widens.
                    gp.DrawImage(m_GuiBackground, new Rectangle(ClientRectangle.Width - m_Split.Width2, 0, m_Split.Width2, m_Split.Height1), new Rectangle(m_GuiBackground.Width - m_Split.Width2, 0, m_Split.Width2, m_Split.Height1), GraphicsUnit.Pixel);
                    //Drawing middle split
                    gp.DrawImage(m_GuiBackground, new Rectangle(0, m_Split.Height1, m_Split.Width1, ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)), new Rectangle(0, m_Split.Height1, m_Split.Width1, m_GuiBackground.Height - (m_Split.Height1 + m_Split.Height2)), GraphicsUnit.Pixel);
                    // The centre stretches both ways: with split 10,30,10,20 on a 100×100 image
                    // and a 300×200 client, the 80×50 source at (10,30) fills 280×150.
                    gp.DrawImage(m_GuiBackground, new Rectangle(m_Split.Width1, m_Split.Height1, ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2), ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)), new Rectangle(m_Split.Width1, m_Split.Height1, m_GuiBackground.Width - (m_Split.Width1 + m_Split.Width2), m_GuiBackground.Height - (m_Split.Height1 + m_Split.Height2)), GraphicsUnit.Pixel);
                    gp.DrawImage(m_GuiBackground, new Rectangle(ClientRectangle.Width - m_Split.Width2, m_Split.Height1, m_Split.Width2, ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)), new Rectangle(m_GuiBackground.Width - m_Split.Width2, m_Split.Height1, m_Split.Width2, m_GuiBackground.Height - (m_Split.Height1 + m_Split.Height2)), GraphicsUnit.Pixel);
                    //Drawing bottom split
                    gp.DrawImage(m_GuiBackground, new Rectangle(0, ClientRectangle.Height - m_Split.Height2, m_Split.Width1, m_Split.Height2), new Rectangle(0, m_GuiBackground.Height - m_Split.Height2, m_Split.Width1, m_Split.Height2), GraphicsUnit.Pixel);
                    gp.DrawImage(m_GuiBackground, new Rectangle(m_Split.Width1, ClientRectangle.Height - m_Split.Height2, ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height2), new Rectangle(m_Split.Width1, m_GuiBackground.Height - m_Split.Height2, m_GuiBackground.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height2), GraphicsUnit.Pixel);
                    gp.DrawImage(m_GuiBackground, new Rectangle(ClientRectangle.Width - m_Split.Width2, ClientRectangle.Height - m_Split.Height2, m_Split.Width2, m_Split.Height2), new Rectangle(m_GuiBackground.Width - m_Split.Width2, m_GuiBackground.Height - m_Split.Height2, m_Split.Width2, m_Split.Height2), GraphicsUnit.Pixel);
                }
            }

            if (m_GuiTitlemark != null)
            {
                // Drawn at its own pixel size, at the location measured from the top-left corner.
                gp.DrawImage(m_GuiTitlemark, m_GuiTitlemarkLocation.X, m_GuiTitlemarkLocation.Y, m_GuiTitlemark.Width, m_GuiTitlemark.Height);
            }

            if (m_GuiWatermark != null)
            {
                // The location counts back from the bottom-right: X 120 and Y 40 on a 300×200
                // client put the image's top-left at (180,160); a location at least the image's
                // size keeps it inside.
                gp.DrawImage(m_GuiWatermark, ClientRectangle.Width - m_GuiWatermarkLocation.X, ClientRectangle.Height - m_GuiWatermarkLocation.Y, m_GuiWatermark.Width, m_GuiWatermark.Height);
            }
        }
        /// <summary>
        /// Wired to Resize in InitializeComponent so the stretched background is redrawn.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }
        private void ndGuiForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any button records the grab point, but only a left-button move drags, and only on
            // borderless forms.
            if (FormBorderStyle == FormBorderStyle.None)
            {
                m_MousePoint = new Point(e.X, e.Y);
                m_MouseDown = true;
            }
        }

        private void ndGuiForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (FormBorderStyle == FormBorderStyle.None)
            {
                if (m_MouseDown && e.Button == MouseButtons.Left)
                {
                    // e holds client coordinates, so moving the form by the offset from the grab
                    // point keeps that point under the cursor.
                    Location = new Point(Left + (e.X - m_MousePoint.X), Top + (e.Y - m_MousePoint.Y));
                }
            }
        }

        private void ndGuiForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (FormBorderStyle == FormBorderStyle.None)
            {
                m_MouseDown = false;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The form receives key events before the focused control.
            KeyPreview = true;

            // The hooks run before the search below, so buttons they create are wired too.
            DoInitControls();
            SetInterface();

            // The title bar's buttons, found by their names, close and minimize the form.
            foreach (Control button in Controls.Find("btn_close", true))
            {
                // The IsDisposed check keeps a repeated click from calling Close on a form already
                // disposed.
                button.Click += (s, ev) => { if (!IsDisposed) Close(); };
            }
            foreach (Control button in Controls.Find("btn_minimize", true))
            {
                button.Click += (s, ev) => WindowState = FormWindowState.Minimized;
            }

            // Paints anything pending now, before the form is activated.
            Update();

            if (FormBorderStyle == FormBorderStyle.None)
            {
                // A maximized borderless form fills the working area, not the taskbar. X is taken
                // modulo the width of the screen containing (0,0): a working area at X 1920 beside
                // a 1920-wide screen gives 0.
                Rectangle rct = Screen.FromControl(this).WorkingArea;
                rct.X = rct.X % Screen.GetBounds(new Point(0, 0)).Width;
                MaximizedBounds = rct;
            }

            Activate();
        }

        /// <summary>
        /// Called once from OnLoad before SetInterface; empty unless overridden.
        /// </summary>
        protected virtual void DoInitControls()
        {
        }

        /// <summary>
        /// Puts the texts of the current language on the controls; forms call it again when the
        /// language changes.
        /// </summary>
        protected virtual void DoChangeLanguage()
        {
        }
        /// <summary>
        /// Called from OnLoad right after DoInitControls; empty unless overridden.
        /// </summary>
        protected virtual void SetInterface()
        {
        }
        #endregion
    }
}
