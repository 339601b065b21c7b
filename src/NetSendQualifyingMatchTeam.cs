/*
 * Joins matching with a payload of just the local player id under C_S_ADD_PQMATCH.
 */
using CS.Net;

public class NetSendQualifyingMatchTeam
{
    #region 构造函数

    public NetSendQualifyingMatchTeam()
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_ADD_PQMATCH);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
