/*
 * Holds one lazily created client that owns the TCP connection and its receiver, passes connect,
 * close and send calls on to it, and runs a heartbeat thread. OnApplicationRunning starts that
 * thread, which about once a second invokes the TCP heartbeat callback while connected.
 * OnApplicationQuit stops it through the shared isplaying flag and an abort, then closes the
 * sockets. Sends are dropped without notice unless the TCP state is Connected.
 */
using UnityEngine;
using CS;
using System.Threading;
using CS.Net;
using CS.Net.Reveive;
using System.Net.Sockets;
using Broadcast;

namespace CS
{
    /// <summary>
    /// 网游客户端
    /// </summary>
    public class GameClient
    {
        /// <summary>
        /// Copied into the TCP protocol on each Connect, so it must be set before Connect for that
        /// connection to see it.
        /// </summary>
        public static InterNetworkType InterNetworkType;
        private static GameClient mInst;
        /// <summary>
        /// Static flag shared with the heartbeat thread: OnHeart keeps looping only while it is
        /// true.
        /// </summary>
        private static bool isplaying = false;

        /// <summary>
        /// Creates the instance on first access and returns that same instance afterwards.
        /// </summary>
        public static GameClient Inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new GameClient();
                }
                return mInst;
            }
        }

        private Thread thread;

        /// <summary>
        /// 接受数据
        /// </summary>
        private TcpReceive tcpReceive = new TcpReceive();

        /// <summary>
        /// 接受数据
        /// </summary>
        public TcpReceive TcpReceive
        {
            get { return tcpReceive; }
        }
        /// <summary>
        /// TCP 协议
        /// </summary>
        private TCPProtocol tcp = new TCPProtocol();


        /// <summary>
        /// TCP 协议
        /// </summary>
        public TCPProtocol TCP
        {
            get { return tcp; }
        }

        /// <summary>
        /// UDP 协议
        /// </summary>
        private UDPProtocol udp;

        /// <summary>
        /// UDP 协议
        /// </summary>
        public UDPProtocol UDP
        {
            get { return udp; }
        }

        /// <summary>
        /// 延迟情况
        /// </summary>
        public int ping
        {
            get { return tcp.ping; }
        }

        /// <summary>
        /// 网络状态
        /// </summary>
        public NetState state
        {
            get { return tcp.netState; }
        }

        public void OnApplicationRunning()
        {
            Debug.Log("[ OnApplicationRunning ]");
            // Set before the thread starts; otherwise OnHeart would read false and exit at once.
            isplaying = true;
            try
            {
                // Aborts any earlier heartbeat thread so that repeated calls leave a single loop
                // running.
                if (thread != null)
                {
                    thread.Abort();
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("OnApplicationRunning >> Exception:" + e);
            }
            finally
            {
                // In finally so a new thread starts even when aborting the old one throws.
                thread = new Thread(OnHeart);
                thread.Start();
            }
        }

        public void OnApplicationQuit()
        {
            Debug.Log("[ OnApplicationQuit ]");
            // When the guide is neither at step 1000 nor marked passed, reports the step reached
            // as "step|0", so step 12 gives "12|0".
            if (GameProData.Inst().gameStepData.guideEndStep != 1000 && !GameProData.Inst().gameStepData.IsPassGuide)
            {
                Debug.Log("GameProData.Inst().gameStepData.guideEndStep=" + GameProData.Inst().gameStepData.guideEndStep);
                System.Text.StringBuilder str = new System.Text.StringBuilder();
                str.Append(GameProData.Inst().gameStepData.guideEndStep.ToString());
                str.Append("|");
                str.Append("0");
                PhonePlatformEvent.PlatformSendToSDKDot("event_xsyd", str.ToString());
            }
            try
            {
                if (thread != null)
                {
                    thread.Abort();
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("OnApplicationQuit >> Exception:" + e);
            }
            finally
            {

                // Cleared after the abort attempt, so the heartbeat loop also ends at its next
                // check if the abort did not stop it.
                isplaying = false;
                if (tcp != null)
                {
                    tcp.Close();
                }
                if (udp != null)
                {
                    udp.Close();
                }
            }
        }

        /// <summary>
        /// Runs on the background thread. The nested checks invoke tcp.onHeart only for an existing
        /// socket in the Connected state, and each pass sleeps 1000 ms whether or not it fired.
        /// </summary>
        private void OnHeart()
        {
            while (isplaying)
            {
                if (tcp != null)
                {
                    if (tcp.socket != null)
                    {
                        if (tcp.netState == NetState.Connected)
                        {
                            tcp.onHeart.Invoke(tcp);
                        }
                    }
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {

        }
        /// <summary>
        /// 连接服务器
        /// </summary>
        public void Connect(string ip, int port, ServerType type)
        {
            // The receiver is bound to tcp, and the address and server type are set, before
            // tcp.Connect runs as the last step.
            tcp.InterNetworkType = InterNetworkType;
            tcpReceive.Init(tcp);
            tcp.SetIPAddressaAndPort(ip, port);
            tcp.serverType = type;
            tcp.Connect();
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            if (tcp != null)
            {
                tcp.Close();
            }
        }

        /// <summary>
        /// 发送到协议队列
        /// </summary>
        public void SendToQueue(ushort identifiers, byte[] bytes, byte receipt = 0)
        {
            // Queues only while Connected; otherwise the message is discarded without notice.
            if (tcp.netState == NetState.Connected)
            {
                tcp.SendToQueue(identifiers, bytes, receipt);
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="bytes"></param>
        public void Send(ushort identifiers, byte[] bytes, byte receipt = 0)
        {
            if (tcp.netState == NetState.Connected && tcp != null)
            {
                tcp.Send(identifiers, bytes, receipt);
            }
        }

        /// <summary>
        /// Copies the stream's first Length bytes, then reads the identifier from bytes 2 and 3 in
        /// the machine's byte order: on little-endian hardware, 0x34 at index 2 and 0x12 at index 3
        /// give 0x1234. The whole buffer, header included, is sent.
        /// </summary>
        public void Send(NetBitStream stream, byte receipt = 0)
        {
            byte[] bytes = new byte[stream.Length];
            System.Array.Copy(stream.BYTES, 0, bytes, 0, bytes.Length);
            ushort identifiers = System.BitConverter.ToUInt16(bytes, 2);
            if (tcp.netState == NetState.Connected)
            {
                tcp.Send(identifiers, bytes, receipt);
            }
        }
    }
}
