/*
 * Sends message 8941 with one string, the friend argument passed through
 * PhonePlatformEvent.PlatFormGetIos; NetReceiveInviteFriendCn reads the 8942 reply.
 */
using CS.Net;

/// <summary>
/// 在线组队-怪属性
/// </summary>
public class NetSendInviteFriendCn
{


    public NetSendInviteFriendCn(string friend = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8941);
        message.WriteString(PhonePlatformEvent.PlatFormGetIos(friend));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
