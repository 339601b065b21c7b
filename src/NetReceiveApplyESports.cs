/*
 * Decodes the e-sports sign-up result. After the message id, three header ints are read into
 * locals only to move the stream past them. MsgApplyESports then reads result, matchId and
 * propLimit, and the receiver calls Send on it.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[报名结果] </summary>
public class NetReceiveApplyESports
{
    private NetPacket pack;
    public NetReceiveApplyESports(NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0; 
		bs.TOID(out msgType);

        int m_GameID = bs.ReadInt();
        int p_iPlayerIDNow = bs.ReadInt();
        int p_iRankNow = bs.ReadInt();

		MsgApplyESports msg = new MsgApplyESports(bs, msgType);
        msg.Send();
    }
}

class MsgApplyESports : MsgBase
{
    public int result;
    public int matchId;
    public int propLimit;

    private NetBitStream bs;
    private ushort msgid;
    public MsgApplyESports(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        result = bs.ReadInt();
        matchId = bs.ReadInt();
        propLimit = bs.ReadInt();
    }
}
