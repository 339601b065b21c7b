/*
 * Sends message 14903 with one string, the room argument passed through
 * PhonePlatformEvent.PlatFormGetCenter; NetReceiveEsApplyToRoom reads the 14904 reply.
 */
using CS.Net;

/// <summary>
/// 通知给队长有个人申请队伍
/// </summary>
public class NetSendEsApplyToRoom
{


    public NetSendEsApplyToRoom(string room = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(14903);
        message.WriteString(PhonePlatformEvent.PlatFormGetCenter(room));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
