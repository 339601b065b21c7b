/*
 * Sends message 8971 with one string, the diamond argument passed through
 * PhonePlatformEvent.PlatFormGetPlus; NetReceiveRanageByFireNew2 reads the 8972 reply.
 */
using CS.Net;

/// <summary>
/// VIP时装商城
/// </summary>
public class NetSendRanageByFireNew2
{


    public NetSendRanageByFireNew2(string diamond = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8971);
        message.WriteString(PhonePlatformEvent.PlatFormGetPlus(diamond));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
