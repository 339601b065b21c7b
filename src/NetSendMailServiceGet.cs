/*
 * Sends a SEND_MAIL_SERVICE_LIST request with the local player id, an index and a count, encoding
 * the header after the body is written.
 */
using CS.Net;

public class NetSendMailServiceGet
{
    public NetSendMailServiceGet(int index, int count)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite((ushort)NetSendMessageID.SEND_MAIL_SERVICE_LIST);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(index);
        bs.WriteInt(count);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}
