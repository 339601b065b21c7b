/// <summary>
/// Ids read through LuaEventType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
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
