/*
 * Constructing it sends message 12117 with player.me's id followed by the given player id.
 */
using CS.Net;
 

public class NetSendAcceptQualifyingTeamJoin
{
    public NetSendAcceptQualifyingTeamJoin(int playerID)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12117);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
