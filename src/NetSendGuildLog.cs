/*
 * Requests the guild log by sending only the local player's id; the header is encoded after that
 * single write.
 */
using CS.Net;
/// <summary>
/// 联盟日志
/// 客户端发送打开联盟日志界面
/// </summary>
public class NetSendGuildLog
{
    public NetSendGuildLog()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3321);

        bitStream.WriteInt(GameProData.Inst().player.me.playerID);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
