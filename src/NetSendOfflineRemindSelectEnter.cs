/*
 * Answers an offline-state prompt for a team by writing the local player id and the given team id,
 * then sending.
 */
using CS.Net;

public class NetSendOfflineRemindSelectEnter
{
    #region 构造函数

    public NetSendOfflineRemindSelectEnter(int teamId)
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_OFFSTATE_QTEAM_REP);

        netStream.WriteInt(GameProData.Inst().player.me.playerID);
        netStream.WriteInt(teamId);
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
