/*
 * Sends message 14913 with one string, the info argument passed through
 * PhonePlatformEvent.PlatFormGetBoss; NetReceiveEsStartMatchGoGame reads the 14914 reply.
 */
using CS.Net;

/// <summary>
/// 打开副本
/// </summary>
public class NetSendEsStartMatchGoGame
{


    public NetSendEsStartMatchGoGame(string info = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(14913);
        message.WriteString(PhonePlatformEvent.PlatFormGetBoss(info));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
