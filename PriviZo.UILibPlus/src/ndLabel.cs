using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
    /// <summary>
    /// A label with an icon that can be hidden and an optional text shadow.
    /// </summary>
    public class ndLabel : Label
    {
        private Image m_IconImage;
        private bool m_HideImage;
        private bool m_Shadow;

        public bool ndAutoSize
        {
            get { return this.AutoSize; }
            set { this.AutoSize = value; }
        }

        public Image ndIconImage
        {
            get { return m_IconImage; }
            set { m_IconImage = value; this.Image = m_HideImage ? null : value; }
        }

        public ContentAlignment ndIconImageAlign
        {
            get { return this.ImageAlign; }
            set { this.ImageAlign = value; }
        }

        public bool ndHideImage
        {
            get { return m_HideImage; }
            set { m_HideImage = value; this.Image = value ? null : m_IconImage; }
        }

        public bool ndShadow
        {
            get { return m_Shadow; }
            set { m_Shadow = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_Shadow && this.Text.Length > 0)
            {
                Rectangle shadow = this.ClientRectangle;
                shadow.Offset(1, 1);
                TextRenderer.DrawText(e.Graphics, this.Text, this.Font, shadow, Color.FromArgb(96, Color.Black), TextFormatFlags.WordBreak);
            }
            base.OnPaint(e);
        }
    }
}
