/*
 * Sends acceptance of a team invitation: it writes the local player id, the team id and the invite
 * id after the C_S_ACCEPP_QTEAM header, encodes the header and sends.
 */
using CS.Net;

public class NetSendAcceptedInviteQualifyingTeam
{
    #region 构造函数

    public NetSendAcceptedInviteQualifyingTeam(int teamId, int friendInviteId)
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_ACCEPP_QTEAM);

        netStream.WriteInt(GameProData.Inst().player.me.playerID);
        netStream.WriteInt(teamId);
        netStream.WriteInt(friendInviteId);
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
