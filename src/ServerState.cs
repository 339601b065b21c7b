// The connection states kept in GameStaticData.curServerState.

/// <summary>
/// 4 is the value NetReceiveOperation.serverConnectLost and MyNetTcpClient.Disconnect set.
/// </summary>
public enum ServerState
{
    Disconnect = 4,
}
