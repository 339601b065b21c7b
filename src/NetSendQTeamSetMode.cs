/*
 * Constructing it sends message 12317 carrying only player.me's id.
 */
using CS.Net;

public class NetSendQTeamSetMode
{
    public NetSendQTeamSetMode()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12317);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
