/// <summary>
/// Ids and constants read through AppNotify.*.
/// </summary>
public enum AppNotify
{
    RefreshAllInterface = 33200,
    RefreshBtnShoot = 33201,
    OnRefreshPicAndThrow = (int)HallEvent.PICK_AND_EQUIP,
    RefreshBulletAddition = (int)UIFightEvent.REFRESH_BulletAddition,
    TouchBabenFirst = 33204,
    GetRedPacket = 33205,
    RefreshBtnPosition = (int)NotifyID.UPDATE_CUSTOMUI,
    Touch_Screen = (int)EventBroadcast.SingleFireForPercent,
    StartThrowGranade = (int)UIToBattleFieldEvent.HandWponToThrow,
    PreviousGun = (int)UIToBattleFieldEvent.PreWpon,
    FightHideBeBanPanel = 33210,
    NextGun = (int)UIToBattleFieldEvent.NextWpon,
    ChangeToWpon = (int)EventBroadcast.TransitionWeapon,
    ShowBackpack = 33213,
    ChangeWeaponCallback = 33214,
    SetSightMaskPanelShowHide = 33215,
    ShowAllSightMaskPanel = 33216,
    FightKneel = (int)EventBroadcast.RunningCrouch,
    FightSlowWalk = (int)EventBroadcast.RunningWalking,
    FightReload = (int)EventBroadcast.ReLoading,
    FightJump = (int)EventBroadcast.RunningJump,
    QuickChangeWeapon = (int)UIToBattleFieldEvent.QuickChangeWpon,
    FightShowSightMask = 33222,
    SetLookTimeScale = (int)EventBroadcast.Fire2,
    PickUpOrDiscarded = (int)EventBroadcast.PickUpWeapon,
    FightRun = 33225,
}
