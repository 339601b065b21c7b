/*
 * Skips the message id and three header ints, then leaves the rest of the stream to
 * MsgESTodayIncomeList and calls Send on the result.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[今日竞技收入] </summary>
class NetReceiveESGetTodayIncomeList
{
    private NetPacket pack;
    public NetReceiveESGetTodayIncomeList(NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);

        int p_iPlayerID = bs.ReadInt();
        int p_iRank = bs.ReadInt();
        int p_iRankType = bs.ReadInt();

		MsgESTodayIncomeList msg = new MsgESTodayIncomeList(bs, msgType);
		msg.Send();
    }
}
