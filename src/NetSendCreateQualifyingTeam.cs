/*
 * Requests team creation, writing the local player id and the mode id cast to ushort, so the mode
 * must fit in 0 to 65535.
 */
using CS.Net;

public class NetSendCreateQualifyingTeam
{
    #region 构造函数

    public NetSendCreateQualifyingTeam(int modeId)
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_CREATE_QTEAM);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.WriteUShort((ushort)modeId);
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
