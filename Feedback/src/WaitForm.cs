/*
 * Small status window whose label can be updated while the caller keeps working on the UI thread.
 * Its close button is localized and hidden when the form loads.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace Feedback
{
    public partial class WaitForm : Form
    {
        /// <summary>
        /// 状态
        /// </summary>
        public string StatusText
        {
            set
            {
                this.lbl_Status.Text = value;
                // Pumps pending messages so the new text repaints even though the caller is
                // blocking the UI thread.
                Application.DoEvents();
            }
            get
            {
                return this.lbl_Status.Text;
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        public bool CloseButton
        {
            set { this.btnClose.Visible = value; }
            get { return this.btnClose.Visible; }
        }

        public WaitForm()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void WaitForm_Load(object sender, EventArgs e)
        {
            this.btnClose.Text = Language.GetString("Button.Close");
            // Load runs when the form is first shown, so a CloseButton value set before Show is
            // overwritten here.
            this.btnClose.Visible = false;
        }


    }
}
