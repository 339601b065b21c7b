/*
 * Sends message 8823 with one string, the match argument passed through
 * PhonePlatformEvent.PlatFormGetStart; NetReceiveQiandaoSetFirst reads the 8824 reply.
 */
using CS.Net;

/// <summary>
/// 一键匹配在线组队
/// </summary>
public class NetSendQiandaoSetFirst
{


    public NetSendQiandaoSetFirst(string match = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8823);
        message.WriteString(PhonePlatformEvent.PlatFormGetStart(match));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
