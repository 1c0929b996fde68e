using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using FeedbackService;

namespace Feedback
{
    /// <summary>
    /// The feedback form: a question with the sender's contact details and the phone's model and
    /// version. Sending shows WaitForm until the service answers, then the answer.
    /// </summary>
    public class FeedbackForm : Form
    {
        /// <summary>
        /// ItemCode and ItemName go to the service as its itemCode and itemName, and name this
        /// program to the service.
        /// </summary>
        private const int ItemCode = 1;
        private const string ItemName = "PhoneSuite";

        private readonly PhoneInfoBase phone;
        private TextBox txtQuestion;
        private TextBox txtName;
        private TextBox txtPhone;
        private TextBox txtEmail;
        private TextBox txtModel;
        private TextBox txtVersion;
        private Button btnSend;
        private TableLayoutPanel layout;

        public FeedbackForm(PhoneInfoBase phone)
        {
            this.phone = phone;
            InitializeComponent();
            // If the phone is none of these three kinds, model and version stay empty for the user
            // to type.
            if (phone is AndroidPhoneInfo)
            {
                txtModel.Text = ((AndroidPhoneInfo)phone).ProductModel;
                txtVersion.Text = ((AndroidPhoneInfo)phone).FirmwareVersion;
            }
            else if (phone is WmPhoneInfo)
            {
                txtModel.Text = ((WmPhoneInfo)phone).Trademark;
                txtVersion.Text = ((WmPhoneInfo)phone).WMVersion;
            }
            else if (phone is IPhoneInfo)
            {
                txtModel.Text = ((IPhoneInfo)phone).SysInfo;
                txtVersion.Text = ((IPhoneInfo)phone).FirmwareVersion;
            }
        }

        private TextBox AddRow(string key, int height)
        {
            // Only rows taller than 24 are multiline, so the question box (120) wraps and the
            // 22-high rows stay single-line.
            TextBox box = new TextBox { Dock = DockStyle.Fill, Multiline = height > 24, Height = height, Name = "txt" + key };
            layout.Controls.Add(new Label { Text = Language.GetString("Feedback.Label." + key), AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.txtQuestion = AddRow("Question", 120);
            this.txtName = AddRow("Name", 22);
            this.txtPhone = AddRow("Phone", 22);
            this.txtEmail = AddRow("Email", 22);
            this.txtModel = AddRow("Model", 22);
            this.txtVersion = AddRow("Version", 22);
            this.btnSend = new Button { Text = Language.GetString("Feedback.Button.Send"), Name = "btnSend", AutoSize = true };
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.layout.Controls.Add(new Label());
            this.layout.Controls.Add(this.btnSend);
            this.Controls.Add(this.layout);
            this.ClientSize = new Size(460, 360);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Language.GetString("Feedback.Text");
        }

        private static string LocalAddress()
        {
            // The first IPv4 address of this host is sent. IPv6 addresses are skipped, and with no
            // IPv4 address the result is an empty string.
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address.ToString();
                }
            }
            return string.Empty;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            WaitForm wait = new WaitForm();
            wait.Show(this);
            wait.StatusText = Language.GetString("Feedback.Message.Sending");
            IPhoneInfo iPhone = phone as IPhoneInfo;
            // The call runs on the UI thread and returns the id. The iTunes version goes only for
            // an IPhoneInfo and is empty for other phones.
            int id = new ServiceHelper().SubmitQuestionFeedbackInfo(ItemCode, ItemName, Environment.UserName, txtModel.Text, Application.ProductVersion,
                txtVersion.Text, txtName.Text, txtPhone.Text, txtEmail.Text, txtQuestion.Text, LocalAddress(), iPhone == null ? string.Empty : iPhone.ITunesVersion, null);
            // An id above zero counts as accepted and is the first argument to the sent message.
            // Zero or below shows the failure text.
            wait.StatusText = id > 0 ? string.Format(Language.GetString("Feedback.Message.Sent"), id) : Language.GetString("Feedback.Message.Failed");
            // The close button is offered once the answer is on the wait form.
            wait.CloseButton = true;
        }
    }
}
