/*
 * An asynchronous TCP client built on System.Net.Sockets Begin/End calls. Callers set the address
 * with SetIPAddressaAndPort and choose InterNetworkType, then call Connect. Connect resolves the
 * host and starts BeginConnect; ConnectCallback marks the socket Connected, fires
 * onConnentCallback and starts Receive. ReceiveCallback appends each read to a StateObject stream,
 * passes it to onReceiveFinish and re-arms itself until the state leaves the connected range.
 * mNetState is written from both caller threads and callbacks. Socket errors go through the
 * inherited Exception, which closes the socket and notifies onException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using UnityEngine;

namespace CS.Net
{
    public class CSSocketTCP : CSSocket, ISocket
    {
        protected InterNetworkType interNetworkType;

        protected Socket mSocket;

		protected IPHostEntry host;
        /// <summary>
        /// Holds every address from the last DNS lookup in Connect, not only the one that was
        /// chosen.
        /// </summary>
        protected IPAddress[] address;
        protected int hostindex;

        protected string mIPAdress;
        protected int mPort;

        /// <summary>
        /// Lifecycle state, set by public calls and by async callbacks; ReceiveCallback reads it to
        /// decide whether to issue another read.
        /// </summary>
        protected NetState mNetState;

        protected NetType type;

        /// <summary>
        /// After a call to Socket.Disconnect(true), a
        /// socket can only be connected again if you call
        /// Bind() first.
        /// </summary>
        public bool resueSocket;
		public bool netDebug;

		/// <summary>
		/// Separate lock objects, so send completions serialize only with each other and receive
		/// completions only with each other.
		/// </summary>
		protected object sendLocked = new object(); 
		protected object receiveLocked = new object();

        public override NetType netType
        {
            get { return type; }
        }
        public override NetState netState
        {
            get { return mNetState; }
        }

        public override Socket socket
        {
            get { return mSocket; }
        }

        public override string ipAddress
        {
            get { return mIPAdress; }
        }

        public override int port
        {
            get { return mPort; }
        }

        public override bool connected
        {
            // False once Close has set mSocket to null; otherwise it reports the socket's status
            // as of its last operation.
            get { return mSocket == null? false:mSocket.Connected ;}
        }

        public override InterNetworkType InterNetworkType
        {
            get
            {
                return interNetworkType;
            }
            set
            {
                interNetworkType = value;
            }
        }

        public CSSocketTCP()
        {
            
        }

        public void SetIPAddressaAndPort(string ip, int port)
        {
            this.mIPAdress = ip;
            this.mPort = port;
        }

        /// <summary>
        /// An InterNetworkType other than IPV4 or IPV6 makes this a no-op that leaves mNetState
        /// unchanged.
        /// </summary>
        public override void Connect()
        {
            if (this.InterNetworkType == InterNetworkType.IPV4)
            {
			
				Connect(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            else if (this.InterNetworkType == InterNetworkType.IPV6)
            {
                Connect(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
        }

		public void Connect(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
		{
			try 
			{
                mNetState = NetState.Connecting;
                IPAddress ipAddress = null;
                // A literal address skips DNS. A host name is resolved, and the first result whose
                // family matches is used, e.g. for an IPv6 request with results [v4, v6], index
                // stops at 1.
                if (!IPAddress.TryParse(this.ipAddress, out ipAddress))
                {
                    Debug.Log(string.Format("[Use DNS.GetHostAddresses(string domain) : {0}]", this.ipAddress));
					int index = 0;
					address = Dns.GetHostAddresses(this.ipAddress);
					if(address.Length>0)
					{
						while(index<address.Length)
						{
							ipAddress = address[index];
							if(addressFamily==ipAddress.AddressFamily)
							{
								break;
							}else{
								index++;
								ipAddress = null;
							}
						}

					}
					
                }
				Debug.Log(string.Format("[ Connect family={0} ip={1} ]",addressFamily,ipAddress));
                // ipAddress is null when the name resolved to nothing, or to no address of the
                // requested family; that case is reported as AddressNotAvailable through
                // Exception.
                if (ipAddress != null)
                {
                    IPEndPoint point = new IPEndPoint(ipAddress, port);
                    // Each connect creates a new Socket. The same instance is passed as async
                    // state, so ConnectCallback ends the connect on that socket.
                    this.mSocket = new Socket(addressFamily, socketType, protocolType);
                    mSocket.BeginConnect(point, new AsyncCallback(ConnectCallback), mSocket);
                }
                else
                {
                    Exception(NetState.ConnectingFailed, new System.Net.Sockets.SocketException((int)SocketError.AddressNotAvailable));
                }
			}
			catch(System.Net.Sockets.SocketException ex)
			{
				// Only SocketException is caught here; other exceptions from Dns or the Socket
				// constructor reach the caller.
				Exception(NetState.ConnectingFailed, ex);
			}
		}


        public override void Send(byte[] bytes)
        {
            try
            {
                AssetException();
                // mSocket must already exist. The whole array is sent, and completion is handled
                // in SendCallback; only a SocketException thrown while starting the send becomes
                // SendingFailed.
                mSocket.BeginSend(
                    bytes, 
                    0, 
                    bytes.Length, 
                    SocketFlags.None, 
                    new AsyncCallback(SendCallback), 
                    mSocket);
                return;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                Exception(NetState.SendingFailed, ex);
                return;
            }
            finally
            {
                
            }
        }

        public override void Receive()
        {
            try
            {
                if (mSocket == null || mSocket.Connected == false)
                {
                    throw new InvalidOperationException("Socket not Connected or Not Found Socket Object");
                }
                // Each Receive starts a new chain with a fresh StateObject: its buffer is
                // StateObject.BufferSize bytes, and its stream collects everything this chain
                // reads.
                StateObject stateObject = new StateObject();
                stateObject.socket = mSocket;

                stateObject.socket.BeginReceive(
                    stateObject.buffer, 
                    0, 
                    StateObject.BufferSize, 
                    SocketFlags.None, 
                    new AsyncCallback(ReceiveCallback), 
                    stateObject);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                Exception(NetState.ReceivingFailed, ex);
            }
        }
		
		/// <summary>
		/// Synchronous. The state becomes Disconneting before the null check, so with no socket it
		/// stays Disconneting.
		/// </summary>
		public virtual void Disconnect()
		{
			mNetState = NetState.Disconneting;
			if(mSocket==null) 
                return;

			mSocket.Disconnect(resueSocket);
			host = null;

			mNetState =  NetState.Disconneted;
		}

		public virtual void AsyncDisconnect()
		{
			if(mSocket==null)
				return ;
			mNetState = NetState.Disconneting;
			// Both directions are shut down before BeginDisconnect. DisconnectCallback later fires
			// onDisconnect or onClose and then sets Disconneted.
			mSocket.Shutdown(SocketShutdown.Both);
			mSocket.BeginDisconnect(resueSocket,new AsyncCallback(DisconnectCallback),mSocket);

		}

        /// <summary>
        /// Order matters: Disconnect, then Close, then null mSocket. On any exception the socket is
        /// still closed if it was not yet nulled, and finally always sets Closed and fires onClose.
        /// </summary>
        public override void Close()
        {
            if (mSocket == null)
                return;
            Debug.Log(string.Format("Socket Close [ ip={0} ]",this.ipAddress));

            mNetState = NetState.Closeing;
            
            try
            {
                this.Disconnect();
                mSocket.Close();
                mSocket = null;
            }
            catch (Exception)
            {
                if(mSocket!=null)
                    mSocket.Close();
            }
            finally
            {
                mNetState = NetState.Closed;

                if (onClose != null)
                {
                    onClose(this);
                }
            }
        }


        protected virtual void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket socket = ar.AsyncState as Socket;
                // EndConnect throws SocketException when the connect failed; the catch below
                // reports it as ConnectedFailed.
                socket.EndConnect(ar);

                if (socket.Connected)
                {
                    mNetState = NetState.Connected;

                    if (onConnentCallback != null)
                    {
                        onConnentCallback(NetState.Connected, this);
                    }
                    // Reading starts only after onConnentCallback has run, so listeners see
                    // Connected before any data arrives.
                    this.Receive();
                    
                }
                else
                {
                    Debug.Log("[ConnectCallback Failed]");
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                Exception(NetState.ConnectedFailed, ex);
            }
        }

        protected virtual void SendCallback(IAsyncResult ar)
        {
			lock(sendLocked)
			{
	            try
	            {
	                Socket client = ar.AsyncState as Socket;
	                int bytesSent = client.EndSend(ar);
	
	                // The InvalidOperationException thrown here is caught below and only logged,
	                // so a send that completes after a disconnect does not close anything.
	                if (!client.Connected)
	                {
	                    throw new InvalidOperationException("[SendCallback] Socket not Connected or Not Found Socket Object");
	                }
	
	                if (onSendCallback != null)
	                {
	                    onSendCallback(NetState.SendSuccess);
	                }
	            }
	            catch (System.Net.Sockets.SocketException ex)
	            {
	                Exception(NetState.SendedFailed, ex);
	            }
	            catch (InvalidOperationException ex)
	            {
	                Debug.LogException(ex);
	            }
			}
        }

        protected virtual void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
				lock(receiveLocked)
				{
					StateObject so = (StateObject)ar.AsyncState;
					if(so==null)
						return ;
					Socket client = so.socket;

					if (client == null || !client.Connected)
					{
						return;
					}
					else
					{
						// read == 0 means the peer closed the connection; already buffered data is
						// still delivered once below, receiving stops and the heartbeat finds the
						// connection lost.
						int read = client.EndReceive(ar);


						if (read > 0)
						{
							// so.stream is never reset here, so each onReceiveFinish call gets the
							// same stream with this read appended.
							so.stream.Write(so.buffer,0,read);
							
							if (onReceiveFinish != null)
							{
								onReceiveFinish(so.stream);
							}
						}
						else
						{
							if (so.stream.Length > 0 && onReceiveFinish != null)
							{
								onReceiveFinish(so.stream);
							}
							return;
						}

						// The next read reuses the same StateObject, buffer and stream.
						if (client != null && client.Connected)
						{
							//为了避免闭锁导致的尬不可预料部分
							if(netState != NetState.Closed &&
							   netState != NetState.Closeing &&
							   netState != NetState.Disconneted &&
							   netState != NetState.Disconneting)
							{
								client.BeginReceive(so.buffer, 0, StateObject.BufferSize, SocketFlags.None,new AsyncCallback(ReceiveCallback), so);
							}
						}
					}
				}

            }
            catch (InvalidOperationException ex)
            {
                // Argument and index errors are only logged. They end this receive chain without
                // closing the socket.
                Debug.LogException(ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Debug.LogException(ex);
            }
            catch (IndexOutOfRangeException ex)
            {
                Debug.LogException(ex);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // A SocketException while receiving closes the connection through Exception with
                // ReceiveFailed.
                Exception(NetState.ReceiveFailed, ex);
            }
			finally
			{
				
			}
        }

        /// <summary>
        /// onDisconnect takes priority over onClose. Handlers run before mNetState is set to
        /// Disconneted, so they still see Disconneting.
        /// </summary>
        protected virtual  void DisconnectCallback(IAsyncResult ar)
        {
            Socket client = (Socket)ar.AsyncState; 
            client.EndDisconnect(ar);
            host = null;

            if (onDisconnect != null)
            {
                onDisconnect(this);
            }
            else if (onClose != null)
            {
                onClose(this);
            }
			mNetState = NetState.Disconneted;
        }

        private void AssetException(bool available = true)
        {
        }
    }
}
