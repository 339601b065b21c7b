/*
 * Decodes today's e-sports income. After the message id, the player id, rank and rank type ints
 * are skipped. MsgEsTodayIncome then reads diamond before coin as two ints, and the receiver calls
 * Send.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[今日竞技收入] </summary>
class NetReceiveESGetTodayIncome
{
    private NetPacket pack;
	public NetReceiveESGetTodayIncome( NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);

        int p_iPlayerID = bs.ReadInt();
        int p_iRank = bs.ReadInt();
        int p_iRankType = bs.ReadInt();

		MsgEsTodayIncome msg = new MsgEsTodayIncome(bs, msgType);
		msg.Send();
    }
}

public class MsgEsTodayIncome : MsgBase
{
    private NetBitStream bs;
    private ushort msgid;
    public int diamond;
    public int coin;

    public MsgEsTodayIncome(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        diamond = bs.ReadInt();
        coin = bs.ReadInt();
    }
}
