using System;
using System.Linq;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using UnityNetwork;

namespace UnityNetwork
{
    /// <summary>
    /// Connects to one game server over TCP, trying each resolved address in turn until one
    /// accepts, and feeds received bytes to a ReceiveToPacket parser.
    /// </summary>
    public class MyNetTcpClient
    {
        private ReceiveToPacket rtop;
        #region 成员属性
        private IPHostEntry hostEntry;//主机IP
        /// <summary>
        /// Stays true until the first successful connect and decides whether success is pushed as
        /// id 1 or id 4.
        /// </summary>
        private bool mIsFirstConnect = true;
        public string address;//服务端连接地址
        public int remotePort;//远端端口
        public int _sendTimeout = 3000;//发送等待时间
        public int _revTimeout = 10000;//接收等待时间

        /// <summary>
        /// Wrapped modulo the address count in Connect, so a value past the end starts again from
        /// the first address.
        /// </summary>
        public int addressIndex = 0;	// Index of address currently being used (for when a server has more than one)

        private NetworkManager _netMgr;
        private Socket _socket;
        private Timer heart;
        public Callback onConnected;   //连接成功回调
        private byte[] bytes = new byte[4096];
        public TimerCallback onHeartBeatCallback;   //心跳回调

        private ServerType _serverType;

        //检测链接
        public bool isConnected
        {
           // Socket.Connected reflects the last operation, so this can stay true after the peer
           // has gone until a send or receive fails.
           get{
                if (_socket == null || !_socket.Connected)
                {
                    return false;
                }
                return true;
               
           }
        }      

        public bool isFirstConnect
        {
            get
            {
                return mIsFirstConnect;
            }
        }
       

        #endregion


        public MyNetTcpClient(string ipAdress, int port, ServerType serverType)
        {//构造方法       

            _serverType = serverType;
            address = ipAdress;
            remotePort = port;
            _netMgr = NetworkManager.Instance;

            //接受数据，处理数据
            rtop = new ReceiveToPacket(_netMgr, _serverType);
        }
        //连接
        public bool Connect()
        {
            // An already connected socket is kept and no new attempt is started.
            if (_socket != null && _socket.Connected)
            {
                return true;
            }

            try
            {                
                // Runs before every attempt, including the retries started from
                // ConnectionCallBack.
                _netMgr.Close();
                UnityEngine.Debug.Log(address + " ; " + remotePort);
                if (hostEntry == null)
                {
                    // Resolved once and cached, so retries and later reconnects reuse the same
                    // address list.
                    hostEntry = Dns.GetHostByName(address);
                }

                // Go through the AddressList to begin the connection process.
                // Might be both an IPv6 and IPv4 address, or more than one of either.
                // BeginConnect will return immediately however, so the process will be started and finished in the ConnectCallback.
                addressIndex = addressIndex % hostEntry.AddressList.Length;
                IPAddress ipAddress = hostEntry.AddressList[addressIndex];
                IPEndPoint myEncPoint = new IPEndPoint(ipAddress, remotePort);
                _socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // Returns at once, so true from Connect only means the attempt was started, not
                // that it succeeded.
                IAsyncResult result = _socket.BeginConnect(myEncPoint,
                                                    new AsyncCallback(ConnectionCallBack), _socket);
            }
            catch (Exception e)
            {
                // Errors such as a failed name lookup are pushed to handlers as id 2 with the
                // exception text.
                PushPacket(2, "Connect Error// " + e.Message);

                return false;
            }
            

            return true;

        }
        //throw an event << 推送
        private void PushPacket(ushort msgid, string exception)
        {
            // Builds an id-only packet with an error string and hands it straight to the operation
            // handler, skipping the byte parser. It runs on whichever thread calls it, including
            // socket callback threads.
            NetPacket tep = new NetPacket();
            tep.SetIDOnly(msgid);
            tep._error = exception;
            tep._peer = _socket;
            rtop.operation.Operation(tep);
        }


