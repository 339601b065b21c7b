/*
 * Sends message 8921 with one string, the player argument passed through
 * PhonePlatformEvent.PlatFormGetSSD; NetReceiveCreateRoomCh reads the 8922 reply.
 */
using CS.Net;

/// <summary>
/// 在线组队-祝福
/// </summary>
public class NetSendCreateRoomCh
{


    public NetSendCreateRoomCh(string player = "")
    {
        NetBitStream message = new NetBitStream();
        message.BeginWrite(8921);
        message.WriteString(PhonePlatformEvent.PlatFormGetSSD(player));
        message.EncodeHeader();
        PhotonTool.clinet.Send(message, 0);
    }


}
