/*
 * Constructing it sends message 12105 with player.me's id followed by the given TeamId.
 */
using CS.Net;

public class NetSendQualifyingTeamJoin 
{
    public NetSendQualifyingTeamJoin(int TeamId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12105);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(TeamId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
