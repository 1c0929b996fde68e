using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.UILibPlus
{
    /// <summary>
    /// A two-column layout: Panel1 on the left (Panel1Width wide) over the thin Panel3, and on the
    /// right Panel2 over the status bar PanelStatus, which shows a left and a right status text.
    /// </summary>
    public class ndLayoutContainer : Control
    {
        private const int StatusHeight = 23;
        private readonly Panel m_Panel1 = new Panel();
        private readonly Panel m_Panel2 = new Panel();
        private readonly Panel m_Panel3 = new Panel();
        private readonly Panel m_PanelStatus = new Panel();
        private readonly Label m_StatusLeft = new Label();
        private readonly Label m_StatusRight = new Label();
        private int m_Panel1Width = 200;

        public ndLayoutContainer()
        {
            m_StatusLeft.Dock = DockStyle.Left;
            m_StatusLeft.AutoSize = true;
            m_StatusRight.Dock = DockStyle.Right;
            m_StatusRight.AutoSize = true;
            m_StatusLeft.TextAlign = m_StatusRight.TextAlign = ContentAlignment.MiddleLeft;
            m_StatusLeft.BackColor = m_StatusRight.BackColor = Color.Transparent;
            m_PanelStatus.Controls.Add(m_StatusRight);
            m_PanelStatus.Controls.Add(m_StatusLeft);
            this.Controls.AddRange(new Control[] { m_Panel1, m_Panel2, m_Panel3, m_PanelStatus });
        }

        public Panel Panel1 { get { return m_Panel1; } }
        public Panel Panel2 { get { return m_Panel2; } }
        public Panel Panel3 { get { return m_Panel3; } }
        public Panel PanelStatus { get { return m_PanelStatus; } }

        public bool Button1 { get; set; }
        public bool Button2 { get; set; }
        public bool Button3 { get; set; }
        public bool Button4 { get; set; }
        public bool Button1Enabled { get; set; }
        public bool Button2Enabled { get; set; }
        public bool Button3Enabled { get; set; }
        public bool Button4Enabled { get; set; }
        public bool InfoPanelVisible { get; set; }
        public string ndInfoTitle { get; set; }

        public int Panel1Width
        {
            get { return m_Panel1Width; }
            set { m_Panel1Width = value; this.PerformLayout(); }
        }

        public string ndStatusLeft
        {
            get { return m_StatusLeft.Text; }
            set { m_StatusLeft.Text = value; }
        }

        public string ndStatusRight
        {
            get { return m_StatusRight.Text; }
            set { m_StatusRight.Text = value; }
        }

        public Image ndStatusRightIcon
        {
            get { return m_StatusRight.Image; }
            set { m_StatusRight.Image = value; m_StatusRight.ImageAlign = ContentAlignment.MiddleLeft; }
        }

        public bool ndStatusRightVisible
        {
            get { return m_StatusRight.Visible; }
            set { m_StatusRight.Visible = value; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle area = this.DisplayRectangle;
            int left = System.Math.Min(m_Panel1Width, area.Width);
            m_Panel1.Bounds = new Rectangle(area.Left, area.Top, left, area.Height - 1);
            m_Panel3.Bounds = new Rectangle(area.Left, area.Bottom - 1, left, 1);
            m_Panel2.Bounds = new Rectangle(area.Left + left + 1, area.Top, area.Width - left - 1, area.Height - StatusHeight);
            m_PanelStatus.Bounds = new Rectangle(area.Left + left + 1, area.Bottom - StatusHeight, area.Width - left - 1, StatusHeight);
        }
    }
}
