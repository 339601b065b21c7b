/*
 * Builds message 8831 with one string, the mail argument passed through
 * PhonePlatformEvent.PlatFormGetName, and sends it on PhotonTool.clinet; NetReceiveMailRewardAll
 * handles 8832.
 */
using CS.Net;

/// <summary>
/// 全部领取道具
/// </summary>
public class NetGetMailRewardAll
{


    public NetGetMailRewardAll(string mail)
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8831);
        message.WriteString(PhonePlatformEvent.PlatFormGetName(mail));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
