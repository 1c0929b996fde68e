using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PriviZo.UILibPlus
{
    public partial class ndProgressForm : ndGuiForm
    {
        public bool Cancelable
        {
            get
            {
                return m_Cancelable;
            }
        }

        public bool ShowSubProgress
        {
            get
            {
                return m_ShowSubProgress;
            }
        }

        /// <summary>
        /// Both flags default to true before the controls are built; nothing shown here ever
        /// changes them afterwards.
        /// </summary>
        public ndProgressForm()
        {
            m_ShowSubProgress = true;
            m_Cancelable = true;
            InitializeComponent();
            InitControls();
        }

        /// <summary>
        /// These backing fields are read only through the read-only Cancelable and ShowSubProgress
        /// properties.
        /// </summary>
        private bool m_ShowSubProgress;
        private bool m_Cancelable;

        private void InitControls()
        {
        }

        /// <summary>
        /// Both counts are long; forSub picks whether the sub-progress row or the main row is the
        /// target.
        /// </summary>
        public void SetProgress(long total, long completed, string text, bool forSub)
        {
        }

        public void ShowProgress()
        {
        }

        public void CloseProgress()
        {
        }
    }
}
