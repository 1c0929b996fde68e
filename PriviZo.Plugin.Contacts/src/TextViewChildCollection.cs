using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace PriviZo.Plugin
{
    /// <summary>
    /// TextViewChildInfo 成员集合类。
    /// </summary>
    [Editor("PriviZo.Plugin.TextViewChildCollectionEditor", (typeof(System.Drawing.Design.UITypeEditor)))]
    public class TextViewChildCollection : ContactCollectionBase<TextViewChildInfo>
    {
        #region 构造方法
        /// <summary>
        /// 构造方法带参版本。
        /// </summary>
        /// <param name="view">TextInfoView 对象。</param>
        public TextViewChildCollection(TextInfoView view)
        {
            // A back-reference so that items can reach the row that owns them. Null is stored
            // without being checked.
            this.view = view;
        }
        #endregion

        #region 公有属性
        /// <summary>
        /// 获取 TextInfoView 对象。
        /// </summary>
        public TextInfoView View
        {
            get { return view; }
        }

        /// <summary>
        /// A child's text box goes on its row.
        /// </summary>
        protected override void DoAdd(TextViewChildInfo item)
        {
            item.Parent = this;
            view.AddChildBox(item.TextBox);
        }
       #endregion

        #region 变量
        private TextInfoView view;
        #endregion
    }
}
