/*
 * Constructing it sends message 12121 with player.me's id followed by the given InvitePlayerId.
 */
using CS.Net;

public class NetSendInvitePlayerJoinTeam
{
    public NetSendInvitePlayerJoinTeam(int InvitePlayerId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12121);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(InvitePlayerId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
