using System;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Item 删除事件参数类。
    /// </summary>
    public class ItemRemoveEventArgs : EventArgs
    {
        #region 构造方法
        /// <summary>
        /// 构造方法无参版本。
        /// </summary>
        public ItemRemoveEventArgs()
        {
        }

        /// <summary>
        /// 构造方法带参版本。
        /// </summary>        
        /// <param name="kindKey">分类关键字。</param>
        /// <param name="itemKey">Item 关键字。</param>
        /// <param name="itemText">Item 名称。</param>        
        public ItemRemoveEventArgs(string kindKey, string itemKey, string itemText)
        {
         
            // Identifies the removed item by group key and item key. The text is only for display.
            this._kindKey = kindKey;
            this._itemKey = itemKey;                       
            this._itemText = itemText;            
        }
        #endregion
                
        #region 公有方法
        /// <summary>
        /// 获取或设置分类关键字。
        /// </summary>
        public string KindKey
        {
            get { return this._kindKey; }
            // Handlers can rewrite these keys, and whoever raised the event sees the changed
            // values afterwards.
            set { this._kindKey = value; }
        }

        /// <summary>
        /// 获取或设置 Item 关键字。
        /// </summary>
        public string ItemKey
        {
            get { return this._itemKey; }
            set { this._itemKey = value; }
        }

        /// <summary>
        /// 获取或设置 Item 显示信息。
        /// </summary>
        public string ItemText
        {
            get { return this._itemText; }
            set { this._itemText = value; }
        }
        #endregion

        #region 变量
        private string _kindKey;
        private string _itemKey;        
        private string _itemText;        
        #endregion
    }  
}
