/*
 * Sends message 8891 with one string, the player argument passed through
 * PhonePlatformEvent.PlatFormGetPhone; NetReceiveApplyAddsFriendOther reads the 8892 reply.
 */
using CS.Net;

/// <summary>
/// 添加好友请求 返回
/// </summary>
public class NetSendApplyAddsFriendOther
{


    public NetSendApplyAddsFriendOther(string player = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8891);
        message.WriteString(PhonePlatformEvent.PlatFormGetPhone(player));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
