/*
 * Constructing it sends message 12309 with player.me's id followed by the given playerId.
 */
using CS.Net;

public class NetSendInvitePlayerQTeamTeam 
{
    public NetSendInvitePlayerQTeamTeam(int playerId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12309);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(playerId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
