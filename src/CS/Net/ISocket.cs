/*
 * The shared parts of the socket layer. StateObject carries a socket, a fixed-size receive buffer
 * and a growing CSStream through one chain of async reads. CSSocket is the abstract base: it holds
 * the callback delegates, the error path and the address helpers, and subclasses supply state,
 * Connect, Send, Receive and Close. Exception ties these together by closing the subclass and then
 * calling onException. The local-address helpers walk the network interfaces and filter unicast
 * addresses by family.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections.Generic;

namespace CS.Net
{
    public class StateObject
    {
        /// <summary>
        /// Static and shared by every instance. The mtu constructor overwrites it, so after one new
        /// StateObject(1400), every later default buffer is also 1400 bytes.
        /// </summary>
        public static int BufferSize = 256;

        public Socket socket;
        public byte[] buffer;
        public CSStream  stream = new CSStream(1024);

        public StateObject()
        {
            buffer = new byte[BufferSize];
        }

        public StateObject(int mtu)
        {
            BufferSize = mtu;
            buffer = new byte[BufferSize];
        }

        /// <summary>
        /// After Close, buffer and socket are null, so the object cannot be used for another read.
        /// </summary>
        public void Close()
        {
            buffer = null;
            stream.Close();
            socket = null;
        }
    }

    public abstract class CSSocket : ISocket
    {
        public const bool NET_LOG = false;

        public ConnentFinishCallback    onConnentCallback;
        public SendFinishCallback       onSendCallback;
        public ReceiveFinishCallback    onReceiveFinish;
        public DisconnectFinishCallback onDisconnect;
        public CloseCallback            onClose;

        public SocketException onException;

        public int ping;

        public abstract NetType netType
        {
            get;
        }

        public abstract NetState netState
        {
            get;
        }

        public abstract System.Net.Sockets.Socket socket
        {
            get;
        }

        public abstract string ipAddress
        {
            get;
        }

        public abstract int port
        {
            get;
        }

        public abstract bool connected
        {
            get;
        }

        public abstract void Connect();
        public abstract void Send(byte[] data);
        public abstract void Receive();
        public abstract void Close();

        protected CSSocket() {}

        public virtual InterNetworkType InterNetworkType
        {
            get;
            set;
        }

        protected internal bool TryParseAddress(string addressAndPort, out string address, out ushort port)
        {
            address = string.Empty;
            port = 0;
            if (string.IsNullOrEmpty(addressAndPort))
                return false;
            string[] data = addressAndPort.Split(':');
            if (data.Length != 2)
                return false;
            address = data[0];
            return ushort.TryParse(data[1], out port);
        }

        /// <summary>
        /// A literal address is returned as parsed. Otherwise DNS is queried and the first IPv4
        /// entry is returned, or null when there is none.
        /// </summary>
        protected internal static IPAddress GetIpAddress(string serverIp)
        {
            IPAddress addr = null;
            if (IPAddress.TryParse(serverIp, out addr))
                return addr;
            IPHostEntry entry = Dns.GetHostEntry(serverIp);
            IPAddress[] address = entry.AddressList;
            foreach (var item in address)
            {
                if (item.AddressFamily == AddressFamily.InterNetwork)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Without an onException handler the error is not reported and Close is not called. With a
        /// handler, Close runs first, so the handler sees the closed state.
        /// </summary>
        internal void Exception(NetState error, System.Net.Sockets.SocketException ex)
        {
            if (onException != null)
            {
                Close();
                onException(error, ex);
            }
        }

        /// <summary>
        /// 获取本机地址
        /// </summary>
        public IPAddress GetLocalIp(AddressFamily addressFamily)
        {
            // Returns the first address in interface enumeration order, or null when no interface
            // has an address of that family.
            List<IPAddress> list = GetLocalIPs(addressFamily);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 获取本机IPv4或IPv6地址列表
        /// </summary>
        public List<IPAddress> GetLocalIPs(AddressFamily addressFamily)
        {
            // Any family other than InterNetwork or InterNetworkV6 yields an empty list.
            List<IPAddress> list = new List<IPAddress>();
            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < nis.Length; i++)
            {
                if (addressFamily == AddressFamily.InterNetwork)
                {
                    if (nis[i].Supports(NetworkInterfaceComponent.IPv4))
                    {
                        UnicastIPAddressInformationCollection unicast = nis[i].GetIPProperties().UnicastAddresses;
                        if (unicast.Count > 0)
                        {
                            for (int j = 0; j < unicast.Count; j++)
                            {
                                if (unicast[j].Address.AddressFamily == AddressFamily.InterNetwork)
                                    list.Add(unicast[j].Address);
                            }
                        }
                    }
                }
                else if (addressFamily == AddressFamily.InterNetworkV6)
                {
                    if (nis[i].Supports(NetworkInterfaceComponent.IPv6))
                    {
                        UnicastIPAddressInformationCollection unicast = nis[i].GetIPProperties().UnicastAddresses;
                        if (unicast.Count > 0)
                        {
                            for (int j = 0; j < unicast.Count; j++)
                            {
                                if (unicast[j].Address.AddressFamily == AddressFamily.InterNetworkV6)
                                    list.Add(unicast[j].Address);
                            }
                        }
                    }
                }
            }
            return list;
        }
    }
}
