/*
 * Sends message 8881 with one string, the player argument passed through
 * PhonePlatformEvent.PlatFormGetLanguage; NetReceiveGetCheckLandingPrize reads the 8882 reply.
 */
using CS.Net;

/// <summary>
/// 检测玩家是否可以领取登陆奖励
/// </summary>
public class NetSendGetCheckLandingPrize
{


    public NetSendGetCheckLandingPrize(string player = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8881);
        message.WriteString(PhonePlatformEvent.PlatFormGetLanguage(player));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
