/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 14904, answering
 * NetSendEsApplyToRoom's 14903.
 */
using CS.Net;

/// <summary>
/// 通知给队长有个人申请队伍
/// </summary>
public class NetReceiveEsApplyToRoom
{


    public NetReceiveEsApplyToRoom(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string info = message.ReadString();
        MsgSender.Instance.AddMsgSimple(14904, info);            
    }


}
