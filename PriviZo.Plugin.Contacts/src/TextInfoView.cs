/*
 * Acts as a ContactInfoView for text entries, holding a TextViewChildCollection and a row count (1
 * by default). TextViewChildCollection.DoAdd hands each child's TextBox to this view through
 * AddChildBox. Text box validation is forwarded to DoValidated, and any value change sets the
 * inherited IsValueChanged flag.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace PriviZo.Plugin
{
    public partial class TextInfoView : ContactInfoView
    {    
        /// <summary>
        /// Exposed with Content serialization so the designer writes out each child.
        /// </summary>
        private TextViewChildCollection childs;
        private int textHeight;
        /// <summary>
        /// Read-only through RowCount.
        /// </summary>
        private int rowCount = 1;

        private bool isSetDefaut;
                
        #region 事件
        #region 内部事件响应
        private void textBox_Validated(object sender, EventArgs e)
        {       
            // Passes the original sender, the text box, through unchanged.
            DoValidated(sender, e);            
        }

        private void textBox_ValueChanged(object sender, EventArgs e)
        {
            // Sets the flag to true through the base class's protected setter; nothing here sets
            // it back to false.
            IsValueChanged = true;
        }
        #endregion
        #endregion        
       
        #region 公有属性

        /// <summary>
        /// 起始布局方法。
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        }
        /// <summary>
        /// 获取或设置TextBox行数。
        /// </summary>
        [Description("TextBox 行数。")]
        [Category("ContactInfoView")]
        public int RowCount
        {
            get { return rowCount; }
        }

        /// <summary>
        /// 获取TextViewChildInfo 成员描述集。
        /// </summary>
        [Description("TextViewChildInfo 成员描述集。")]
        [Category("ContactInfoView")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]       
        public TextViewChildCollection Childs
        {
            get { return childs; }
        }        
        #endregion          
    }  
}
