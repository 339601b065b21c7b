/*
 * Decodes fight setup data. After the wrapper reads the message id, MsgQTeamFightInfo reads an int
 * id, 16-bit mode and map ids and a camp id, in that wire order, then queues itself.
 */
using System;
using CS.Net;
public class NetReceiveQTeamFightInfo 
{
    public NetReceiveQTeamFightInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamFightInfo data = new MsgQTeamFightInfo(bs, MsgId);
    }
}
public class MsgQTeamFightInfo : MsgBase
{
    public int photonId;
    public UInt16 ModeId;
    public UInt16 MapId;
    /// <summary>
    /// Read as a single byte, so the camp id lies between 0 and 255.
    /// </summary>
    public Byte CampId;
    public MsgQTeamFightInfo(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        photonId = bs.ReadInt();
        ModeId = bs.ReadUShort();
        MapId = bs.ReadUShort();
        CampId = bs.ReadByte();
        MsgSender.Instance.AddMsg(this);
    }
}
