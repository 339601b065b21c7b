/// <summary>
/// Ids and constants read through ENotifyEvent.*.
/// </summary>
public enum ENotifyEvent
{
    /// <summary>
    /// SyncType is ushort-based, so the (int) cast is required; OnHandlerFireBack ends up equal to
    /// Sync_DoDamage.
    /// </summary>
    OnHandlerFireBack = (int)Combat.Enum.SyncType.DoDamage,
    RefreshHpState = 28201,
    AI_Reload = 28202,
    AI_Crouch = 28203,
    AI_StandUp = 28204,
    BeAttack = 28205,
    FightSound = 28206,
    OnRefreshPublicRank = (int)UIFightEvent.REFRESH_RoundData,
    RefreshPlayerRank = 28208,
    OpenOrCloseMoveCamera = 28209,
    LockCamera = 28210,
    /// <summary>
    /// ShowResult equals EventID.RoundOver (69) and OwnerDie equals EventConst.PlayDeadSound
    /// (26102). As ints these collide, so one switch cannot list both names of a pair as cases.
    /// </summary>
    ShowResult = EventDefineing.OpenResultWindowFromServer,
    RefreshRemainSacke = 28212,
    OwnerDie = EventDefineing.SelfDie,
    OnLimitFire = (int)Combat.Enum.InternalEvent.CTRL_Die,
    ControlFace = (int)Combat.Enum.InternalEvent.Trig_SkinInactive,
    DieCameraAnim = 28216,
    ResetFaceAndPrivacyView = EventDefineing.SelfReborn,
    SetFirstPerspective = (int)UIFightEvent.REFRESH_ObserverPerspectiveBy,
    DieAnim = EventEnum.PLAYER_DIE,
    GetThird = CombatEvent.SKIN_PERSON_THIRD,
    TimeNotice = 28221,
    SetPlayerGod = EventEnum.EFFECT_SET_GOD,
    /// <summary>
    /// AddBuff here is 178, while EventID.AddBuff is 39; the two are different ids.
    /// </summary>
    AddBuff = 178,
}
