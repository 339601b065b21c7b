/*
 * Requests team rank data, sending the local player id as the only payload.
 */
using CS.Net;

public class NetSendTeamQualifyingRank
{
    #region 构造函数

    public NetSendTeamQualifyingRank()
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_PQTEAM_RANK);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
