namespace Combat.Controller
{
    /// <summary>
    /// 战斗控制器类型
    /// </summary>
    public enum ECtrlType
    {
        /// <summary>
        /// 玩家类型
        /// </summary>
        Player,

        /// <summary>
        /// BOT类型
        /// </summary>
        BOTPlayer,

        /// <summary>
        /// 怪物类型
        /// </summary>
        RaidMon,

        /// <summary>
        /// 无人机类型
        /// </summary>
        UAV,
    }

    /// <summary>
    /// 内部事件通知接口
    /// </summary>
    public interface ICombatInternalNotify
    {
        /// <summary>
        /// Notification keys are ushort, which matches the underlying type of the ushort event
        /// enums.
        /// </summary>
        EventNotifyBase<ushort> notify { get; }
    }
}
