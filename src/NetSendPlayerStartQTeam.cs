/*
 * Constructing it sends message 12315, whose only payload is player.me's id.
 */
using CS.Net;

public class NetSendPlayerStartQTeam
{
    public NetSendPlayerStartQTeam()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12315);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
