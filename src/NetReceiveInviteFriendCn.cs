/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8942, answering
 * NetSendInviteFriendCn's 8941.
 */
using CS.Net;

/// <summary>
/// 在线组队-怪属性
/// </summary>
public class NetReceiveInviteFriendCn
{


    public NetReceiveInviteFriendCn(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string ios = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8942, ios);            
    }


}
