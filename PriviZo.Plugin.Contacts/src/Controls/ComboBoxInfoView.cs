/*
 * A contact info view row built around a ComboBox. The label goes to the base view, its validated
 * handler forwards to DoValidated, and Clear only resets IsValueChanged, leaving the combo box
 * contents as they are.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.Plugin.Controls
{
    public class ComboBoxInfoView : ContactInfoView
    {
        private System.Windows.Forms.ComboBox comboBox;
        public ComboBoxInfoView(string label)
            : base(label) {

        }
        public System.Windows.Forms.ComboBox ComboBox
        {
            get { return comboBox; }
        }

        private void textBox_Validated(object sender, EventArgs e)
        {
            DoValidated(sender, e);
        }

        public override void Clear()
        {
            IsValueChanged = false;
        }
    }
}
