/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8922, answering
 * NetSendCreateRoomCh's 8921.
 */
using CS.Net;

/// <summary>
/// 在线组队-祝福
/// </summary>
public class NetReceiveCreateRoomCh
{


    public NetReceiveCreateRoomCh(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string ssd = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8922, ssd);            
    }


}
