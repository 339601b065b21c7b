/// <summary>
/// Ids and constants read through PkgIds.*.
/// </summary>
public enum PkgIds
{
    MsgESRoomInfoUpdate = 30000,
    MsgESNotifyStartFight = 30001,
}
