/*
 * Constructing it sends message 12301 with player.me's id and the given ModeId as an unsigned
 * 16-bit value.
 */
using System;
using CS.Net;

public class NetSendQTeamCreateRoom
{
    public NetSendQTeamCreateRoom(UInt16 ModeId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12301);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteUShort(ModeId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
