/*
 * Decodes a team search result. After the message id, MsgSearchQualifyingTeam reads the player id,
 * the error id and a fixed 32-length name. It then parses five QualifyTeamData records, keeping
 * those with a non-zero team id.
 */
using System;
using System.Collections.Generic;
using CS.Net;
public class NetReceiveSearchQualifyingTeam 
{
    public NetReceiveSearchQualifyingTeam(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgSearchQualifyingTeam data = new MsgSearchQualifyingTeam(bs, MsgId);
    }
}

public class MsgSearchQualifyingTeam : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public String TeamName;
    public List<QualifyTeamData> TeamDatas;
    public MsgSearchQualifyingTeam(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        TeamName = bs.ReadFixLengthString(32);
        TeamDatas = new List<QualifyTeamData>();
        for (int i = 0; i < 5; i++)
        {
            QualifyTeamData data = new QualifyTeamData();
            data.Parse(bs);
            // A negative team id is kept, because only zero marks an empty slot here.
            if (data.TeamId != 0)
                TeamDatas.Add(data);
        }
        MsgSender.Instance.AddMsg(this);
    }
}
