/*
 * Decodes the result of the captain's start choice after an offline reminder. Once TOID has read
 * the message id, MsgOfflineRemindSelectEnterResult reads three ints in order: captain id, error
 * code and team id. It then queues itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 队长离线提醒开局结果
/// </summary>
public class NetReceiveOfflineRemindSelectEnterResult
{
    public NetReceiveOfflineRemindSelectEnterResult(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgOfflineRemindSelectEnterResult tmpMsg = new MsgOfflineRemindSelectEnterResult(zReader, msgid);

    }
}

public class MsgOfflineRemindSelectEnterResult : MsgBase
{
    public int UserId; //队长id
    public int ErrorId; //错误码
    public int QualifyingTeamId; //排位赛队伍 id
    public MsgOfflineRemindSelectEnterResult(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        QualifyingTeamId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
