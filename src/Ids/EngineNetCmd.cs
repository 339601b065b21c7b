/// <summary>
/// Ids read through EngineNetCmd.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EngineNetCmd
{
    CMD_EQUIP_UpdateGoods = 25500,
    CMD_GunRefreshRedPoint = 25501,
}
