/*
 * Constructing it sends message 12111 with player.me's id followed by the given HonorId.
 */
using CS.Net;
 

public class NetSendQualifyingTeamHonor
{
    public NetSendQualifyingTeamHonor(int HonorId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12111);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(HonorId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