        #region 连接回调
        // The callback called after connection function Socket.BeginConnect completes
        void ConnectionCallBack(IAsyncResult ar)
        {
            // Runs on a thread-pool thread, not Unity's main thread.
            Socket tepSocket = (Socket) ar.AsyncState;
            Debug.Log(">>>>>>connect to server : " + address + "===" + remotePort + " ; " + tepSocket.Connected);

            if (tepSocket.Connected)
            {
                if (mIsFirstConnect)
                {
                    // Id 1 marks the first successful connect and id 4 any later one; the flag
                    // only changes on success.
                    PushPacket(1, _serverType.ToString());
                    
                }
                else
                {
                    PushPacket(4, _serverType.ToString());
                }

                mIsFirstConnect = false;
                
                Receive();
            }
            else
            {
                // Couldn't connect, so try the next address in AddressList
				// BeginConnect will succeed on any syntactically valid IPv6 or IPv4 address, so we can't check validity here
				// as we don't know the port yet, or get any information about the server. This is why we iterate
				// through all addresses until one connects.
				addressIndex++;
				// Once every address has failed, no further attempt is made and no event is
				// pushed.
				if (addressIndex < hostEntry.AddressList.Length)
				{
					Connect();
				}
            }

        }//end ConnectionCallBack
        #endregion

     
        void OnHeartBeatCallback(object state)
        {
            if (onHeartBeatCallback != null)
            {
                onHeartBeatCallback(state);
            }
        }

     
        //断开连接 ， 等待连接
        public void Disconnect(int timeout)
        {

            GameStaticData.curServerState = 4;   //客户端开始断开链接


            
            UnityEngine.Debug.Log( ">>>>>>>>>>...客户端主动断开链接// 。。。。 ");
            if (_socket != null)
            {
                if (_socket.Connected)
                {
                    // Only the receive side is shut down before the socket is closed.
                    _socket.Shutdown(SocketShutdown.Receive);
                    _socket.Close();
                }
                else
                {
                    _socket.Close();
                }
            }

            if (heart != null)
            {
                heart.Dispose();
                
            }

            // Cleared so isConnected reports false and Send returns early until Connect creates a
            // new socket.
            _socket = null;
            _netMgr.Close();
        }
        #region -------发送  ---------------

       
        /// <summary>
        /// Sending is fire-and-forget. Each call wraps the socket in a new NetworkStream and starts
        /// an asynchronous write that SendCallback completes. Data is dropped silently when no
        /// socket is connected.
        /// </summary>
        public void Send(NetBitStream bts)
        {
            if (_socket == null)
            {
                return;
            }

            if (!_socket.Connected)
            {
                return;
            }

            NetworkStream nwStream;
            lock (_socket)
            {
                nwStream = new NetworkStream(_socket);
            }

            if (nwStream.CanWrite)
            {
                try
                {
                    // If the write cannot be started, id 3 is pushed and the connection is torn
                    // down.
                    nwStream.BeginWrite(bts.BYTES, 0, bts.Length, new AsyncCallback(SendCallback), nwStream);
                }
                catch (System.Exception ex)
                {
                    PushPacket(3, "Send:write error");
                    Disconnect(0);
                }
            }
        }
        /// <summary>
        /// 从客户端发送切分拼接消息
        /// </summary>
        /// <param name="bts"></param>
        public void Send(CS.Net.NetBitStream bts)
        {
            if (_socket == null)
            {
                return;
            }

            if (!_socket.Connected)
            {
                return;
            }

            NetworkStream nwStream;
            lock (_socket)
            {
                nwStream = new NetworkStream(_socket);
            }

            if (nwStream.CanWrite)
            {
                try
                {
                    // Same flow as the other overload, for CS.Net.NetBitStream.
                    nwStream.BeginWrite(bts.BYTES, 0, bts.Length, new AsyncCallback(SendCallback), nwStream);
                }
                catch (System.Exception ex)
                {
                    PushPacket(3, "Send:write error");
                    Disconnect(0);
                }
            }
        }

        // This method is called by Send immediately before exiting
        void SendCallback(IAsyncResult ar)
        {
            // Closing this stream leaves the socket open, because a NetworkStream built from a
            // socket alone does not own it.
            NetworkStream nwStream = (NetworkStream)ar.AsyncState;
            try
            {
                nwStream.EndWrite(ar);
                nwStream.Flush();
                nwStream.Close();
            }
            catch (System.Exception ex)
            {
                // A failed write is handled like a failed start: id 3 is pushed and the client
                // disconnects.
                PushPacket(3, "SendCallBack：callback error");
                Disconnect(0);
            }
        }
        #endregion

        #region 接收数据   使用begerRecieve
        //开启接收数据
        void Receive()
        {

            // Create the state object.
            try
            {
                // One StateObject and its 2048-byte buffer serve the whole connection and are
                // reused for every receive.
                StateObject state = new StateObject();
                state.workSocket = this._socket;
                // Begin receiving the data from the remote device.
                this._socket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);
            }
            catch (System.Exception e)
            {
                Debug.Log("ExceptionReceive:" + e.ToString() + e.StackTrace);
            }
           

        }//end  Receive
        //添加数据到 NetPacket 转换器 
        private void ReceiveCallback(IAsyncResult ar)
        {

            // AddReceiveData runs before the next BeginReceive is posted, so the buffer is not
            // refilled while it is being read. Any exception, including one from the parser, ends
            // the loop; unless the socket was already closed by Disconnect, id 3 is pushed and the
            // client disconnects.
            try
            {
                // Retrieve the state object and the client socket 
                // from the asynchronous state object.
                StateObject state = (StateObject)ar.AsyncState;
                Socket client = state.workSocket;
                // Read data from the remote device.
                int bytesRead = client.EndReceive(ar);
                // Zero bytes means the server closed the connection. The loop ends here, id 3 is
                // pushed and the client disconnects.
                if (bytesRead > 0)
                {
                    //真正接收得到的数据  
                    rtop.AddReceiveData(state.buffer, bytesRead);
                  

                }
                else
                {
                    if (client == _socket)
                    {
                        PushPacket(3, "Receive:connection closed");
                        Disconnect(0);
                    }
                    return;
                }
                // 再次调用Begin开始异步接收
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);
            }
            catch (System.Exception)
            {
                if (((StateObject)ar.AsyncState).workSocket == _socket && _socket != null)
                {
                    PushPacket(3, "ReceiveCallBack：callback error");
                    Disconnect(0);
                }
            }
            
        }
        #endregion
    

    }//end Mynteclient
}
