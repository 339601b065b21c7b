/*
 * A TCP client that connects with a timed wait, then reads on a background thread and hands framed
 * messages to NetworkManager's queue for the main loop. Connection events and errors are queued
 * the same way, as id-only packets that carry a text. Received bytes are joined to the unfinished
 * tail of the previous read in remainBytes, and SplitPackage cuts out the complete frames, each of
 * which starts with a 2-byte length and a 2-byte id. Each send writes asynchronously through its
 * own NetworkStream, and Disconnect clears the shared queue.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;

using UnityEngine;

namespace UnityNetwork
{
    public class NetTCPClientNew
    {
        public string address;
        public int remotePort;
        private NetworkManager _netMgr;
        private Socket _socket;
        private Thread socketThread;

        private int debugCount = 0;

        public int _sendTimeout = 300;
        public int _revTimeout = 300;

        /// <summary>
        /// NetworkManager.Instance is read once here, so a NetworkManager must be constructed
        /// before this client.
        /// </summary>
        public NetTCPClientNew(string ipAdress, int port)
        {
            address = ipAdress;
            remotePort = port;
            _netMgr = NetworkManager.Instance;
        }

        byte[] bytes = new byte[1024 * 4];
        /// <summary>
        /// Bytes of an incomplete frame, kept between reads and placed in front of the next read.
        /// </summary>
        byte[] remainBytes = new byte[0];

        public bool Connect()
        {
            // While the socket is connected, Connect does nothing and returns true.
            if (_socket != null && _socket.Connected)
                return true;
            try
            {
                IPAddress ip = IPAddress.Parse(address);
                IPEndPoint endPoint = new IPEndPoint(ip, remotePort);

                Debug.Log(">>>>>>connect to server : " + address + "===" + remotePort);

                _socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                // Clears leftover bytes from an earlier connection so they are not joined to the
                // new stream.
                remainBytes = new byte[0];

                IAsyncResult async = _socket.BeginConnect(endPoint, new AsyncCallback(ConnectionCallBack), _socket);

                // Waits at most _revTimeout milliseconds, 300 by default, for the connection;
                // ConnectionCallBack is empty, so EndConnect below completes the connect.
                bool isOk = async.AsyncWaitHandle.WaitOne(_revTimeout, true);

                if (!isOk)
                {
                    Disconnect(0);
                    Debug.Log("connect Time Out");
                    return false;
                }
                else
                {
                    _socket.EndConnect(async);
                    // The CONNECTED notice is queued before the receive thread starts, so it
                    // enters the queue ahead of any data packet.
                    PushPacket((ushort)MsgID.CLIENT_PKG_CONNECTED, string.Empty);
                    // When this runs on the receive thread during a reconnect, that thread is
                    // still alive, so no second reader is started.
                    if (socketThread == null || !socketThread.IsAlive)
                    {
                        socketThread = new Thread(ReceiveSorket);
                        socketThread.IsBackground = true;
                        socketThread.Start();
                    }
                }

            }
            catch (Exception e)
            {
                // Failures, including an address that cannot be parsed, are reported as a
                // CONNECT_FAILED packet instead of being thrown.
                PushPacket((ushort)(MsgID.CLIENT_PKG_CONNECT_FAILED), "Connect A link failure " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds an id-only packet that carries a status or error text and the current socket,
        /// then queues it.
        /// </summary>
        private void PushPacket(ushort msgid, string exception)
        {
            NetPacket packet = new NetPacket();
            packet.SetIDOnly(msgid);
            packet._error = exception;
            packet._peer = _socket;
            _netMgr.AddPacket(packet);
        }

        private void PushPacket(NetBitStream stream)
        {
            NetPacket packet = new NetPacket();
            // Copies the frame bytes into the packet's own buffer, which must be at least as long
            // as the frame.
            stream.BYTES.CopyTo(packet._bytes, 0);
            packet.SetIDOnly(stream._header);
            packet._peer = stream._socket;
            _netMgr.AddPacket(packet);
        }
        private void ConnectionCallBack(IAsyncResult ar)
        {
        }

        public void Disconnect(int timeout)
        {
            GameStaticData.curServerState = (int)ServerState.Disconnect;
            // Aborts the receive thread only when another thread calls Disconnect; when the
            // receive thread calls it, that thread ends by leaving its own loop.
            if (socketThread != null && socketThread != Thread.CurrentThread)
            {
                socketThread.Abort();
                socketThread = null;
            }

            Debug.Log(">>>>>>>>>>...The client active broken links 。。。。 ");
            if (_socket != null && _socket.Connected)
            {
                _socket.Shutdown(SocketShutdown.Receive);
                _socket.Close();
            }
            else if (_socket != null)
            {
                _socket.Close();
            }
            _socket = null;
            // Close empties the shared packet queue, so packets not yet taken are dropped.
            _netMgr.Close();
        }

        private void ReceiveSorket()
        {
            while (true)
            {
                if (_socket == null)
                    return;

                // A dropped connection is rebuilt on this same thread; if the new attempt fails,
                // the Receive below throws and the catch block ends the thread.
                if (!_socket.Connected)
                {
                    this.Disconnect(0);
                    this.Connect();
                }

                try
                {
                    bytes = new byte[4096];
                    // Receive blocks until data arrives, the peer closes the connection, or the
                    // socket is closed.
                    int count = _socket.Receive(bytes);
                    // A zero-byte read means the peer closed the connection.
                    if (count <= 0)
                    {
                        this.Disconnect(0);
                        break;
                    }
                    if (bytes.Length > 2)
                    {
                        // Example: 3 leftover bytes plus 10 received bytes give a 13-byte buffer,
                        // which is parsed from index 0.
                        byte[] received = new byte[remainBytes.Length + count];
                        Array.Copy(remainBytes, 0, received, 0, remainBytes.Length);
                        Array.Copy(bytes, 0, received, remainBytes.Length, count);
                        SplitPackage(received, 0);
                    }
                    else
                    {
                        PushPacket((ushort)(MsgID.CLIENT_PKG_LOST), "1 Message length is wrong: ");
                    }
                         
                }
                catch (Exception e)
                {
                    // Any receive or parse exception is queued as CLIENT_PKG_LOST, and the thread
                    // ends after disconnecting.
                    PushPacket((ushort)(MsgID.CLIENT_PKG_LOST), "2 Message length is wrong: " + e.Message);
                    this.Disconnect(0);
                    break;
                }
            }
        }

        /// <summary>
        /// Each frame holds a 2-byte total length that includes the 4-byte header, then a 2-byte
        /// id, both read by BitConverter in the machine's byte order. For 13 bytes whose first
        /// length is 8, bytes 0 to 7 form one frame and index moves to 8; if the next length is 9,
        /// that frame is incomplete and its 5 bytes are kept in remainBytes.
        /// </summary>
        private void SplitPackage(byte[] bytes, int index)
        {
            while (true)
            {
                int headerLength = 4;
                if (bytes.Length < index + headerLength)
                    break;

                ushort length = BitConverter.ToUInt16(bytes, index);
                ushort header = BitConverter.ToUInt16(bytes, index + 2); 

                // A length below 4 also stops the parse and leaves those bytes in remainBytes.
                if (length >= headerLength && index + length <= bytes.Length)
                {
                    byte[] bytes_ = new byte[length];
                    Array.Copy(bytes, index, bytes_, 0, length);

                    NetBitStream networkStream = new NetBitStream();
                    networkStream.BYTES = bytes_;

                    networkStream.DecodeHeader();
                    // A frame with an empty body is consumed but not queued.
                    if (networkStream.BodyLength > 0)
                    {
                        PushPacket(networkStream);
                    }
                    index += length;
                    debugCount++;
                    // Every 50 frames, GameStaticData.DebugLodStr is reset to empty.
                    if (debugCount == 50)
                    {
                        debugCount = 0;
                        GameStaticData.DebugLodStr = string.Empty;
                    }

                }
                else
                    break;
            }
            // Copies the bytes from index to the end; the result is an empty array when every
            // frame was complete.
            remainBytes = new byte[bytes.Length - index];
            Array.Copy(bytes, index, remainBytes, 0, remainBytes.Length);
        }

        /// <summary>
        /// Does nothing without a connected socket; otherwise it starts writing the whole stream
        /// asynchronously and returns without waiting.
        /// </summary>
        public void Send(NetBitStream bts)
        {
            if (_socket == null) return;

            if (!_socket.Connected) return;

            NetworkStream stream;

            lock (_socket)
            {
                stream = new NetworkStream(_socket);
            }

            if (stream.CanWrite)
            {
                try
                {
                    // Each send uses a new NetworkStream, which SendCallback completes, flushes
                    // and closes.
                    stream.BeginWrite(bts.BYTES, 0, bts.Length,new AsyncCallback(SendCallback), stream);
                }
                catch (Exception ex)
                {
                    PushPacket((ushort)(MsgID.CLIENT_PKG_SEND_FAILED), "Send:Write data stream error");
                    this.Disconnect(0);
                }
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            NetworkStream stream = (NetworkStream)ar.AsyncState;
            try
            {
                stream.EndWrite(ar);
                stream.Flush();
                // The NetworkStream was created without owning the socket, so closing it leaves
                // the socket open.
                stream.Close();
            }
            catch(Exception e)
            {
                // A write error is queued as SEND_FAILED, and the connection is torn down.
                PushPacket((ushort)(MsgID.CLIENT_PKG_SEND_FAILED), "SendCallBack：The callback function, data stream error");
                this.Disconnect(0);
            }
        }
    }
}
