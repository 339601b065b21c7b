using System.Net.Sockets;
using UnityNetwork;

namespace UnityNetwork
{
    /// <summary>
    //异步传输用的状态类
    /// </summary>
    public class StateObject
    {
        //Size of receive buffer.
        public static int BufferSize = 2048;

        // Client socket.
        public Socket workSocket = null;

        //接收缓冲区          
        public byte[] buffer = new byte[BufferSize];
    }  //end StateObject
}
