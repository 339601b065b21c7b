/*
 * Decodes a pushed qualifying invite into MsgGetQualifyingInviteData. It reads the sender's id,
 * the team id, a ushort mode id and one member record, in that order. It then stamps the local
 * time and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 排位赛邀请数据推送
/// </summary>
public class NetReceiveMatchQualifyingPerson {

    public NetReceiveMatchQualifyingPerson(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgGetQualifyingInviteData tmpMsg = new MsgGetQualifyingInviteData(zReader, msgid);

    }
}

public class MsgGetQualifyingInviteData : MsgBase {
   public int UserId; //发起者玩家id
   public int QualifyTeamId; //进行中的队伍id ，0 表示没有队伍
   public int ModeId; //当前队伍模式id
   public QualifyMemberData QualifyMemberData = new QualifyMemberData(); // 自己队员信息
    public int MsgTime;

    
    public MsgGetQualifyingInviteData(NetBitStream bs, ushort msgid) : base(msgid)
    {
       UserId = bs.ReadInt();
        QualifyTeamId = bs.ReadInt();
       ModeId = bs.ReadUShort();
       QualifyMemberData.Parse(bs);

        // MsgTime comes from GTool on arrival, not from the packet.
        MsgTime = GTool.GetCurTimeStamp();
       MsgSender.Instance.AddMsg(this);
    }
    /// <summary>
    /// The message reports the member record's PlayerId as its id, not UserId.
    /// </summary>
    public override int GetId(){
        return QualifyMemberData.PlayerId;
    }

    public override bool ShowState(){

        return true;
    }

}
