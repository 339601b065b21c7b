/*
 * Wraps a UDP socket behind the CSSocket and ISocket members. Connect resolves the host through
 * DNS once and caches it, builds the remote endpoint and a datagram socket, sets the state to
 * Connected and calls Receive. Receive starts a thread that issues only the first
 * BeginReceiveFrom; after that, ReceiveCallback re-arms itself while the state stays Connected,
 * appending each datagram to its state object's stream and handing that stream to onReceiveFinish.
 * Send queues BeginSendTo to the same remote endpoint under a lock, and SendCallback completes it.
 * Close moves the state through Closeing to Closed, which stops further receives from being
 * re-armed. SocketExceptions at each stage go to the inherited Exception method with
 * ConnectingFailed.
 */
namespace CS.Net
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    public class CSSocketUDP : CSSocket, ISocket
    {
        /// <summary>
        /// Receive thread: created in Receive, aborted and cleared in Close.
        /// </summary>
        protected Thread loop;
        protected Socket mSocket;
        /// <summary>
        /// Target of every send; it is also passed by ref to BeginReceiveFrom.
        /// </summary>
        protected EndPoint remote;
        /// <summary>
        /// DNS result cached across Connect calls until Close clears it.
        /// </summary>
        protected IPHostEntry host;
        /// <summary>
        /// Connect fails with ConnectedFailed when this index is not below the number of resolved
        /// addresses.
        /// </summary>
        protected int hostindex;

        protected string mIPAdress;
        protected int mPort;

        /// <summary>
        /// Size of the receive buffer and the byte count given to each BeginReceiveFrom.
        /// </summary>
        protected int mMTU = 1024;

        protected NetState mNetState;
        protected NetType type;

        /// <summary>
        /// Lock object that serializes Send calls.
        /// </summary>
        private readonly object syncer = new object();

        /// <summary>
        /// 构造
        /// </summary>
        public CSSocketUDP()
        {
        }

        /// <summary>
        /// 类型
        /// </summary>
        public override NetType netType { get { return type; } }

        /// <summary>
        /// 链接状态
        /// </summary>
        public override NetState netState { get { return mNetState; } }

        /// <summary>
        /// 链接
        /// </summary>
        public override Socket socket { get { return mSocket; } }

        /// <summary>
        /// get ip
        /// </summary>
        public override string ipAddress { get { return mIPAdress; } }

        /// <summary>
        /// get port
        /// </summary>
        public override int port { get { return mPort; } }

        /// <summary>
        /// True only in the Connected state; Connecting, Closeing, Closed and both failure states
        /// all give false.
        /// </summary>
        public override bool connected { get { return mNetState == NetState.Connected; } }

        /// <summary>
        /// get udp max size 
        /// </summary>
        public virtual int MTU { get { return mMTU; } }

        /// <summary>
        /// 链接
        /// </summary>
        public override void Connect()
        {
            // The default is IPv4 UDP.
            this.Connect(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }

        public virtual void Connect(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
        {
            try
            {
                // Connecting again while connected tears down the old socket and thread first.
                if (mNetState == NetState.Connected)
                    Close();

                if (host == null)
                {
                    // The ipAddress property is resolved only when no cached entry exists, so
                    // repeated Connect calls reuse the first lookup.
                    host = Dns.GetHostEntry(ipAddress);
                }

                mNetState = NetState.Connecting;

                if (host.AddressList.Length > 0)
                {
                    // Example: with one resolved address, hostindex 0 passes and hostindex 1
                    // fails.
                    if (host.AddressList.Length <= hostindex)
                    {
                        mNetState = NetState.ConnectedFailed;
                        return;
                    }

                    // The local variable shadows the property, so this.ipAddress is needed to read
                    // the configured address.
                    var ipAddress = GetIpAddress(this.ipAddress);
                    remote = new IPEndPoint(ipAddress, port);
                    mSocket = new Socket(addressFamily, socketType, protocolType);
                    // The state must be Connected before Receive, because ReceiveCallback re-arms
                    // only in that state and Send drops data otherwise.
                    mNetState = NetState.Connected;

                    Receive();
                }
                else
                {
                    mNetState = NetState.ConnectedFailed;
                }
            }
            catch (System.Net.Sockets.SocketException e)
            {
                // Only SocketException is caught; other exceptions from DNS or socket creation
                // propagate to the caller.
                Exception(NetState.ConnectingFailed, e);
            }
        }

        /// <summary>
        /// 发包
        /// </summary> 
        public override void Send(byte[] data)
        {
            lock (syncer)
            {
                // Outside the Connected state the data is dropped without any notice.
                if (mNetState == NetState.Connected)
                {
                    try
                    {
                        mSocket.BeginSendTo(data, 0, data.Length, SocketFlags.None, remote, SendCallback, null);
                    }
                    catch (System.Net.Sockets.SocketException e)
                    {
                        Exception(NetState.ConnectingFailed, e);
                    }
                }
            }
        }

        /// <summary>
        /// 收包
        /// </summary>
        public override void Receive()
        {
            if (loop == null)
            {
                // The thread body only starts the first asynchronous receive and then ends; later
                // receives are chained from ReceiveCallback.
                loop = new Thread(() =>
                {
                    try
                    {
                        if (mSocket != null)
                        {
                            // One state object and its buffer are reused for every datagram in the
                            // chain.
                            var state = new StateObject(MTU);
                            state.socket = mSocket;
                            mSocket.BeginReceiveFrom(state.buffer, 0, MTU, SocketFlags.None, ref remote, ReceiveCallback, state);
                        }
                    }
                    catch (System.Net.Sockets.SocketException e)
                    {
                        Exception(NetState.ConnectingFailed, e);
                    }
                });
            }
            loop.Start();

        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            // Leaving the Connected state first keeps ReceiveCallback from re-arming and Send from
            // queuing new data.
            mNetState = NetState.Closeing;
            if (loop != null)
            {
                loop.Abort();
                loop = null;
            }

            if (mSocket != null)
            {
                mSocket.Close();
                // Clearing host makes the next Connect run a fresh DNS lookup.
                host = null;
            }
            mNetState = NetState.Closed;
        }

        #region callback

        public virtual void ConnectCallback(IAsyncResult ar)
        {
            try
            {
            }
            catch (System.Net.Sockets.SocketException e)
            {
                Exception(NetState.ConnectingFailed, e);
            }
        }

        public virtual void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Completes the asynchronous send, so errors from the send surface here.
                mSocket.EndSendTo(ar);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                Exception(NetState.ConnectingFailed, e);
            }
        }

        public virtual void ReceiveCallback(IAsyncResult ar)
        {
            try
            {

                StateObject so = (StateObject)ar.AsyncState;
                Socket s = so.socket;

                // When the socket reports not connected, the callback returns without re-arming,
                // which ends the receive chain.
                if (!s.Connected)
                    return;

                // Each datagram's sender is read into from, so remote keeps the server's address
                // for later sends.
                EndPoint from = remote;
                // recv is the datagram's byte count, at most MTU.
                int recv = s.EndReceiveFrom(ar, ref from);
                if (recv > 0)
                {
                    // The stream is not reset here, so its contents build up across datagrams
                    // unless the listener empties it.
                    so.stream.Write(so.buffer, 0, recv);
                    if (onReceiveFinish != null) onReceiveFinish(so.stream);
                }
                else if (so.stream.Length > 0 && onReceiveFinish != null)
                    onReceiveFinish(so.stream);

                // Re-arms with the same buffer and state object only while the state is still
                // Connected.
                if (mNetState == NetState.Connected)
                    mSocket.BeginReceiveFrom(so.buffer, 0, MTU, SocketFlags.None, ref remote, ReceiveCallback, so);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                Exception(NetState.ConnectingFailed, e);
            }
        }
        #endregion
    }
}
