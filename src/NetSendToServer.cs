// Opens and closes the UnityNetwork server connections (NetReceiveFormServer).
using System.Collections.Generic;

/// <summary>
/// One connection per server type; Start replaces an open one of the same type, Close ends them all.
/// </summary>
public static class NetSendToServer
{
    private static Dictionary<ServerType, NetReceiveFormServer> servers = new Dictionary<ServerType, NetReceiveFormServer>();

    public static void Start(string ip, int port, ServerType serverType)
    {
        NetReceiveFormServer old;
        lock (servers)
        {
            servers.TryGetValue(serverType, out old);
            servers.Remove(serverType);
        }
        if (old != null)
        {
            old.Close();
        }
        NetReceiveFormServer server = new NetReceiveFormServer(ip, port, serverType);
        lock (servers)
        {
            servers[serverType] = server;
        }
    }

    public static void Close()
    {
        List<NetReceiveFormServer> open;
        lock (servers)
        {
            open = new List<NetReceiveFormServer>(servers.Values);
            servers.Clear();
        }
        foreach (NetReceiveFormServer server in open)
        {
            server.Close();
        }
    }
}
