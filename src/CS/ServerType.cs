using System.Net.Sockets;

namespace CS
{
    /// <summary>
    /// 服务器类型
    /// </summary>
    public enum ServerType
    {
        /// <summary>
        /// Members are implicitly 0, 1 and 2 by position.
        /// </summary>
        LoginServer,        // 登录服务器
        GameServer,         // 游戏服务器
        ChatServer,         // 聊天服务器
        FishHallServer,
    }
}
