using System.Net.Sockets;

namespace CS.Net
{
    /// <summary>
    /// 事件类型
    /// </summary>
    public enum NetType
    {
        /// <summary>
        /// TCP is 0 and UDP is 1.
        /// </summary>
        TCP,    // TCP 协议
        UDP,    // UDP 协议
    }

    /// <summary>
    /// 网络状态
    /// </summary>
    public enum NetState
    {
        /// <summary>
        /// Members take their numbers by position, so new states belong at the end. The states come
        /// in in-progress/finished pairs, such as Connecting and Connected, plus separate failure
        /// states.
        /// </summary>
        None,               // 无状态
        Connecting,         // 正在连接服务器
        Disconneting,       // 正在断开连接
        Closeing,           // 正在关闭
        Connected,          // 已经连接到服务器
        Disconneted,        // 已经断开连接
        Closed,             // 已经关闭
        SendSuccess,        // 发送成功
        ConnectingFailed,   // 连接失败
        ConnectedFailed,    // 已经连接失败
        SendingFailed,      // 发送失败
        SendedFailed,       // 发送后失败
        ReceivingFailed,    // 接收失败
        ReceiveFailed,      // 接收后失败
        CloseFailed,        // 关闭失败
        QueueReadFaild,     // 读取队列发生失败
    }

    /// <summary>
    /// 连接完成回调
    /// </summary>
    public delegate void ConnentFinishCallback(NetState state, CSSocket socket);

    /// <summary>
    /// 断开连接回调
    /// </summary>
    public delegate void DisconnectCallback();

    /// <summary>
    /// 断开连接完成回调
    /// </summary>
    public delegate void DisconnectFinishCallback(CSSocket Scokect);

    /// <summary>
    /// 关闭连接回调
    /// </summary>
    public delegate void CloseCallback(CSSocket Scokect);

    /// <summary>
    /// The callback receives the NetState of the send, which can be a success or failure state.
    /// </summary>
    public delegate void SendFinishCallback(NetState state);

    /// <summary>
    /// 心跳包回调事件
    /// </summary>
    public delegate void OnHeart(CSSocket socket);

    /// <summary>
    /// 超时回调事件
    /// </summary>
    public delegate void TimeOutCallback(Sender sender);

    /// <summary>
    /// 发生错误回调
    /// </summary>
    public delegate void SocketException(NetState error, System.Net.Sockets.SocketException exception);

    /// <summary>
    /// The callback receives the received data as a CSStream.
    /// </summary>
    public delegate void ReceiveFinishCallback(CSStream stream);


    /// <summary>
    /// IP协议
    /// </summary>
    public enum InterNetworkType
    {
        IPV4, // IPV4 类型
        IPV6, // IPV6 类型
    }


    /// <summary>
    /// Receive is described as a method that keeps receiving data continuously.
    /// </summary>
    interface ISocket
    {
        /// <summary>
        /// Socket资源句柄
        /// </summary>
        Socket socket { get; }

        /// <summary>
        /// ipAddress
        /// </summary>
        string ipAddress { get; }

        /// <summary>
        /// port
        /// </summary>
        int port { get; }

        /// <summary>
        /// 连接
        /// </summary>
        void Connect();

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="data">发送的数据</param>
        void Send(byte[] data);

        /// <summary>
        /// Socket 持续接收数据方法
        /// </summary>
        void Receive();

        /// <summary>
        /// 关闭
        /// </summary>
        void Close();
    } 
}
