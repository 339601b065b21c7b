// Packet.ReqShopBuyGoods: the purchase request ReqShopBuyGoods under its packet namespace.
namespace Packet
{
    /// <summary>
    /// The same request NetSendShopBuyGoods writes; UIGiftPanel names it through this namespace.
    /// </summary>
    public class ReqShopBuyGoods : global::ReqShopBuyGoods
    {
    }
}
