/*
 * Constructing it sends message 12313, whose only payload is player.me's id.
 */
using CS.Net;

public class NetSendPlayerQTeamCancelReady 
{
    public NetSendPlayerQTeamCancelReady()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12313);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
