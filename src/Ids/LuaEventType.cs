/// <summary>
/// Ids and constants read through LuaEventType.*.
/// </summary>
public enum LuaEventType
{
    OnUpDownGun = 0,
    OnLeaderGun = 1,
    OnRequestRoomLockTimeStamp = 2,
    OnUpdateRoomUnlockTimeStamp = 3,
    SetPlayerName = 4,
    OnRefreshFightGun = 5,
    OnObtainFightGun = 6,
}
