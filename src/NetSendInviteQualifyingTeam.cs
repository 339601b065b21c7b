/*
 * Invites a player to the team: writes the local player id, then the target player id, encodes the
 * header and sends.
 */
using CS.Net;

public class NetSendInviteQualifyingTeam
{
    #region 构造函数

    public NetSendInviteQualifyingTeam( int playerId )
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_INVITE_QTEAM);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.WriteInt(playerId);
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
