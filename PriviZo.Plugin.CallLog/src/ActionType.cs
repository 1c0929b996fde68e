namespace PriviZo.Plugin
{
    /// <summary>
    /// 事件类型
    /// </summary>
    enum ActionType
    {
        /// <summary>
        /// Starts at 1, so Import is 2, Delete 3, and default 0 names none.
        /// </summary>
        Export=1,//导出
        Import,//导入
        Delete //删除
    }
}
