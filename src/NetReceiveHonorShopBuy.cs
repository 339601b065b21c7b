/*
 * Decodes the honor shop purchase reply into MsgHonorShopBuy. The wrapper reads the message id
 * first. The message then reads an error code, a shop id and a server id in sequence.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 荣勋商店收到购买消息
/// </summary>
public class NetReceiveHonorShopBuy
{
    public NetReceiveHonorShopBuy(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgHonorShopBuy tmpMsg = new MsgHonorShopBuy(zReader, msgid);

    }
    
}
public class MsgHonorShopBuy : MsgBase
{
    public int ErrorId;
    public int ShopId;
    public int ServerId;
    public MsgHonorShopBuy(NetBitStream bs, ushort msgid) : base(msgid)
    {
        ErrorId = bs.ReadInt();
        ShopId = bs.ReadInt();
        ServerId = bs.ReadInt();
        // Queuing comes after all three reads, so the object handed to MsgSender already has every
        // field set.
        MsgSender.Instance.AddMsg(this);
    }
}
