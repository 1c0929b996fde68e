/*
 * A property-grid editor that asks for a drop-down edit style. It builds a borderless list box,
 * and clicking that list closes the drop-down through the stored editor service. lstSkin_Click
 * calls edSvc directly, so edSvc must already be set when the list is clicked. The editor also
 * exposes the editor registered for images and a property-name string through internal getters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace PriviZo.Plugin
{
    public class RowIndexEditor : UITypeEditor
    {
        public RowIndexEditor()
        {
            lstSkin = new System.Windows.Forms.ListBox();
            lstSkin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lstSkin.Click += new EventHandler(lstSkin_Click);
        }

        private void lstSkin_Click(object sender, EventArgs e)
        {
            edSvc.CloseDropDown();
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        private List<int> rowIndexValue;
        private IWindowsFormsEditorService edSvc;
        private System.Windows.Forms.ListBox lstSkin;

        /// <summary>
        /// Looks up the UITypeEditor registered for System.Drawing.Image once for each instance,
        /// while the field initializers run.
        /// </summary>
        protected UITypeEditor rowEditor =
                            (UITypeEditor)TypeDescriptor.GetEditor(
                                typeof(System.Drawing.Image),
                                typeof(UITypeEditor));

        protected string parentImageListProperty = "Parent";

        internal UITypeEditor RowEditor { get { return rowEditor; } }
        internal string ParentImageListProperty { get { return parentImageListProperty; } }
    }
}
