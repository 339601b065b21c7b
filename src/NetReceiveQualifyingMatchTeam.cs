/*
 * Decodes the notice that the other side refused a qualifying match. MsgReceiveQualifyingMatchTeam
 * reads a user id, an error code and five more ints into EscapeId1 to EscapeId5, all in wire
 * order. It then queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受排位赛对方拒绝匹配信息
/// </summary>
public class NetReceiveQualifyingMatchTeam
{
    public NetReceiveQualifyingMatchTeam(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveQualifyingMatchTeam tmpMsg =
            new MsgReceiveQualifyingMatchTeam(zReader, msgid);

    }
}

public class MsgReceiveQualifyingMatchTeam : MsgBase
{
    public int UserID; //玩家id
    public int ErrorId; //错误码
    public int EscapeId1;
    public int EscapeId2;
    public int EscapeId3;
    public int EscapeId4;
    public int EscapeId5;

    public MsgReceiveQualifyingMatchTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserID = bs.ReadInt();
        ErrorId = bs.ReadInt();
        // There are always exactly five of these ids, held in separate fields rather than a list.
        EscapeId1 = bs.ReadInt();
        EscapeId2 = bs.ReadInt();
        EscapeId3 = bs.ReadInt();
        EscapeId4 = bs.ReadInt();
        EscapeId5 = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
