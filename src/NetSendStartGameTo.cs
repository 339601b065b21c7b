/*
 * Sends message 6881 with one string, the code argument passed through
 * PhonePlatformEvent.PlatFormGetUpdate; NetReceiveStartGameTo reads the 6882 reply.
 */
using CS.Net;

/// <summary>
/// 获得额外背包奖励详情
/// </summary>
public class NetSendStartGameTo
{


    public NetSendStartGameTo(string code = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(6881);
        message.WriteString(PhonePlatformEvent.PlatFormGetUpdate(code));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
