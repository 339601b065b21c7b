/*
 * Turns an incoming packet about accepting a qualifying-team invite into a message object. The
 * wrapper opens a NetBitStream on the packet and reads the message id with TOID. The message
 * constructor then reads its fields and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受队伍邀请接受结果
/// </summary>
public class NetReceiveAcceptedInviteQualifyingTeam
{
    public NetReceiveAcceptedInviteQualifyingTeam(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveAcceptedInviteQualifyingTeam tmpMsg = new MsgReceiveAcceptedInviteQualifyingTeam(zReader, msgid);

    }
}

public class MsgReceiveAcceptedInviteQualifyingTeam : MsgBase
{
    public int UseId; //玩家id
    public int ErrorId; //错误码
    public MsgReceiveAcceptedInviteQualifyingTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        // The two ints are read in wire order, player id and then error code. Swapping these lines
        // would swap the two values.
        UseId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
