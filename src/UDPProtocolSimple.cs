/*
 * Wraps a UdpClient for one remote endpoint with callback-based receiving. Connect tears down any
 * earlier client, binds a new one to a local address and records the remote endpoint that Send
 * targets. Each Receive call starts one asynchronous receive; ReceiveCallback appends the datagram
 * to _stream, calls onReceiveFinish and does not start another, so the caller calls Receive again.
 * Socket and other errors are passed to onSocketException together with a NetState.
 */
using System;
using System.Net;
using System.Net.Sockets;
using CS.Net;

/// <summary>
/// Udp protocol simple.
/// </summary>
public class UDPProtocolSimple : IDisposable
{

    /// <summary>
    /// The socket.
    /// </summary>
    protected UdpClient _socket;
    public CS.Net.SocketException onSocketException;
    public ReceiveFinishCallback onReceiveFinish;
    protected UdpState _udpstate = new UdpState();
    private IPEndPoint _remoteEP;
    protected CSStream _stream = new CSStream();
    /// <summary>
    /// Set by Dispose so that a second Dispose does nothing; Connect clears it so the next Close
    /// disposes again.
    /// </summary>
    protected bool _dispose;

    public UdpClient socket
    {
        get
        {
            return this._socket;
        }
    }

    public UDPProtocolSimple()
    {
    }

    /// <summary>
    /// 链接
    /// </summary>
    public void Connect(string ip = "127.0.0.1", int port = 5050)
    {
        try
        {
            // Close also disposes, which nulls _udpstate and _stream; the finally block rebuilds
            // both and runs even when closing failed.
            this.Close();
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
        }
        finally
        {
            this._udpstate = new UdpState();
            this._dispose = false;
            // IPAddress.Parse accepts only a literal address, so a host name throws here.
            this._remoteEP = new IPEndPoint(IPAddress.Parse(ip), port);
            IPHostEntry ipHostInfo = Dns.GetHostEntry(Dns.GetHostName());
            // Binds to the first address the local host name resolves to in the server's address
            // family, with any free port.
            IPAddress localAddress = Array.Find(ipHostInfo.AddressList, a => a.AddressFamily == this._remoteEP.AddressFamily) ?? ipHostInfo.AddressList[0];
            IPEndPoint local = new IPEndPoint(localAddress, 0);

            UnityEngine.Debug.Log("Connect >> " + local);
            this._socket = new UdpClient(local);

            if (this._stream == null)
            {
                this._stream = new CSStream();
            }

            if (this._udpstate != null)
            {
                this._udpstate.Clear();
                // Starts as the local endpoint; EndReceive overwrites it with the sender of each
                // datagram.
                this._udpstate.remoteEP = local;
                this._udpstate.udpServer = this._socket;
            }
        }
    }

    /// <summary>
    /// 发送 
    /// </summary>
    /// <param name="bytes"></param>
    public void Send(byte[] bytes)
    {
        // Returns at once; completion is handled in SendCallback.
        this._socket.BeginSend(bytes, bytes.Length, this._remoteEP, new AsyncCallback(this.SendCallback), null);
    }
    /// <summary>
    /// 发送
    /// </summary>
    /// <param name="content"></param>
    public void Send(String content)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(content);
        this.Send(bytes);
    }

    /// <summary>
    /// 接收数据
    /// </summary>
    public void Receive()
    {
        this._socket.BeginReceive(new AsyncCallback(this.ReceiveCallback), null);       //UdpClient 只支持异步
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        if (this._socket != null)
        {
            this._socket.Close();
        }
        this.Dispose();
    }

    /// <summary>
    /// Releases all resources used by this <see cref="UDPProtocolSimple"/> object.
    /// </summary>
    public void Dispose()
    {
        // Leaves _udpstate and _stream null until the next Connect creates them again.
        if (!this._dispose)
        {
            if (this._socket != null)
            {
                this._socket.Close();
            }
            this._udpstate.Clear();
            this._stream.Close();
            //释放领域对象持有的资源，比如Connection，Reader，File等对象
            this._udpstate = null;
            this._stream = null;
            //将析构范定义为资源已经释放
            this._dispose = true;
        }
    }
    #region 回调
    /// <summary>
    /// 连接成功
    /// </summary>
    /// <param name="ar"></param>
    protected virtual void ConnectCallback(IAsyncResult ar)
    {
    }
    /// <summary>
    /// 发送成功
    /// </summary>
    /// <param name="ar"></param>
    protected virtual void SendCallback(IAsyncResult ar)
    {
        try
        {
        }
        catch (System.Net.Sockets.SocketException se)
        {
            this.OnSocketException(NetState.SendedFailed, se);
            UnityEngine.Debug.LogException(se);
        }
        catch (Exception e)
        {
            // Errors that are not socket errors are reported as a SocketException with code -1, so
            // listeners get a single type.
            this.OnSocketException(NetState.SendedFailed, new System.Net.Sockets.SocketException(-1));
            UnityEngine.Debug.LogException(e);
        }
    }

    public class UdpState
    {
        public UdpClient udpServer;
        public IPEndPoint remoteEP;
        /// <summary>
        /// Clear replaces this with an empty array; ReceiveCallback stores the array EndReceive
        /// returns in its place.
        /// </summary>
        public byte[] buffer = new byte[10240];
        public bool flag;
        public UdpState()
        {
        }
        public void Clear()
        {
            this.buffer = new byte[0];
            this.udpServer = null;
            this.remoteEP = null;
            this.flag = false;
        }
    }
    /// <summary>
    /// 接收成功
    /// </summary>
    /// <param name="ar"></param>
    protected virtual void ReceiveCallback(IAsyncResult ar)
    {
        // Runs on whichever thread completes the receive, not on Unity's main thread, so
        // onReceiveFinish is called from there too.
        try
        {
            //接收完成
            if (ar != null && ar.IsCompleted)
            {
                // Logs the endpoint before EndReceive replaces it with the datagram's sender.
                UnityEngine.Debug.Log(string.Format("udpstate.remoteEP >{0}", this._udpstate.remoteEP));
                this._udpstate.buffer = this._udpstate.udpServer.EndReceive(ar, ref this._udpstate.remoteEP);

                if (this._udpstate.buffer != null && this._udpstate.buffer.Length > 0)
                {
                    // Datagrams pile up in _stream and nothing here removes them, so the handler
                    // of onReceiveFinish takes what it reads. An empty datagram writes nothing but
                    // still raises the callback.
                    this._stream.Write(this._udpstate.buffer, 0, this._udpstate.buffer.Length);
                }

                if (this.onReceiveFinish != null)
                {
                    this.onReceiveFinish(this._stream);
                }

            }
            else
            {
                UnityEngine.Debug.LogError(string.Format("ReceiveCallback Not Found IAsyncResult [{0}]", ar));
            }
        }
        catch (System.Net.Sockets.SocketException se)
        {
            this.OnSocketException(NetState.ReceiveFailed, se);
            UnityEngine.Debug.LogException(se);
        }
        catch (Exception e)
        {
            this.OnSocketException(NetState.ReceiveFailed, new System.Net.Sockets.SocketException(-1));
            UnityEngine.Debug.LogException(e);
        }
    }
    #endregion
    protected virtual void OnSocketException(NetState state, System.Net.Sockets.SocketException ex)
    {
        // With no handler set, the error only reaches the log written by the calling catch block.
        if (this.onSocketException != null)
        {
            this.onSocketException(state, ex);
        }
    }
}
