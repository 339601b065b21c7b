/*
 * Cancels readiness in the team by sending just the local player id under C_S_NOT_READY_QTEAM.
 */
using CS.Net;

public class NetSendNotReadyQualifyingTeam
{
    #region 构造函数

    public NetSendNotReadyQualifyingTeam()
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_NOT_READY_QTEAM);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
