/*
 * Decodes the e-sports reward claim. The receiver skips three header ints and lets MsgESGetReward
 * parse the body. It stores the message in DataManagerES.msgGetRewardCache and sets State to
 * EESState.End before calling Send, so both are in place when Send runs.
 */
using System;
using CS.Net;
using UnityEngine;

/// <summary> 接收[领取电子竞技奖励] </summary>
public class NetReceiveESGetReward
{
    private NetPacket pack;
    public NetReceiveESGetReward(NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);
        int m_GameID = bs.ReadInt();
        int p_iPlayerIDNow = bs.ReadInt();
        int p_iRankNow = bs.ReadInt();
        MsgESGetReward msg = new MsgESGetReward(bs, msgType);
        GameProData.Inst().DataManagerES.msgGetRewardCache = msg;
        GameProData.Inst().DataManagerES.State = EESState.End;
		msg.Send();
        Debug.LogError(">>>>NetReceiveESGetReward,rewards->" + msg.rewards.Length);
    }
}

public class MsgESGetReward : MsgBase
{
    public int rank;
    public int matchId;
    public int matchType;
    public string matchName;
    public DateTime timeMatchBegin;
    public ItemReward[] rewards;
    public int hon;

    private NetBitStream bs;
    private ushort msgid;
    public MsgESGetReward(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        // The wire order is match id, type, 32-char name, begin time, rank, honor, then a
        // ushort-counted reward list. Rank comes after the time even though it is declared first.
        matchId = bs.ReadInt();
        matchType = bs.ReadInt();
        bs.ReadCharArray(out matchName,32);
        matchName = GameStaticData.GetNormalName(matchName);
        // The begin time arrives as a 32-bit Unix value and is converted by GTool.UnixToDateTime.
        int m_TimeBegin = bs.ReadInt();
        timeMatchBegin = GTool.UnixToDateTime(m_TimeBegin);
        rank = bs.ReadInt();
        hon = bs.ReadInt();
        int num = bs.ReadUShort();
        rewards = new ItemReward[num];
        for (int i = 0; i < num; i++)
        {
            int id = bs.ReadInt();
            int count = bs.ReadInt();
            rewards[i] = new ItemReward(id,count);
        }
    }
}

/// <summary>
/// ItemReward is a struct, so each array slot holds its id and count by value.
/// </summary>
public struct ItemReward
{
    public int id;
    public int count;

    public ItemReward(int id,int count)
    {
        this.id = id;
        this.count = count;
    }
}
