/*
 * Decodes a successful solo qualifying match. Once the message id is read,
 * MsgSuccessMatchQualifyingPersonalData reads the user, room, mode and map ids, the mode's maximum
 * player count and a temporary-room flag. It then queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受 个人排位匹配成功信息
/// </summary>
public class NetReceiveQualifyingMatchPersonalSuccess {

    public NetReceiveQualifyingMatchPersonalSuccess(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgSuccessMatchQualifyingPersonalData tmpMsg = new MsgSuccessMatchQualifyingPersonalData(zReader, msgid);

    }
}

public class MsgSuccessMatchQualifyingPersonalData : MsgBase
{
    public int UserId; //玩家ID
    public int RoomId; //排位赛房间ID
    public int ModeId; //排位赛模式id
    public int MapId; //排位赛地图id
    public int MaxPlayerCount;  //排位模式最大人数
    public int IsRoomCommand; //是否是排位赛临时房间


    public MsgSuccessMatchQualifyingPersonalData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        RoomId = bs.ReadInt();
        // Field widths differ: ids for user and room are ints, mode and map are ushorts, and the
        // last two fields are single bytes. Every field is widened into an int.
        ModeId = bs.ReadUShort();
        MapId = bs.ReadUShort();
        MaxPlayerCount = bs.ReadByte();
        IsRoomCommand = bs.ReadByte();
        MsgSender.Instance.AddMsg(this);
    }
}
