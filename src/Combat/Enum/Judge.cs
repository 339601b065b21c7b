using System;

namespace Combat.Enum
{
    /// <summary>
    /// 自动化
    /// </summary>
    public enum Judge : byte
    {
        /// <summary>
        /// 无测试
        /// </summary>
        None,

        /// <summary>
        /// 自动化测试
        /// </summary>
        Judge,

        /// <summary>
        /// 自动化测试
        /// </summary>
        JudgeTest,
        Combat,
        Laser,
    }
}
