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
