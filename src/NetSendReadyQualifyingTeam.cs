/*
 * Marks the local player ready in the team by sending only its player id.
 */
using CS.Net;

public class NetSendReadyQualifyingTeam
{
    #region

    /// <summary>
    /// 构造
    /// </summary>
    public NetSendReadyQualifyingTeam()
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_READY_QTEAM);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }
    #endregion
}
