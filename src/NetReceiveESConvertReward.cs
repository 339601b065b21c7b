/*
 * Decodes the item received for exchanging e-sports coins. The receiver skips one player id int
 * after the message id. MsgESConvertReward then reads result and itemId as two ints, and the
 * receiver calls Send.
 */
using CS.Net;
using UnityEngine;

/// <summary> 兑换竞技币获得的兑换物品id </summary>
public class NetReceiveESConvertReward
{
    private NetPacket pack;
    public NetReceiveESConvertReward(NetPacket pack)
    {
        this.pack = pack;

		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);


        int p_iPlayerID = bs.ReadInt();

		MsgESConvertReward msg = new MsgESConvertReward(bs, msgType);
		msg.Send();
    }
}

class MsgESConvertReward : MsgBase
{
    public int result;
    public int itemId;

    private NetBitStream bs;
    private ushort msgid;
    public MsgESConvertReward(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        result = bs.ReadInt();
		itemId = bs.ReadInt();
	}
}
