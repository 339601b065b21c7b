/*
 * Sends message 1801 with one string, the player argument passed through
 * PhonePlatformEvent.PlatFormGetSymbian; NetReceiveLoginGameToCode reads the 1802 reply.
 */
using CS.Net;

/// <summary>
/// 领取玩家新手引导礼包
/// </summary>
public class NetSendLoginGameToCode
{


    public NetSendLoginGameToCode(string player = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(1801);
        message.WriteString(PhonePlatformEvent.PlatFormGetSymbian(player));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
