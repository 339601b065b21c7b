/*
 * Constructing it sends message 12119 with player.me's id followed by the given denyId.
 */
using CS.Net;
 

public class NetSendDenyQualifyingTeamJoin
{
    public NetSendDenyQualifyingTeamJoin(int denyId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12119);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(denyId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
