/*
 * Decodes the e-sports coin balance. Three header ints are skipped and MsgESCoin reads a long. The
 * receiver writes it to the local player's eSportCoin before calling Send, so the stored balance
 * is already updated when Send runs.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[电子竞技货币数量] </summary>
class NetReceiveESCoin
{
    private NetPacket pack;
    public NetReceiveESCoin(NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);

        int iPlayerID = bs.ReadInt();
        int iRank = bs.ReadInt();
        int p_iRankType = bs.ReadInt();

		MsgESCoin msg = new MsgESCoin(bs, msgType);
        GameProData.Inst().player.me.eSportCoin = msg.val;
		msg.Send();
    }
}

class MsgESCoin : MsgBase
{
    public long val;

    private NetBitStream bs;
    private ushort msgid;
    public MsgESCoin(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        val = bs.ReadLong();
    }
}
