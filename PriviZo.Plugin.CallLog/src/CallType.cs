namespace PriviZo.Plugin
{
    /// <summary>
    /// 呼叫类型
    /// </summary>
    public enum CallType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All=0,
        /// <summary>
        /// 呼出
        /// </summary>
        CallOut=1,
        /// <summary>
        /// 呼出未接
        /// </summary>
        CallOutFail=2,
        /// <summary>
        /// 呼入
        /// </summary>
        CallIn=3,
        /// <summary>
        /// 未接
        /// </summary>
        CallInFail=4
    }
}
