/*
 * Kicks a player from the team, writing the local player id before the target's id, then encoding
 * the header and sending.
 */
using CS.Net;

public class NetSendKickQualifyingTeam
{
    #region 构造函数

    public NetSendKickQualifyingTeam(int playerId)
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_KICK_QTEAM);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.WriteInt(playerId);
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
