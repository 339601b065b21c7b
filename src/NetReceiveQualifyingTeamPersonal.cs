/*
 * Decodes a team's full record together with its members. The wrapper reads the message id.
 * MsgQualifyingTeamPersonalData then reads the team id, the honor id, six stat ints and a fixed
 * 32-length name, followed by ProxyQualifyingTeam.Instance.MaxMember member slots. Slots with no
 * player are dropped, and the message is queued once all slots are read.
 */
using System;
using System.Collections.Generic;
using CS.Net;

public class NetReceiveQualifyingTeamPersonal 
{
    public NetReceiveQualifyingTeamPersonal(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQualifyingTeamPersonalData data = new MsgQualifyingTeamPersonalData(bs, MsgId);
    }
}
public class MsgQualifyingTeamPersonalData : MsgBase
{
    public int PlayerId;
    public int TeamId;
    public int HonorId;
    public int KillCount;
    public int HeadCount;
    public int WinTeamCount;
    public int TotalCount;
    public int DieCount;
    public int QualifyingScore;
    public String TeamName;
    public List<QualifyTeamMemberData> PersonDatas;
    public MsgQualifyingTeamPersonalData(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        TeamId = bs.ReadInt();
        HonorId = bs.ReadInt();
        KillCount = bs.ReadInt();
        HeadCount = bs.ReadInt();
        WinTeamCount = bs.ReadInt();
        TotalCount = bs.ReadInt();
        DieCount = bs.ReadInt();
        QualifyingScore = bs.ReadInt();
        TeamName = bs.ReadFixLengthString(32);
        PersonDatas = new List<QualifyTeamMemberData>();
        // The slot count comes from MaxMember, not from the packet, so it must equal the number of
        // slots the packet holds.
        for (int i = 0; i < ProxyQualifyingTeam.Instance.MaxMember; i++)
        {
            QualifyTeamMemberData data = new QualifyTeamMemberData();
            data.Parse(bs);
            if(data.PlayerId <= 0)continue;
            PersonDatas.Add(data);
        }
        
        MsgSender.Instance.AddMsg(this);
    }
}
public class QualifyTeamMemberData : DataBase
{
    public int PlayerId;
    public int job;
    public int Level;
    public int PMLevel;
    public String MemberName;
    public int icon ;
    public int countryID;
    public int skinID;
    public int IsGM;//是否是GM账号：0:普通玩家，1:GM账号
    public QualifyTeamMemberData() { }


    public override Int32 GetId()
    {
        return PlayerId;
    }

    public void Parse(NetBitStream bs)
    {
        PlayerId = bs.ReadInt();
        // An empty slot carries only its player id, and the other member fields are not read for
        // it. For example, a slot id of 0 leaves job, level and name at their defaults.
        if(PlayerId <= 0)return;
        job = bs.ReadInt();
        icon = bs.ReadInt();
        Level = bs.ReadInt();
        PMLevel = bs.ReadInt();
        MemberName = bs.ReadFixLengthString(32);
        countryID = bs.ReadInt();
        skinID = bs.ReadInt();
        // IsGM is one byte on the wire, stored in an int.
        IsGM = bs.ReadByte();
    }
}
