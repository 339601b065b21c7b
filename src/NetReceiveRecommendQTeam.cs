/*
 * Decodes a list of recommended teams. After the message id, MsgRecommendQTeam reads the player id
 * and error id, then parses five QualifyTeamData records. It keeps only those with a non-zero team
 * id and then queues itself.
 */
using System;
using System.Collections.Generic;
using CS.Net;
public class NetReceiveRecommendQTeam 
{
    public NetReceiveRecommendQTeam(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgRecommendQTeam data = new MsgRecommendQTeam(bs, MsgId);
    }
}

public class MsgRecommendQTeam : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public List<QualifyTeamData> TeamDatas;
    public MsgRecommendQTeam(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        
        TeamDatas = new List<QualifyTeamData>();
        // The packet always holds five slots. If two of them are filled, TeamDatas ends with two
        // entries.
        for (int i = 0; i < 5; i++)
        {
            QualifyTeamData data = new QualifyTeamData();
            data.Parse(bs);
            if(data.TeamId != 0)
                TeamDatas.Add(data);
        }
        MsgSender.Instance.AddMsg(this);
    }
}


public class QualifyTeamData : DataBase
{
    public int TeamId;
    public int TeamIcon;
    public int KillNum;
    public int HeadShot;
    public int WinNum;
    public int TotalNum;
    public int DieNum;
    public int Score;
    public int MemberCount;
    public int MaxMemberCount;
    public String TeamName;
    public QualifyTeamData() { }

    /// <summary>
    /// Always reads the whole record, ten ints and a fixed 32-length name, even when TeamId is 0.
    /// Empty slots therefore take the same space as filled ones.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        
        TeamId = bs.ReadInt();
        TeamIcon = bs.ReadInt();
        KillNum = bs.ReadInt();
        HeadShot = bs.ReadInt();
        WinNum = bs.ReadInt();
        TotalNum = bs.ReadInt();
        DieNum = bs.ReadInt();
        Score = bs.ReadInt();
        MemberCount = bs.ReadInt();
        MaxMemberCount = bs.ReadInt();
        TeamName = bs.ReadFixLengthString(32);
    }
}
