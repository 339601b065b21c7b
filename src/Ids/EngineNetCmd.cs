/// <summary>
/// Ids and constants read through EngineNetCmd.*.
/// </summary>
public enum EngineNetCmd
{
    CMD_EQUIP_UpdateGoods = 25500,
    CMD_GunRefreshRedPoint = 25501,
}
