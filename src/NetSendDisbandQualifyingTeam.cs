/*
 * Constructing it sends message 12103, whose only payload is player.me's id.
 */
using CS.Net;
 
public class NetSendDisbandQualifyingTeam
{
    public NetSendDisbandQualifyingTeam()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12103);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
