/*
 * Sends message 8961 with one string, the player argument passed through
 * PhonePlatformEvent.PlatFormGetAndroid; NetReceiveGunsGroupData reads the 8962 reply.
 */
using CS.Net;

/// <summary>
/// 枪皮使用
/// </summary>
public class NetSendGunsGroupData
{


    public NetSendGunsGroupData(string player = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8961);
        message.WriteString(PhonePlatformEvent.PlatFormGetAndroid(player));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
