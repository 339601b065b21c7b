/// <summary>
/// Ids and constants read through LuaEventType.*.
/// </summary>
public enum LuaEventType
{
    OnUpDownGun = 110,
    OnLeaderGun = 111,
    OnRequestRoomLockTimeStamp = 112,
    OnUpdateRoomUnlockTimeStamp = 113,
    SetPlayerName = 114,
    OnRefreshFightGun = 115,
    OnObtainFightGun = 116,
}
