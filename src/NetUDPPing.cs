/*
 * Measures UDP round-trip time to one server. The constructor connects at once, sends a small
 * packet while noting the start time, and waits for a reply. When the reply arrives, the elapsed
 * value replaces the start time in _ping and onFinish is called with this object, whose id tells
 * callers which probe finished.
 */
using UnityEngine;
using System.Net.Sockets;
using CS.Net;
using System;

/// <summary>
/// 网络UDPping
/// </summary>
public class NetUDPPing
{
    const ushort NET_PING_UDPPROTOCOL = 10001;

    /// <summary>
    /// UDP 协议
    /// </summary>
    private UDPProtocolSimple _udp;

    /// <summary>
    /// Holds the start time in UTC ticks until a reply arrives and the elapsed value afterwards, so
    /// ping is meaningful only once onFinish has run.
    /// </summary>
    private long _ping;

    private int _id;

    public Callback<NetUDPPing> onFinish;

    public NetUDPPing(int id, string ip, int port, Callback<NetUDPPing> callback)
    {
        _id = id;
        _udp = new UDPProtocolSimple();
        onFinish = callback;

        this.Connect(ip, port);
    }

    public int ping
    {
        get { return (int)_ping; }
    }

    public int id
    {
        get { return _id; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Connect(string ip, int port)
    {
        _udp.Connect(ip, port);
        _udp.onSocketException = OnSocketException;
        _udp.onReceiveFinish = OnReceiveFinish;
        // Builds a packet with id 7021 and one integer 0, then copies just its first Length bytes
        // so that the UDP send carries no spare buffer.
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(7021);
        bs.WriteInt(0);
        bs.EncodeHeader();
        byte[] data = new byte[bs.Length];
        System.Array.Copy(bs.BYTES, 0, data, 0, data.Length);
        Send(data);
        Receive();
    }

    /// <summary>
    /// 断开连接
    /// </summary>
    public void Close()
    {
        _udp.Close();
    }



    /// <summary>
    /// 发送
    /// </summary>
    protected void Send(byte[] bytes)
    {
        // Stamped right before the send, so the measured time covers only the exchange.
        _ping = System.DateTime.UtcNow.Ticks;
        _udp.Send(bytes);
    }

    /// <summary>
    /// 接收
    /// </summary>
    protected void Receive()
    {
        _udp.Receive();
    }

    protected virtual void OnReceiveFinish(CSStream stream)
    {
        _ping = __DateTime.GetTimeStampMs(_ping);
        if (onFinish != null)
        {
            onFinish(this);
        }
    }


    protected virtual void OnSocketException(NetState state, System.Net.Sockets.SocketException ex)
    {
        Debug.LogError(string.Format("[ OnSocketException state={0} ex={1}]", state, ex));
    }


    public override string ToString()
    {
        return string.Format("[NetUDPPing id={0} , ping={1}] ", id, _ping);
    }
}
