using System.Drawing;
using System.Windows.Forms;

namespace valtaTia
{
    /// <summary>
    /// The suite's main window. It makes sure the suite's folders exist when it starts.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new Size(800, 560);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            Folder.CheckFolder();
            this.Text = Language.GetString("MainForm.Title");
        }
    }
}
