/*
 * Decodes a team ranking page. The wrapper reads the message id. MsgQTeamRankList then reads the
 * player id, the Success int, the player's team rank, the total team count and a 16-bit entry
 * count, and parses that many QualifyingTeamRankData records in order. Empty slots are dropped but
 * still use up a rank position, and the finished message is queued with MsgSender.
 */
using System;
using System.Collections.Generic;
using CS.Net;
public class NetReceiveQTeamRankList 
{
    public NetReceiveQTeamRankList(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamRankList data = new MsgQTeamRankList(bs, MsgId);
    }
}
public class MsgQTeamRankList : MsgBase
{
    public int PlayerId;
    public int Success;
    public int MyTeamRank;
    public int AllTeamNum;
    public Int16 Length;
    public List<QualifyingTeamRankData> RankList = new List<QualifyingTeamRankData>();
    public MsgQTeamRankList(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        Success = bs.ReadInt();
        MyTeamRank = bs.ReadInt();
        AllTeamNum = bs.ReadInt();
        Length = bs.ReadShort();
        for (int i = 0; i < Length; i++)
        {
            QualifyingTeamRankData t = new QualifyingTeamRankData();
            t.Parse(bs);
            // Rank comes from the slot position, not from how many entries were kept. For example,
            // slots team 5, empty, team 9 give ranks 1 and 3.
            if (t.TeamId > 0)
            { 
                t.Rank = i+1;
                RankList.Add(t);
            }
            
        }
        MsgSender.Instance.AddMsg(this);
    }
}
/// <summary>
/// Rank is not on the wire; MsgQTeamRankList assigns it after Parse returns.
/// </summary>
public class QualifyingTeamRankData : MsgBase
{
    public int TeamId;
    public int HonorId;
    public int KillCount;
    public int HeadCount;
    public int WinTeamCount;
    public int TotalCount;
    public int DieCount;
    public int QualifyingScore;
    public int MemberCount;
    public int MaxCount;
    public String TeamName;
    public int Rank;
    public QualifyingTeamRankData()
    {

    }
    public void Parse(NetBitStream bs)
    {
        TeamId = bs.ReadInt();
        // For an empty slot only the team id is read, and the stream holds none of the other
        // fields for it.
        if (TeamId <= 0)
        {
            return;
        }
        HonorId = bs.ReadInt();
        KillCount = bs.ReadInt();
        HeadCount = bs.ReadInt();
        WinTeamCount = bs.ReadInt();
        TotalCount = bs.ReadInt();
        DieCount = bs.ReadInt();
        QualifyingScore = bs.ReadInt();
        MemberCount = bs.ReadInt();
        MaxCount = bs.ReadInt();
        TeamName = bs.ReadFixLengthString(32);
    }
}
