// UnityNetwork's bit stream, the same stream as CS.Net.NetBitStream, with the socket it came from.
using System.Net.Sockets;

namespace UnityNetwork
{
    /// <summary>
    /// Written, framed and read as CS.Net.NetBitStream; MyNetTcpClient and NetReceiveFormServer send
    /// it the same way.
    /// </summary>
    public class NetBitStream : CS.Net.NetBitStream
    {
        public Socket _socket;
    }
}
