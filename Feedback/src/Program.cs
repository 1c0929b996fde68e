using System;
using System.Windows.Forms;

namespace Feedback
{
    public static class Program
    {
        /// <summary>
        /// Feedback.exe [phone info file]: the file, kept with Common.Serialize, fills in the
        /// phone's model and version.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            PhoneInfoBase phone = args.Length > 0 ? Common.Deserialize<PhoneInfoBase>(args[0]) : null;
            Application.Run(new FeedbackForm(phone));
        }
    }
}
