/*
 * Defines a WinForms button built on PictureBox that paints itself from images. Three state images
 * (leave, hover and down) feed one current background field. The mouse handlers swap which image
 * is current and invalidate. OnPaint then stretches that image through a split pattern taken from
 * ndSplit, and lays an optional icon, a trailing "more" image, optional on-button tooltip text and
 * the main text over it. When the icon holds its place it shrinks the box the text is written
 * into. Most setters call InvalidateEx, which also repaints the parent's area under the button so
 * the transparent background is redrawn.
 */
namespace PriviZo.UILibPlus
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System;

    /// <summary>
    /// Click is the event the designer wires on double-click. The button declares no events of its
    /// own and relies on the inherited Click.
    /// </summary>
    [DefaultEvent("Click")]
    public class ndButton : PictureBox
    {
        /// <summary>
        /// Win32 extended window style added in CreateParams. It has the window painted after the
        /// siblings beneath it, which lets the transparent BackColor show what lies behind.
        /// </summary>
        private const int WS_EX_TRANSPARENT = 0x20;
        /// <summary>
        /// Backing field for both AutoSize and ndAutoSize. It starts true, but the constructor
        /// switches it off after clearing the images.
        /// </summary>
        private bool m_AutoSize = true;
        private bool m_IconHoldPlace = true;
        /// <summary>
        /// The image OnPaint actually draws. The three state setters and the mouse handlers decide
        /// which image it points at. When it is null, no background is drawn.
        /// </summary>
        private Image m_imgBackImage;
        private Image m_imgMouseDown;
        private Image m_imgMouseHover;
        private Image m_imgMouseLeave;
        private Image m_imgIcon;
        /// <summary>
        /// Optional marker drawn near the right edge, and only while ndIconMore is true.
        /// </summary>
        private Image imgMore;
        private ContentAlignment m_IconImageAlign = ContentAlignment.MiddleCenter;
        private bool m_ShowMoreIcon;
        /// <summary>
        /// Offsets Width1, Height1, Width2 and Height2 that OnPaint uses to keep the image edges
        /// unscaled. The whole value is replaced whenever ndSplit is set.
        /// </summary>
        private ndGuiSplitStructure m_Split = new ndGuiSplitStructure(0, 0, 0, 0);
        /// <summary>
        /// Shared by Text and ndText, so setting either one changes the other.
        /// </summary>
        private string m_Text = "";
        private ContentAlignment m_TextAlign = ContentAlignment.MiddleCenter;
        private Color m_TextColor = Color.White;
        private string m_ToolTip = "";
        private Color m_ToolTipColor = Color.FromArgb(0x7a, 0x75, 0x75);
        /// <summary>
        /// Created in the constructor at 9 points from the control's font family.
        /// </summary>
        private Font m_ToolTipFont;
        private bool m_ToolTipShowOnButton;
        /// <summary>
        /// Must exist before ndToolTip is set, because that setter calls SetToolTip on it. The
        /// constructor creates it before any such call.
        /// </summary>
        private ToolTip m_ToolTipControl;

        /// <summary>
        /// Each image setter runs ReSetSize while m_AutoSize is still true. With all three images
        /// null, ReSetSize only invalidates. ndAutoSize is then turned off, so a new button keeps
        /// its designer size until auto sizing is enabled again.
        /// </summary>
        public ndButton()
        {
            // 使用双缓冲绘制
            SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);

            // 默认不设置背景图片
            ndImageMouseHover = null;
            ndImageMouseDown = null;
            ndImageMouseLeave = null;
            // Works together with WS_EX_TRANSPARENT in CreateParams so the parent shows through
            // wherever no image is drawn.
            this.BackColor = Color.Transparent;

            // 默认不自动设置大小
            ndAutoSize = false;

            // 默认的四个方向切割
            ndSplit = "3,3,3,3";

            // 默认的ToolTip
            this.m_ToolTipFont = new Font(Font.FontFamily, 9, FontStyle.Regular);
            this.m_ToolTipControl = new ToolTip();
            // Registers the current, empty tooltip text. Later changes go through ndToolTip.
            this.m_ToolTipControl.SetToolTip(this, this.ndToolTip);

            // 3种事件都需要
            this.MouseDown += new MouseEventHandler(this.ndButton_MouseDown);
            // No MouseUp handler is attached. After a press, the down image stays until the
            // pointer leaves, or until it moves with the left button released, which brings back
            // the hover image.
            this.MouseLeave += new EventHandler(this.ndButton_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.ndButton_MouseMove);
        }

        /// <summary>
        /// Adds WS_EX_TRANSPARENT to the style WinForms reads when it creates the window handle, so
        /// the style is part of each handle created for this control.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // 如果需要背景透明必须这样设定
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_TRANSPARENT;
                return cp;
            }
        }

        /// <summary>
        /// 执行绘画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The drawing order below sets the layering: background first, then icon, then the
            // more image, then tooltip text, with the main text on top.
            base.OnPaint(e);

            Graphics g = e.Graphics;

            // 画背景--图片--，采用3*3
            if (m_imgBackImage != null)
            {
                // 根据是否可用选择图片
                Image _imgTemp = this.Enabled ? m_imgBackImage : GraphicSupport.GetDisabledImage(m_imgBackImage);
                // With Width1 or Width2 zero, the image is cut into top, middle and bottom bands
                // stretched to the full width. Otherwise, with Height1 or Height2 zero, it is cut
                // into left, middle and right columns stretched to the full height. Otherwise it
                // is cut into nine parts: corners copied at their own size, edges stretched along
                // one axis and the middle along both. Example with 3,3,3,3, a 20x20 image and a
                // 100x30 control: the top edge copies source x 3 to 17 (14 pixels) into 94 pixels
                // at x 3, and the middle maps 14x14 to 94x24.
                if (m_Split.Width1 == 0 || m_Split.Width2 == 0) // 说明需要竖切
                {
                    //图片：上
                    g.DrawImage(_imgTemp, new Rectangle(0, 0, this.ClientRectangle.Width, m_Split.Height1), new Rectangle(0, 0, _imgTemp.Width, m_Split.Height1), GraphicsUnit.Pixel);
                    //图片：中
                    g.DrawImage(_imgTemp, new Rectangle(0, m_Split.Height1, this.ClientRectangle.Width, this.ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)), new Rectangle(0, m_Split.Height1, _imgTemp.Width, (_imgTemp.Height - (m_Split.Height1 + m_Split.Height2))), GraphicsUnit.Pixel);
                    //图片：下
                    g.DrawImage(_imgTemp, new Rectangle(0, this.ClientRectangle.Height - m_Split.Height2, this.ClientRectangle.Width, m_Split.Height2), new Rectangle(0, _imgTemp.Height - m_Split.Height2, _imgTemp.Width, m_Split.Height2), GraphicsUnit.Pixel);
                }
                else if (m_Split.Height1 == 0 || m_Split.Height2 == 0) // 说明需要横切
                {
                    //图片：左
                    g.DrawImage(_imgTemp, new Rectangle(0, 0, m_Split.Width1, this.ClientRectangle.Height), new Rectangle(0, 0, m_Split.Width1, _imgTemp.Height), GraphicsUnit.Pixel);
                    //图片：中
                    g.DrawImage(_imgTemp, new Rectangle(m_Split.Width1, 0, this.ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2), this.ClientRectangle.Height), new Rectangle(m_Split.Width1, 0, _imgTemp.Width - (m_Split.Width1 + m_Split.Width2), _imgTemp.Height), GraphicsUnit.Pixel);
                    //图片：右
                    g.DrawImage(_imgTemp, new Rectangle(this.ClientRectangle.Width - m_Split.Width2, 0, m_Split.Width2, this.ClientRectangle.Height), new Rectangle(_imgTemp.Width - m_Split.Width2, 0, m_Split.Width2, _imgTemp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    //图片：左上
                    g.DrawImage(_imgTemp, new Rectangle(0, 0, m_Split.Width1, m_Split.Height1), new Rectangle(0, 0, m_Split.Width1, m_Split.Height1), GraphicsUnit.Pixel);
                    //图片：上
                    g.DrawImage(_imgTemp, new Rectangle(m_Split.Width1, 0, this.ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height1), new Rectangle(m_Split.Width1, 0, _imgTemp.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height1), GraphicsUnit.Pixel);
                    //图片：右上
                    g.DrawImage(_imgTemp, new Rectangle(this.ClientRectangle.Width - m_Split.Width2, 0, m_Split.Width2, m_Split.Height1), new Rectangle(_imgTemp.Width - m_Split.Width2, 0, m_Split.Width2, m_Split.Height1), GraphicsUnit.Pixel);
                    //图片：左
                    g.DrawImage(_imgTemp, new Rectangle(0, m_Split.Height1, m_Split.Width1, this.ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)), new Rectangle(0, m_Split.Height1, m_Split.Width1, (_imgTemp.Height - (m_Split.Height1 + m_Split.Height2))), GraphicsUnit.Pixel);
                    //图片：中
                    g.DrawImage(
                        _imgTemp,
                        new Rectangle(
                        m_Split.Width1,
                        m_Split.Height1,
                        this.ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2),
                        this.ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)
                        ),
                        new Rectangle(
                        m_Split.Width1,
                        m_Split.Height1,
                        _imgTemp.Width - (m_Split.Width1 + m_Split.Width2),
                        (_imgTemp.Height - (m_Split.Height1 + m_Split.Height2))
                        ),
                        GraphicsUnit.Pixel);
                    //图片：右
                    g.DrawImage(_imgTemp, new Rectangle(this.ClientRectangle.Width - m_Split.Width2, m_Split.Height1, m_Split.Width2, this.ClientRectangle.Height - (m_Split.Height1 + m_Split.Height2)), new Rectangle(_imgTemp.Width - m_Split.Width2, m_Split.Height1, m_Split.Width2, (_imgTemp.Height - (m_Split.Height1 + m_Split.Height2))), GraphicsUnit.Pixel);
                    //图片：下左
                    g.DrawImage(_imgTemp, new Rectangle(0, this.ClientRectangle.Height - m_Split.Height2, m_Split.Width1, m_Split.Height2), new Rectangle(0, _imgTemp.Height - m_Split.Height2, m_Split.Width1, m_Split.Height2), GraphicsUnit.Pixel);
                    //图片：下
                    g.DrawImage(_imgTemp, new Rectangle(m_Split.Width1, this.ClientRectangle.Height - m_Split.Height2, this.ClientRectangle.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height2), new Rectangle(m_Split.Width1, _imgTemp.Height - m_Split.Height2, _imgTemp.Width - (m_Split.Width1 + m_Split.Width2), m_Split.Height2), GraphicsUnit.Pixel);
                    //图片：下右
                    g.DrawImage(_imgTemp, new Rectangle(this.ClientRectangle.Width - m_Split.Width2, this.ClientRectangle.Height - m_Split.Height2, m_Split.Width2, m_Split.Height2), new Rectangle(_imgTemp.Width - m_Split.Width2, _imgTemp.Height - m_Split.Height2, m_Split.Width2, m_Split.Height2), GraphicsUnit.Pixel);
                }
            }

            //画左右手边的图标
            int iTextMoveWidthLeft = 0;
            int iTextMoveWidthRight = 0;
            // Top starts at 1, so the text box begins one pixel down even without an icon.
            int iTextMoveHeightTop = 1;
            int iTextMoveHeightBottom = 0;
            // The four offsets stay zero apart from that top pixel unless an icon is set and holds
            // its place.
            if (ndIconImage != null)
            {
                // Gets the icon position from GraphicSupport.GetPointAligned, passing the icon
                // size, the whole client area, 4 for each side and ndIconImageAlign.
                Point ptTempLocation = GraphicSupport.GetPointAligned(ndIconImage.Size, new Point(0, 0), new Size(this.ClientRectangle.Width, this.ClientRectangle.Height), 4, 4, 4, 4, ndIconImageAlign);
                Image VTemp = this.Enabled ? ndIconImage : GraphicSupport.GetDisabledImage(ndIconImage);
                // The icon is drawn at its own pixel size and is never stretched.
                g.DrawImage(VTemp, ptTempLocation.X, ptTempLocation.Y, VTemp.Width, VTemp.Height);
                // The icon pushes the text aside only with ndIconHoldPlace; otherwise the text may
                // overlap it.
                if (ndIconHoldPlace)
                {
                    // MiddleCenter has no case, so a centered icon never moves the text. Example:
                    // a 16-pixel-wide icon at MiddleLeft gives a left offset of 21, so the text
                    // box starts at x 21 and is 21 pixels narrower.
                    switch (ndIconImageAlign)
                    {
                        case ContentAlignment.BottomCenter:
                            iTextMoveHeightBottom += VTemp.Height;
                            break;
                        case ContentAlignment.BottomLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.TopLeft:
                            iTextMoveWidthLeft += VTemp.Width + 5;
                            break;
                        case ContentAlignment.BottomRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.TopRight:
                            iTextMoveWidthRight += VTemp.Width + 5;
                            break;
                        case ContentAlignment.TopCenter:
                            iTextMoveHeightTop += VTemp.Height;
                            break;
                    }
                }
            }

            // 绘制更多显示的图片
            if (ndIconMore && (imgMore != null))
            {
                // The image's right edge sits 7 pixels in from the client edge, and it is centered
                // vertically: an 8x8 image on a 100x30 button lands at x 85, y 11. It adds nothing
                // to the text offsets.
                g.DrawImage(imgMore, this.ClientRectangle.Width - imgMore.Width - 7, (this.ClientRectangle.Height - imgMore.Height) / 2);
            }


            // 如果有文字就画文字
            int iTextHeight = (int)g.MeasureString(ndText, ndTextFont).Height;
            int iToolTipTextHeitht = 0;
            // On-button tooltip text appears only when ndShowToolTipOnButton is set and the
            // tooltip is not blank after trimming.
            if (ndShowToolTipOnButton && ndToolTip.Trim().Length > 0)
            {
                //计算button上的tooltip的高度
                iToolTipTextHeitht = (int)g.MeasureString(ndToolTip, ndToolTipFont).Height;
                // Uses ndTextAlign like the main text, with the same left, top and width. Its box
                // is taller than the available height by the main text height plus 1, and the main
                // text box is shortened by the tooltip height less 3. With client height 40, no
                // icon, text height 18 and tooltip height 15, the tooltip box is 39+18+1 = 58 high
                // and the main text box 39+3-15 = 27.
                GraphicSupport.WriteText(
                        g,
                        ndToolTip,
                        ndToolTipFont,
                        this.Enabled,
                        ndTextAlign,
                        ndToolTipColor,
                        iTextMoveWidthLeft,
                        iTextMoveHeightTop,
                        (this.ClientRectangle.Width - (iTextMoveWidthLeft + iTextMoveWidthRight)),
                        ((this.ClientRectangle.Height - (iTextMoveHeightTop + iTextMoveHeightBottom)))+iTextHeight+1
                        );
            }

            //绘制大文字
            GraphicSupport.WriteText(
                    g,
                    ndText,
                    ndTextFont,
                    this.Enabled,
                    ndTextAlign,
                    ndTextColor,
                    iTextMoveWidthLeft,
                    iTextMoveHeightTop,
                    (this.ClientRectangle.Width - (iTextMoveWidthLeft + iTextMoveWidthRight)),
                    ((this.ClientRectangle.Height - (iTextMoveHeightTop + iTextMoveHeightBottom))+3 -iToolTipTextHeitht)
                    );

        }

        /// <summary>
        /// 需要为指定的图片加上指定的文字
        /// </summary>
        public string Text
        {
            // Redefines Text on m_Text rather than the control's own text, so the value set here
            // is what OnPaint draws through ndText.
            get
            {
                return this.m_Text;
            }
            set
            {
                this.m_Text = value;
                InvalidateEx();
            }
        }

        /// <summary>
        /// Backing field for ndRight. The painting and sizing code here does not read it.
        /// </summary>
        private PriviZo.AutoScale.AlignStyle m_ndRight;

        /// <summary>
        /// The resting background image, as ndImageMouseLeave.
        /// </summary>
        public Image ndBackImage
        {
            // Alias of ndImageMouseLeave, so setting it also makes it the current background and
            // reruns ReSetSize.
            get { return this.ndImageMouseLeave; }
            set { this.ndImageMouseLeave = value; }
        }

        /// <summary>
        /// The picture on the button, drawn as its icon.
        /// </summary>
        public Image ndImage
        {
            // Alias of ndIconImage; setting it repaints through InvalidateEx.
            get { return this.ndIconImage; }
            set { this.ndIconImage = value; }
        }

        public DockStyle ndDockStyle
        {
            // Plain pass-throughs to Dock, Margin and Padding that request no repaint. OnPaint
            // lays out from ClientRectangle and fixed pixel values, not from Padding.
            get { return this.Dock; }
            set { this.Dock = value; }
        }

        public Padding ndMargins
        {
            get { return this.Margin; }
            set { this.Margin = value; }
        }

        public Padding ndPadding
        {
            get { return this.Padding; }
            set { this.Padding = value; }
        }

        public PriviZo.AutoScale.AlignStyle ndRight
        {
            get { return m_ndRight; }
            set { m_ndRight = value; }
        }

        public Image ndImageMore
        {
            get
            {
                // Setting this alone shows nothing until ndIconMore is true.
                return imgMore;
            }
            set
            {
                imgMore = value;
                InvalidateEx();
            }
        }

        /// <summary>
        /// 图片切割需要的数字
        /// </summary>
        [Category("PriviZo 属性"), Description("背景图片的切割位置（Width1,Height1,Width2,Height2）")]
        public string ndSplit
        {
            get
            {
                return m_Split.GetString;
            }
            set
            {
                // Parsing is left to the ndGuiSplitStructure constructor. The Description gives
                // the expected order as Width1,Height1,Width2,Height2.
                this.m_Split = new ndGuiSplitStructure(value);
                InvalidateEx();
            }
        }

        /// <summary>
        /// 非鼠标状态下的图片
        /// </summary>
        [Category("PriviZo 属性"), Description("鼠标离开后显示的图片")]
        public Image ndImageMouseLeave
        {
            get
            {
                return m_imgMouseLeave;
            }
            set
            {
                this.m_imgMouseLeave = value;
                // Unlike the hover and down images, the leave image always becomes the current
                // background, even while the pointer is over the button or pressing it.
                this.m_imgBackImage = value;
                this.ReSetSize();
            }
        }

        /// <summary>
        /// 鼠标移上去的状态下对象图片
        /// </summary>
        [Category("PriviZo 属性"), Description("鼠标移到按钮上时显示的图片")]
        public Image ndImageMouseHover
        {
            get
            {
                return m_imgMouseHover;
            }
            set
            {
                this.m_imgMouseHover = value;
                // The hover image becomes the current background only if none is set yet, as when
                // it is assigned before any leave image.
                if (m_imgBackImage == null)
                {
                    m_imgBackImage = value;
                }
                this.ReSetSize();
            }
        }

        /// <summary>
        /// 鼠标按下时的对象图片
        /// </summary>
        [Category("PriviZo 属性"), Description("鼠标按下时显示的图片")]
        public Image ndImageMouseDown
        {
            get
            {
                return this.m_imgMouseDown;
            }
            set
            {
                this.m_imgMouseDown = value;
                // The same fallback as the hover setter: it fills the current background only
                // while that is null.
                if (this.m_imgBackImage == null)
                {
                    this.m_imgBackImage = value;
                }
                this.ReSetSize();
            }
        }

        /// <summary>
        /// 是否根据现有的图片自动调整按钮的大小
        /// </summary>
        [Category("PriviZo 属性"), Description("是否根据图片大小自动调整按钮大小")]
        [Browsable(true)]
        public bool ndAutoSize
        {
            get
            {
                return m_AutoSize;
            }
            set
            {
                // Turning auto sizing on resizes the button at once through ReSetSize.
                m_AutoSize = value;
                this.ReSetSize();
            }
        }

        /// <summary>
        /// 是否根据现有的图片自动调整按钮的大小
        /// </summary>
        [Category("PriviZo 属性"), Description("是否根据图片大小自动调整按钮大小")]
        [Browsable(true)]
        public bool AutoSize
        {
            get
            {
                return m_AutoSize;
            }
            set
            {
                m_AutoSize = value;
                this.ReSetSize();
            }
        }

        /// <summary>
        /// 按钮上的文字
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮文字")]
        public string ndText
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
                InvalidateEx();
            }
        }

        /// <summary>
        /// 按钮上文字的字体
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮文字字体"), Browsable(true)]
        public Font ndTextFont
        {
            get
            {
                // Maps to the control's Font. The tooltip font took its family from this in the
                // constructor, but changing it later leaves ndToolTipFont as it is.
                return this.Font;
            }
            set
            {
                this.Font = value;
                InvalidateEx();
            }
        }

        /// <summary>
        /// 按钮上文字的颜色
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮文字颜色")]
        public Color ndTextColor
        {
            get
            {
                return this.m_TextColor;
            }
            set
            {
                this.m_TextColor = value;
                InvalidateEx();
            }
        }

        /// <summary>
        /// 文字在对象上的对其方式
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮文字对齐方式")]
        public ContentAlignment ndTextAlign
        {
            get
            {
                return m_TextAlign;
            }
            set
            {
                m_TextAlign = value;
                InvalidateEx();
            }
        }

        /// <summary>
        /// 绘制在按钮上的小图标图片
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮上小图标的图片")]
        public Image ndIconImage
        {
            get
            {
                return m_imgIcon;
            }
            set
            {
                this.m_imgIcon = value;
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// 绘制在按钮上的小图标位置
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮上小图标的对齐方式")]
        public ContentAlignment ndIconImageAlign
        {
            get
            {
                return m_IconImageAlign;
            }
            set
            {
                this.m_IconImageAlign = value;
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// 是否为图片的绘制占位
        /// </summary>
        public bool ndIconHoldPlace
        {
            get
            {
                return m_IconHoldPlace;
            }
            set
            {
                this.m_IconHoldPlace = value;
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// 是否显示更多表示图标
        /// </summary>
        public bool ndIconMore
        {
            get
            {
                return m_ShowMoreIcon;
            }
            set
            {
                this.m_ShowMoreIcon = value;
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// 按钮的提示文字，是否需要同时显示在按钮上，由ndShowToolTipOnButton控制
        /// </summary>
        public string ndToolTip
        {
            get
            {
                return m_ToolTip;
            }
            set
            {
                this.m_ToolTip = value;
                // Updates only the hover tooltip and requests no repaint, so on-button tooltip
                // text shows the new value at the next paint.
                this.m_ToolTipControl.SetToolTip(this, value);
            }
        }

        /// <summary>
        /// 显示在按钮上的提示文字颜色，仅在允许在按钮上显示提示文本的时候有效
        /// </summary>
        [Category("PriviZo 属性"), Description("显示在按钮上的提示文字颜色，仅在允许在按钮上显示提示文本的时候有效")]
        public Color ndToolTipColor
        {
            get
            {
                return m_ToolTipColor;
            }
            set
            {
                m_ToolTipColor = value;
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// 显示在按钮上的提示文字字体，仅在允许在按钮上显示提示文本的时候有效
        /// </summary>
        [Category("PriviZo 属性"), Description("显示在按钮上的提示文字字体，仅在允许在按钮上显示提示文本的时候有效"), Browsable(true)]
        public Font ndToolTipFont
        {
            get
            {
                return m_ToolTipFont;
            }
            set
            {
                m_ToolTipFont = value;
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// 是否在按钮上显示提示文字
        /// </summary>
        public bool ndShowToolTipOnButton
        {
            get
            {
                return m_ToolTipShowOnButton;
            }
            set
            {
                m_ToolTipShowOnButton = value;
                this.InvalidateEx();
            }
        }

        // -----------------------------------------------以下是事件处理-------------------------------------------------

        private void MainForm_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
            if (this.ndAutoSize && m_imgBackImage != null)
            {
                // With auto sizing on, this snaps the size back to whichever image is current.
                this.Size = m_imgBackImage.Size;
            }
        }

        private void ndButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Falls back to the leave image when no down image is set.
            this.m_imgBackImage = ndImageMouseDown != null ? ndImageMouseDown : ndImageMouseLeave;
            this.Invalidate();
        }

        private void ndButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving restores the resting image whatever state was current.
            this.m_imgBackImage = ndImageMouseLeave;
            Invalidate();
        }

        private void ndButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover is applied only while the left button is not held, so a drag keeps the down
            // image. It is also skipped when the hover image is already current, which avoids
            // repainting on every move.
            if ((e.Button != MouseButtons.Left) && !ReferenceEquals(this.m_imgBackImage, ndImageMouseHover))
            {
                this.m_imgBackImage = ndImageMouseHover != null ? ndImageMouseHover : ndImageMouseLeave;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 当设置或原有的内容改变的时候，需要重新设置大小
        /// </summary>
        private void ReSetSize()
        {
            // 是否需要根据原先的按钮图像自动确定对象的大小
            if (this.ndAutoSize)
            {
                // Size priority is leave, then hover, then down. With none set, the size stays as
                // it is.
                if (this.ndImageMouseLeave != null)
                {
                    this.Size = this.ndImageMouseLeave.Size;
                }
                else if (this.ndImageMouseHover != null)
                {
                    this.Size = this.ndImageMouseHover.Size;
                }
                else if (this.ndImageMouseDown != null)
                {
                    this.Size = this.ndImageMouseDown.Size;
                }
            }
            // Invalidates only this control, not the parent area as InvalidateEx does.
            this.Invalidate();
        }
        /// <summary>
        /// 强制调用重新绘制
        /// </summary>
        public void InvalidateEx()
        {
            this.Invalidate();
            if (this.Parent != null)
            {
                // Covers the button's bounds and the parent's children, so the parent redraws what
                // shows through the transparent background.
                this.Parent.Invalidate(new Rectangle(this.Location, this.Size), true);
            }
        }
    }
}
