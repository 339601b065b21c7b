/*
 * Builds a SEND_MAIL_SERVICE packet of the local player id, a type, a 128-length title and a
 * 256-length description, encodes the header and sends it through PhotonTool.clinet.
 */
using CS.Net;

public class NetSendMailService
{
    public NetSendMailService(int type, string title, string desc)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite((ushort)NetSendMessageID.SEND_MAIL_SERVICE);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(type);
        bs.WriteFixLengthString(title, 128);
        bs.WriteFixLengthString(desc, 256);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}
