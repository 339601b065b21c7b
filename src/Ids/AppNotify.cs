/// <summary>
/// Ids and constants read through AppNotify.*.
/// </summary>
public enum AppNotify
{
    RefreshAllInterface = 33200,
    RefreshBtnShoot = 33201,
    OnRefreshPicAndThrow = 33202,
    RefreshBulletAddition = 33203,
    TouchBabenFirst = 33204,
    GetRedPacket = 33205,
    RefreshBtnPosition = 33206,
    Touch_Screen = 27100,
    StartThrowGranade = 33208,
    PreviousGun = 33209,
    FightHideBeBanPanel = 33210,
    NextGun = 33211,
    ChangeToWpon = 33212,
    ShowBackpack = 33213,
    ChangeWeaponCallback = 33214,
    SetSightMaskPanelShowHide = 33215,
    ShowAllSightMaskPanel = 33216,
    FightKneel = 33217,
    FightSlowWalk = 33218,
    FightReload = 33219,
    FightJump = 33220,
    QuickChangeWeapon = 33221,
    FightShowSightMask = 33222,
    SetLookTimeScale = 33223,
    PickUpOrDiscarded = 33224,
    FightRun = 33225,
}
