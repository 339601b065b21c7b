/*
 * Decodes a room snapshot. After the wrapper reads the message id, MsgQTeamRoomInfo reads the room
 * id, a 16-bit mode id, a state byte and an unsigned 16-bit member count. It then parses that many
 * QTeamRoomMemberData records into a dictionary keyed by player id before queuing itself.
 */
using System;
using System.Collections.Generic;
using CS.Net;

public class NetReceiveQTeamRoomInfo 
{
    public NetReceiveQTeamRoomInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamRoomInfo data = new MsgQTeamRoomInfo(bs, MsgId);
    }
}

public class QTeamRoomMemberData : DataBase
{
    public int PlayerId;
    public String PlayerName;
    public byte order;
    public byte level;
    public byte PMlevel;
    public byte state;
    public byte Roomer;
    public int TeamId;
    public byte online;
    public int Times;
    public int icon;
    public int skin;
    public int countryID ;
    public int IsGM;//是否是GM账号：0:普通玩家，1:GM账号
    public QTeamRoomMemberData() { }

    /// <summary>
    /// Reads fields in wire order, which differs from declaration order: icon follows order, and
    /// IsGM (a single byte) comes before countryID.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        PlayerId = bs.ReadInt();
        PlayerName = bs.ReadFixLengthString(32);
        order = bs.ReadByte();
        icon = bs.ReadInt();
        level = bs.ReadByte();
        PMlevel = bs.ReadByte();
        state = bs.ReadByte();
        Roomer = bs.ReadByte();
        TeamId = bs.ReadInt();
        online = bs.ReadByte();
        Times = bs.ReadInt();
        skin = bs.ReadInt();
        IsGM = bs.ReadByte();
        countryID = bs.ReadInt();
    }
}
public class MsgQTeamRoomInfo : MsgBase
{
    public int RoomId;
    public UInt16 ModeId;
    public byte State;
    public Dictionary<int,QTeamRoomMemberData> MemberDatas;
    public MsgQTeamRoomInfo(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        RoomId = bs.ReadInt();
        ModeId = bs.ReadUShort();
        State = bs.ReadByte();
        int count = bs.ReadUShort();
        MemberDatas = new Dictionary<int, QTeamRoomMemberData>();
        for (int i = 0; i < count; i++)
        {
            QTeamRoomMemberData memberdata = new QTeamRoomMemberData();
            memberdata.Parse(bs);
            // Every record is fully read even when it is dropped. A zero player id is skipped, and
            // a repeated player id keeps the last record.
            if (memberdata.PlayerId != 0)
                MemberDatas[memberdata.PlayerId] = memberdata;
        }
        MsgSender.Instance.AddMsg(this);
    }
}
