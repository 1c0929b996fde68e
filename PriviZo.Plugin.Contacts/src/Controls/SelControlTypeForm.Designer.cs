namespace PriviZo.Plugin.Controls
{
    public partial class SelControlTypeForm
    {
        /// <summary>
        /// Four choices, one a control type, in a group; OK keeps the chosen type, Cancel does not.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            System.Windows.Forms.RadioButton[] choices = { this.radioButton1, this.radioButton2, this.radioButton3, this.radioButton4 };
            for (int i = 0; i < choices.Length; i++)
            {
                ControlType kind = (ControlType)i;
                choices[i].Text = kind.ToString();
                choices[i].Location = new System.Drawing.Point(16, 20 + i * 24);
                choices[i].AutoSize = true;
                this.groupBox1.Controls.Add(choices[i]);
            }
            this.radioButton1.Checked = true;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Size = new System.Drawing.Size(200, 124);
            this.groupBox1.Text = "#控件类型";
            this.button1.Location = new System.Drawing.Point(56, 146);
            this.button1.Text = "#确定";
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Click += (s, e) => this.type = (ControlType)System.Array.FindIndex(choices, c => c.Checked);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.Location = new System.Drawing.Point(137, 146);
            this.button2.Text = "#取消";
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(224, 182);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelControlTypeForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
