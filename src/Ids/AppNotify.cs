/// <summary>
/// Ids and constants read through AppNotify.*.
/// </summary>
public enum AppNotify
{
    /// <summary>
    /// Literal ids are 33200 plus the member's position, e.g. FightRun, the 26th member, is 33225;
    /// an aliased member leaves its number unused.
    /// </summary>
    RefreshAllInterface = 33200,
    RefreshBtnShoot = 33201,
    /// <summary>
    /// Set without a cast, so HallEvent.PICK_AND_EQUIP and the other uncast sources here must be
    /// int constants; sources taken from an enum need the (int) cast used on RefreshBulletAddition.
    /// </summary>
    OnRefreshPicAndThrow = HallEvent.PICK_AND_EQUIP,
    RefreshBulletAddition = (int)UIFightEvent.REFRESH_BulletAddition,
    TouchBabenFirst = 33204,
    GetRedPacket = 33205,
    RefreshBtnPosition = NotifyID.UPDATE_CUSTOMUI,
    Touch_Screen = EventBroadcast.SingleFireForPercent,
    StartThrowGranade = UIToBattleFieldEvent.HandWponToThrow,
    PreviousGun = UIToBattleFieldEvent.PreWpon,
    FightHideBeBanPanel = 33210,
    NextGun = UIToBattleFieldEvent.NextWpon,
    ChangeToWpon = EventBroadcast.TransitionWeapon,
    ShowBackpack = 33213,
    ChangeWeaponCallback = 33214,
    SetSightMaskPanelShowHide = 33215,
    ShowAllSightMaskPanel = 33216,
    FightKneel = EventBroadcast.RunningCrouch,
    FightSlowWalk = EventBroadcast.RunningWalking,
    FightReload = EventBroadcast.ReLoading,
    FightJump = EventBroadcast.RunningJump,
    QuickChangeWeapon = UIToBattleFieldEvent.QuickChangeWpon,
    FightShowSightMask = 33222,
    SetLookTimeScale = EventBroadcast.Fire2,
    PickUpOrDiscarded = EventBroadcast.PickUpWeapon,
    FightRun = 33225,
}
