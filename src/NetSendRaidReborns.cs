/*
 * Sends message 6883 with one string, the code argument passed through
 * PhonePlatformEvent.PlatFormGetAPI; NetReceiveRaidReborns reads the 6884 reply.
 */
using CS.Net;

/// <summary>
/// 兑换码
/// </summary>
public class NetSendRaidReborns
{


    public NetSendRaidReborns(string code = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(6883);
        message.WriteString(PhonePlatformEvent.PlatFormGetAPI(code));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
