/// <summary>
/// Ids read through EventBroadcast.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventBroadcast
{
    SingleFireForPercent = 27100,
    ReLoading = 27101,
    PickUpWeapon = 27102,
    ThrowWeapon = 27103,
    RunningJump = 27104,
    RunningCrouch = 27105,
    RunningWalking = 27106,
    TransitionWeapon = 27107,
    RefreshFightRunData = 27108,
    ShowEvent = 27109,
    Fire2 = 27110,
    KickLeg = 27111,
}
