/*
 * Asks to leave the team; the payload is only the local player id, written before the header is
 * encoded.
 */
using CS.Net;

public class NetSendLeaveQualifyingTeam
{
    #region 构造函数

    public NetSendLeaveQualifyingTeam()
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_LEAVE_QTEAM);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
