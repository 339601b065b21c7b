/*
 * Decodes the honor shop refresh reply. The wrapper opens the packet and reads the message id with
 * TOID. MsgHonorShopRefresh then reads a single error code before queuing itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 收到荣勋商店刷新消息
/// </summary>
public class NetReceiveHonorShopRefresh
{
    public NetReceiveHonorShopRefresh(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgHonorShopRefresh tmpMsg = new MsgHonorShopRefresh(zReader, msgid);

    }
}
public class MsgHonorShopRefresh : MsgBase
{
    public int ErrorId;
    public MsgHonorShopRefresh(NetBitStream bs, ushort msgid) : base(msgid)
    {
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
