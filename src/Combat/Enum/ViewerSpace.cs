namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum ViewerSpace
    {
        /// <summary>
        /// 无类型
        /// </summary>
        None,

        /// <summary>
        /// 世界滑动
        /// </summary>
        World,

        /// <summary>
        /// 自身滑动
        /// </summary>
        Self,
    }
}
