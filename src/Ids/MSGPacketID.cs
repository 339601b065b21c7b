/// <summary>
/// Ids and constants read through MSGPacketID.*.
/// </summary>
public enum MSGPacketID
{
    SHOPTOGUN = 30100,
    SHOP_UPDATE_TIMELIMIT = 30101,
}
