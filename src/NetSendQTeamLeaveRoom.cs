/*
 * Constructing it sends message 12305, whose only payload is player.me's id.
 */
using CS.Net;

public class NetSendQTeamLeaveRoom
{
    public NetSendQTeamLeaveRoom()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12305);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
