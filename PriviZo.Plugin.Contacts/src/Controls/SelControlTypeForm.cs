/*
 * A dialog with four radio buttons in a group box and two buttons, used for picking a control type
 * that callers read back through ControlType. Both button handlers only call Close and set no
 * DialogResult, so the two buttons behave the same. ControlType is read-only and returns whatever
 * the type field currently holds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PriviZo.Plugin.Controls
{
    public partial class SelControlTypeForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton radioButton4;
        private ControlType type;
        public SelControlTypeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the type field as it stands; this property has no setter.
        /// </summary>
        public ControlType ControlType
        {
            get { return type; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
