namespace Combat.Enum
{
    /// <summary>
    /// 动画状态Mix表
    /// </summary>
    public enum AnimatorStateMacType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 常规冲锋枪
        /// </summary>
        CommomSubmachineGun,
    }
}
