/*
 * Holds the server type it was built for and a static returndata flag, which
 * NetReceiveFormServer.Reconnection resets to false.
 */
using CS.Net;
using UnityEngine;
using UnityNetwork;

/// <summary>
/// 服务端协议
/// </summary>
public class NetReceiveOperation
{
    public static bool returndata = false;

    private ServerType _serverType;

	public NetReceiveOperation(ServerType serverType)
	{
		_serverType = serverType;
	}

    /// <summary>
    /// These handlers record connection state in GameStaticData.curServerState: 2 for connected, 4
    /// for lost, 3 for failed.
    /// </summary>
    private void serverConnected()
    {
        GameStaticData.curServerState = 2;
    }

    private void serverConnectLost()
    {
        GameStaticData.curServerState = 4;
    }

    private void serverConnectFailed()
    {
        GameStaticData.curServerState = 3;
    }

    public void Operation(UnityNetwork.NetPacket packet)
    {

    }
}
