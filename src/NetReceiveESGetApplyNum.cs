/*
 * Decodes the e-sports sign-up count. After the message id, three ints are read and discarded to
 * reach the body. MsgESGetApplyNum then reads matchId and num as ints, and the receiver calls
 * Send.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[报名人数] </summary>
class NetReceiveESGetApplyNum
{
    private NetPacket pack;
    public NetReceiveESGetApplyNum(NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);
        int iGameID = bs.ReadInt();
        int iRank = bs.ReadInt();
        int m_iRankType = bs.ReadInt();
		MsgESGetApplyNum msg = new MsgESGetApplyNum(bs, msgType);
		msg.Send();
    }
}

class MsgESGetApplyNum : MsgBase
{
    public int matchId;
    public int num;

    private NetBitStream bs;
    private ushort msgid;
    public MsgESGetApplyNum(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        matchId = bs.ReadInt();
        num = bs.ReadInt();
    }
}
