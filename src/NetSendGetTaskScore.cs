/*
 * Sends message 8811 with one string, the player argument passed through
 * PhonePlatformEvent.PlatFormGetLog; NetReceiveGetTaskScore reads the 8812 reply.
 */
using CS.Net;

/// <summary>
/// 通过BOSS获得奖励
/// </summary>
public class NetSendGetTaskScore
{


    public NetSendGetTaskScore(string player = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8811);
        message.WriteString(PhonePlatformEvent.PlatFormGetLog(player));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
