using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PriviZo.UILibPlus
{
    public partial class ndLoadingForm : ndGuiForm
    {
        [DllImportAttribute( "user32", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi )]
        public static extern IntPtr GetActiveWindow();

        /// <summary>
        /// The title is applied after InitializeComponent, replacing the designer's default label
        /// text.
        /// </summary>
        public ndLoadingForm( string title )
        {
            // The handler is attached to Load despite its name, so it runs before the form first
            // appears.
            this.Load += ndLoadingForm_Shown;
            InitializeComponent();
            lblTitle.Text = title;
            SetPosition();
        }

        private System.Drawing.Point m_postion;

        /// <summary>
        /// Works out where the form goes: the middle of the window that is active when it is made,
        /// or of the screen when there is none.
        /// </summary>
        private void SetPosition()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            try
            {
                Control owner = Control.FromHandle(GetActiveWindow());
                if (owner != null)
                {
                    area = owner.Bounds;
                }
            }
            catch (EntryPointNotFoundException)
            {
                // No user32 (Mono): the screen is the area.
            }
            catch (DllNotFoundException)
            {
            }
            m_postion = new Point(area.X + (area.Width - this.Width) / 2, area.Y + (area.Height - this.Height) / 2);
        }

        private void ndLoadingForm_Shown(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = m_postion;
        }
        /// <summary>
        /// Write-only; setting it replaces the label text that the constructor set from the title.
        /// </summary>
        public string StatusText
        {
            set
            {
                this.lblTitle.Text = value;
            }
        }
    }
}
