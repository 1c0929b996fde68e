/*
 * Carries the ContactInfoView whose edit box lost focus, for ValidatedHander subscribers.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// InfoView 在离开编辑框使用的事件参数类。
    /// </summary>
    public class ValidatedEventArgs : EventArgs
    {
        #region 构造方法
        /// <summary>
        /// 构造方法带参版本。
        /// </summary>
        /// <param name="infoView">事件传入的参数。</param>
        public ValidatedEventArgs(ContactInfoView infoView)
        {
            // Stored as given, null included; handlers can replace it through the setter.
            _infoView = infoView;
        }
        #endregion

        #region 公有属性
        /// <summary>
        /// 获取或设置 InfoView。
        /// </summary>
        public ContactInfoView InfoView
        {
            get { return _infoView; }
            set { this._infoView = value; }
        }
        #endregion

        #region 变量
        private ContactInfoView _infoView;
        #endregion
    }
}
