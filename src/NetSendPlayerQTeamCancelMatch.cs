/*
 * Constructing it sends message 12331, whose only payload is player.me's id.
 */
using CS.Net;

public class NetSendPlayerQTeamCancelMatch 
{
    public NetSendPlayerQTeamCancelMatch()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12331);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
