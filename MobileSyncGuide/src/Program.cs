using System;
using System.Windows.Forms;

namespace MobileSyncGuide
{
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new GuideForm());
        }
    }
}
