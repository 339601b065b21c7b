/// <summary>
/// Ids read through MSGPacketID.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MSGPacketID
{
    SHOPTOGUN = 30100,
    SHOP_UPDATE_TIMELIMIT = 30101,
}
