using Combat.Enum;

namespace Combat.Game
{
    /// <summary>
    /// 角色状态
    /// </summary>
    internal enum EActState
    {
        /// <summary>
        /// 待机
        /// </summary>
        Idle = 0,
        /// <summary>
        /// 巡逻（没有目标则巡逻）
        /// </summary>
        LookRound = 1,
        /// <summary>
        /// 移动到地方
        /// </summary>
        MoveToTar = 2,
    }
}
