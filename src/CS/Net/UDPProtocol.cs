using System;
using System.Net.Sockets;
using UnityEngine;
using System.Threading;

namespace CS.Net
{
    /// <summary>
    /// u d p protocol.
    /// </summary>
    public class UDPProtocol : CSSocketUDP
    {

        public override int MTU
        {
            get
            {
                return base.MTU;
            }
        }
        public OnHeart onHeart;
        //心跳包 延迟毫秒数
        public int ping = 0;
        //心跳包
        Timer timer;

        public UDPProtocol() : base()
        {
        }

        public override void Connect()
        {
            Connect(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }

        public override void Connect(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
        {
            base.Connect(addressFamily, socketType, protocolType);
        }
        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="data"></param>
        public override void Send(byte[] data)
        {
            base.Send(data);
        }

        public override void Receive()
        {
            base.Receive();
        }
        /// <summary>
        /// 关闭连接，结束异步socket
        /// </summary>
        public override void Close()
        {
            base.Close();
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
        /// <summary>
        /// 连接成功
        /// </summary>
        /// <param name="ar"></param>
        public override void ConnectCallback(System.IAsyncResult ar)
        {
            base.ConnectCallback(ar);
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
            if (mNetState == NetState.Connected)
            {
                // Heartbeat fires right away and then every second, on a thread-pool thread.
                timer = new System.Threading.Timer(new TimerCallback(Loop), null, 0, 1000);
            }
        }
        /// <summary>
        /// 发送成功
        /// </summary>
        /// <param name="ar"></param>
        public override void SendCallback(IAsyncResult ar)
        {
            base.SendCallback(ar);
        }
        /// <summary>
        /// 接收成功
        /// </summary>
        /// <param name="ar"></param>
        public override void ReceiveCallback(IAsyncResult ar)
        {
            base.ReceiveCallback(ar);
        }
        /// <summary>
        /// 心跳
        /// </summary>
        /// <param name="state"></param>
        protected virtual void Loop(object state)
        {
            if (onHeart != null)
            {
                onHeart(this);
            }
        }
        /// <summary>
        /// 设置IP和端口
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public void SetIPAddressaAndPort(string ip, int port)
        {
            mIPAdress = ip;
            mPort = port;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="UDPProtocol"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="UDPProtocol"/>.</returns>
        public override string ToString()
        {
            return string.Format("[UDPProtocol ip:{0}, port:{1}], MTU:{2}", mIPAdress, mPort, mMTU);
        }
    }

}
