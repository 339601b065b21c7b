/// <summary>
/// Ids and constants read through EventBroadcast.*.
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
