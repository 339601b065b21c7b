/*
 * Sends a team chat message as the local player id followed by the text, encoding the header only
 * after the payload is written.
 */
using CS.Net;

public class NetSendChatQualifyingTeam
{
    #region 构造函数

    public NetSendChatQualifyingTeam(string vMessage)
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_CHAT_QTEAM);
        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.WriteString(vMessage);
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
