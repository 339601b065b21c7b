/*
 * Constructing it sends message 12307 with player.me's id followed by the given kickId.
 */
using CS.Net;

public class NetSendQTeamKickPlayer
{
    public NetSendQTeamKickPlayer(int kickId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12307);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(kickId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
