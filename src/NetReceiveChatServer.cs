/*
 * Receives the chat server address and port and stores them in GameProData. The address is a
 * 32-length fixed string and the port an unsigned short. MsgReceiveChatServer trims the address
 * with StringRemoveEndChars, saves both values, sets msgType 8202, queues itself and logs them.
 */
using System;
using CS.Net;

public class NetReceiveChatServer
{
    public NetReceiveChatServer(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        string _urlServer = mReceiveNetBitStream.ReadFixLengthString(32);
        UInt16 port = mReceiveNetBitStream.ReadUShort();
        MsgReceiveChatServer msg = new MsgReceiveChatServer(_urlServer, port);
    }
}
public class MsgReceiveChatServer : MsgBase
{
    public string chatServerIp;
    public Int32 chatServerPort;
    public MsgReceiveChatServer(string ip, Int32 port)
    {
        msgType = 8202;
        GameProData.Inst().chatServerIp = Utility.StringRemoveEndChars(ip);
        GameProData.Inst().chatServerPort = port;
        MsgSender.Instance.AddMsg(this);
        UnityEngine.Debug.Log("NetReceiveChatServer ---" + ip);
        UnityEngine.Debug.Log("NetReceiveChatServer ---" + port);
    }
}
