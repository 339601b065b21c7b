/// <summary>
/// Builds a purchase request with message id 7401, writes five ints from ReqShopBuyGoods in a fixed
/// order, encodes the header after the payload and sends it through PhotonTool.clinet.
/// </summary>
public class NetSendShopBuyGoods
{
	//============================================C->N===============================================
    public NetSendShopBuyGoods(ReqShopBuyGoods msg)
    {
        CS.Net.NetBitStream bit = new CS.Net.NetBitStream();
        
        bit.BeginWrite(7401);
        bit.WriteInt(msg.UserId);
        bit.WriteInt(msg.GoodsId);
        bit.WriteInt(msg.GoodsCount);
        bit.WriteInt(msg.CashCouponId);
        bit.WriteInt(msg.Price);
        //定版UDP协议用的消息头长度
        bit.EncodeHeader();
        PhotonTool.clinet.Send(bit, 0);
    }
}

/// <summary>
/// Plain holder of the five values NetSendShopBuyGoods writes.
/// </summary>
public class ReqShopBuyGoods
{
	public int UserId;
	public int GoodsId;
	public int GoodsCount;
	public int CashCouponId;
	public int Price;
}
