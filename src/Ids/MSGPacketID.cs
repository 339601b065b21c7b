/// <summary>
/// Ids and constants read through MSGPacketID.*.
/// </summary>
public enum MSGPacketID
{
    SHOPTOGUN = 7304,
    SHOP_UPDATE_TIMELIMIT = 7402,
}
