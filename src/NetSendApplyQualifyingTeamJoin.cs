/*
 * Constructing it sends message 12115 with player.me's id followed by the given team id.
 */
using CS.Net;
 
public class NetSendApplyQualifyingTeamJoin
{
    public NetSendApplyQualifyingTeamJoin(int TeamId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12115);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(TeamId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
