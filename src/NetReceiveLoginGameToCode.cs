/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 1802, answering
 * NetSendLoginGameToCode's 1801.
 */
using CS.Net;

/// <summary>
/// 领取玩家新手引导礼包
/// </summary>
public class NetReceiveLoginGameToCode
{


    public NetReceiveLoginGameToCode(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string symbian = message.ReadString();
        MsgSender.Instance.AddMsgSimple(1802, symbian);            
    }


}
