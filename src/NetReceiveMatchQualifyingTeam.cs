/*
 * Decodes the qualifying team roster. MsgGetTeamQualifyingData reads a user id, the team id, a
 * ushort mode id and a one-byte team state. It then parses five QualifyMemberData records in
 * sequence and queues itself with MsgSender. QualifyMemberData.Parse reads one member and is also
 * used by the invite, chat and match-info messages here. Its field order therefore has to match
 * every packet that embeds a member.
 */
using CS.Net;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 排位赛队伍编队数据
/// </summary>
public class NetReceiveMatchQualifyingTeam
{
    public NetReceiveMatchQualifyingTeam(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgGetTeamQualifyingData tmpMsg =
            new MsgGetTeamQualifyingData(zReader, msgid);

    }
}

public class MsgGetTeamQualifyingData : MsgBase
{
    public int UserId; //玩家id
    public int QualifyTeamId; //排位赛队伍id
    public int ModeId;
    public int QualifyTeamState; //排位赛队伍状态
    public List<QualifyMemberData> PersonDatas;

    public MsgGetTeamQualifyingData(NetBitStream bs, ushort msgid) : base(msgid) {
        UserId = bs.ReadInt();
        QualifyTeamId = bs.ReadInt();
        ModeId = bs.ReadUShort();
        QualifyTeamState = bs.ReadByte();
        PersonDatas = new List<QualifyMemberData>();
        // Five records are read whatever the team size, because no count is read from the packet.
        // Empty slots still consume a full record.
        for (int i = 0; i < 5; ++i) {
            QualifyMemberData tmpReceive = new QualifyMemberData();
            tmpReceive.Parse(bs);
            PersonDatas.Add(tmpReceive);
        }
        MsgSender.Instance.AddMsg(this);
    }

    public void Debugggg() {
    }
}



public class QualifyMemberData {
    public int PlayerId; //玩家id
    public string PlayerName;  //玩家名字
    public int OrderId; //排序号
    public int playerLV; //玩家等级
    public int playerVipLv;//玩家vip等级
    public int State; //成员状态
    public int Master;//队长身份
    public int TeamId;//团队id
    public int Qualifyingfraction;//排位赛分数
    public int ModeId;  //个人模式
    public int IsOnline; //是否在线
    public int OfflineTime; //离线时间
    public int icon; //头像Id
    public int skin; //玩家皮肤Id
    public int coutryID; //国家
    public int IsGM; //是否为GM
    /// <summary>
    /// Wire order differs from declaration order: icon follows OrderId, and IsGM comes before
    /// coutryID. Byte and ushort reads are widened into int fields. The name is a fixed-length
    /// string read of 32.
    /// </summary>
    public void Parse(NetBitStream bs) {
        PlayerId = bs.ReadInt();
        PlayerName = bs.ReadFixLengthString(32);
        OrderId =bs.ReadByte();
        icon = bs.ReadInt();
        playerLV = bs.ReadByte();
        playerVipLv = bs.ReadByte();
        State = bs.ReadByte();
        Master = bs.ReadByte();
        TeamId = bs.ReadInt();
        Qualifyingfraction = bs.ReadInt();
        ModeId = bs.ReadUShort();
        IsOnline = bs.ReadByte();
        OfflineTime = bs.ReadInt();
        skin = bs.ReadInt();
        IsGM = bs.ReadByte();
        coutryID = bs.ReadInt();
    }
}
