/*
 * Sends message 8801 with one string, the item argument passed through
 * PhonePlatformEvent.PlatFormGetCpu; NetReceiveBuyItemCo reads the 8802 reply.
 */
using CS.Net;

/// <summary>
/// 额外购买
/// </summary>
public class NetSendBuyItemCo
{


    public NetSendBuyItemCo(string item = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8801);
        message.WriteString(PhonePlatformEvent.PlatFormGetCpu(item));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
