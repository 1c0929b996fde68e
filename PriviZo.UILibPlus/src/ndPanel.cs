using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
    /// <summary>
    /// A panel that draws a background image by its size mode: as it is, stretched, cut in nine by
    /// ndSplit, or fitted (AutoSize: cut in nine when ndSplit is set, else stretched).
    /// </summary>
    public class ndPanel : Panel
    {
        public enum ndSizeMode
        {
            normal,
            Stretch,
            Schema3x3,
            AutoSize
        }

        private Image m_BackgroundImage;
        private ndGuiSplitStructure m_Split = new ndGuiSplitStructure(0, 0, 0, 0);
        private ndSizeMode m_SizeMode = ndSizeMode.normal;

        public ndPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image ndBackgroundImage
        {
            get { return m_BackgroundImage; }
            set { m_BackgroundImage = value; this.Invalidate(); }
        }

        public string ndSplit
        {
            get { return m_Split.GetString; }
            set { m_Split = new ndGuiSplitStructure(value); this.Invalidate(); }
        }

        public ndSizeMode SizeMode
        {
            get { return m_SizeMode; }
            set { m_SizeMode = value; this.Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (m_BackgroundImage == null)
            {
                return;
            }
            ndSizeMode mode = m_SizeMode;
            if (mode == ndSizeMode.AutoSize)
            {
                mode = m_Split.Width1 + m_Split.Height1 + m_Split.Width2 + m_Split.Height2 > 0 ? ndSizeMode.Schema3x3 : ndSizeMode.Stretch;
            }
            switch (mode)
            {
                case ndSizeMode.Stretch:
                    e.Graphics.DrawImage(m_BackgroundImage, this.ClientRectangle);
                    break;
                case ndSizeMode.Schema3x3:
                    GraphicSupport.DrawSplitImage(e.Graphics, m_BackgroundImage, this.ClientRectangle, m_Split.Width1, m_Split.Height1, m_Split.Width2, m_Split.Height2);
                    break;
                default:
                    e.Graphics.DrawImage(m_BackgroundImage, 0, 0, m_BackgroundImage.Width, m_BackgroundImage.Height);
                    break;
            }
        }
    }
}
