/*
 * Handles the battle-start notice. The receiver reads the message id, five ints and a 32-char game
 * name run through GameStaticData.GetNormalName. It then builds MsgESBeginBattle from those values
 * and calls Send. MsgESBeginBattle reads nothing from the stream and only stores the values it is
 * given.
 */
using CS.Net;
using UnityEngine;

/// <summary> 只发给比赛的相关玩家 </summary>
public class NetReceiveESBeginBattle
{
    private NetPacket pack;
    public NetReceiveESBeginBattle(NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);
        int m_GameID = bs.ReadInt();
        int p_iPlayerIDNow = bs.ReadInt();
        int p_iRankNow = bs.ReadInt();
        int m_iRankType = bs.ReadInt();
        int m_iGamePlayer_Count = bs.ReadInt();
        string game = string.Empty;
        bs.ReadCharArray(out game,32);
        game = GameStaticData.GetNormalName(game);
        MsgESBeginBattle msg = new MsgESBeginBattle(msgType,game,m_iRankType, m_iGamePlayer_Count);
        msg.Send();
    }
}

class MsgESBeginBattle : MsgBase
{
    public int leftTime;
    public int matchId;
    public string matchName;
    public MsgESBeginBattle(ushort msgType, string matchName, int matchId, int leftTime)
        : base(msgType)
    {
        this.matchName = matchName;
        this.matchId = matchId;
        this.leftTime = leftTime;
    }
}
