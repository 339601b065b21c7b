/// <summary>
/// Ids read through PkgIds.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum PkgIds
{
    MsgESRoomInfoUpdate = 30000,
    MsgESNotifyStartFight = 30001,
}
