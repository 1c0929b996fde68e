namespace PriviZo.Plugin
{
    /// <summary>
    /// 搜索类型
    /// </summary>
    enum SearchType
    {
        /// <summary>
        /// 号码
        /// </summary>
        Number,
        /// <summary>
        /// 名字
        /// </summary>
        Name,
        /// <summary>
        /// 号码和名字
        /// </summary>
        All
    }
}
