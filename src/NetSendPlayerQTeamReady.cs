/*
 * Constructing it sends message 12311, whose only payload is player.me's id.
 */
using CS.Net;

public class NetSendPlayerQTeamReady
{
    public NetSendPlayerQTeamReady()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12311);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
