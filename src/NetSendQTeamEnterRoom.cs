/*
 * Constructing it sends message 12303, whose only payload is player.me's id.
 */
using CS.Net;

public class NetSendQTeamEnterRoom
{
    public NetSendQTeamEnterRoom()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12303);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
