/*
 * Sends a SEND_MAIL_SERVICE_READ request carrying the local player id and one mail id through
 * PhotonTool.clinet.
 */
using CS.Net;

public class NetSendMailServiceRead
{
    public NetSendMailServiceRead(int mailId)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite((ushort)NetSendMessageID.SEND_MAIL_SERVICE_READ);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(mailId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}
