namespace Combat.Enum
{
    public enum ViewerType
    {
        /// <summary>
        /// 无 类型，初始争取类型
        /// </summary>
        None,

        /// <summary>
        /// 第一视角类型 （第一人称）
        /// </summary>
        First,

        /// <summary>
        /// 第三视角类型 （第三人称）
        /// </summary>
        Third,

        /// <summary>
        /// 默认视角类型(legacy)
        /// </summary>
        Default,
        LocalFirst,
        GAMEPLAYERPREFERENCE = None,
    }

    public enum RebornState : byte
    {
        /// <summary>
        /// The underlying type is byte. This state covers a weapon-pack change while the character
        /// is still alive.
        /// </summary>
        CHANGE_WPONPACKGE,  // 更换武器包【还是角色没死】
        /// <summary>
        /// This state and PLAYER_VIEWER apply only after death.
        /// </summary>
        PLAYER_REBORN,      // 重生【已经死亡】
        PLAYER_VIEWER,      // 观战【已经死亡】
        NORMAL,
    }
}
