/*
 * Decodes the reply to leaving the qualifying team. The wrapper opens a NetBitStream and reads the
 * message id. MsgReceiveLeaveQualifyingLeftTeam then reads a player id followed by an error code
 * and queues itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
///  退出排位赛 队伍emeta
/// </summary>
public class NetReceiveLeaveQualifyingLeftTeam
{
    public NetReceiveLeaveQualifyingLeftTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveLeaveQualifyingLeftTeam tmpMsg = new MsgReceiveLeaveQualifyingLeftTeam(zReader, msgid);

    }
}

public class MsgReceiveLeaveQualifyingLeftTeam : MsgBase
{
    public int UserId; //玩家id
    public int ErrorId; //错误码
    public MsgReceiveLeaveQualifyingLeftTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
