/// <summary>
/// Ids read through Protocol.*: BUY_ITEM_REPLY is the shop-buy reply packet (7402, NetReceiveShopBuyGoods), the MsgType its
/// MsgShopBuyGoods is broadcast under.
/// </summary>
public enum Protocol : ushort
{
    BUY_ITEM_REPLY = 7402,
}
