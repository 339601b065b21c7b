/*
 * Keeps one TCP connection to a game or chat server and, for game-server connections only, runs a
 * heartbeat that measures ping and detects a lost link. The constructor connects at once and
 * starts a timer that calls OnHeartBeatCallback every 5000 ms on a thread-pool thread. Each tick
 * stamps _networkPing and sends PingValue. When the reply arrives, PingOver turns that stamp into
 * _prePing and refreshes _heartPing. If that mark goes stale or the client drops, a network tip is
 * shown once, guarded by isOpenReconnect, and its callback Reconnection sends the player back to
 * the login scene.
 */
using System;
using UnityEngine;
using CS.Net;
using System.Threading;

using UnityNetwork;

using Broadcast;

public class NetReceiveFormServer : NetworkManager
{
	public int PingValue {
		get {
			return _prePing;
		}
	}

	private int serid;
    private ServerType serverType;

    private MyNetTcpClient client;

    /// <summary>
    /// Created only for game-server connections; Close disposes it, which stops any further
    /// heartbeat ticks.
    /// </summary>
    private System.Threading.Timer heart;
    /// <summary>
    /// Set once the lost-connection tip has been raised, so later ticks don't raise it again;
    /// Reconnection, ReLogin and ReconnectionChatServer clear it.
    /// </summary>
    private bool isOpenReconnect = false;
    private Thread thread;
    private bool _addListener;
    /// <summary>
    /// Initializes a new instance of the <see cref="NetReceiveFormServer"/> class.
    /// 构造函数
    /// </summary>
    public NetReceiveFormServer(string ipAdress, int port, ServerType serverType)
    {
        serid = UUID.RandomID();

        _ServerType = serverType;

        client = new MyNetTcpClient(ipAdress, port, serverType);
        // The timer below has a due time of 0, so the first heartbeat fires right after this
        // connect call.
        client.Connect();

        if (serverType == ServerType.gameNetServer)
            heart = new System.Threading.Timer(OnHeartBeatCallback, null, 0, 5000);

    }

	/// <summary>
	/// 接收netreceiveformserver类型字段
	/// </summary>
    public ServerType _ServerType
    {
        get
        {
            return serverType;
        }
        set
        {
            serverType = value;
        }
    }


	/// <summary>
	/// 判断是否是重连状态
	/// </summary>
    public bool OpenReconnect
    {
        get { return isOpenReconnect; }
        set { isOpenReconnect = value; }
    }
    


    /// <summary>
    /// Sends to server.
    /// 发送数据包
    /// </summary>
    public void Send(UnityNetwork.NetBitStream stream)
    {
        client.Send(stream);
    }

   	/// <summary>
   	/// 发送数据包
   	/// </summary>
	public void Send (CS.Net.NetBitStream stream)
	{
		client.Send (stream);
	}

    /// <summary>
    /// Close this instance.
    /// 关闭
    /// </summary>
    public void Close()
    {
        // heart is null for non-game connections, hence the check; the client is disconnected in
        // either case.
        if (heart != null)
            heart.Dispose();

        client.Disconnect(0);
    }


    private void OnHeartBeatCallback(object state)
    {
      	// No heartbeat and no timeout check run while the client reports its first connect.
      	if (client.isFirstConnect) return;
		
		// On the first run the reply mark is seeded with the current time, so the timeout counts
		// from here and not from -1.
		if (_heartPing == -1)
			_heartPing = DateTime.UtcNow.Ticks;
		
		int heartPT = (int)DateHandle.GetTimeStampMs(_heartPing);
		// && binds tighter than ||, so this is true when the mark's value exceeds 60500, or when a
		// game-server client is not connected.
		if (heartPT > 60500 || !client.isConnected && _ServerType == ServerType.gameNetServer)
		{
			// Only the first failing tick shows the tip and shuts down NetSendToServer and Photon;
			// later failing ticks just return until the flag is cleared.
			if (!isOpenReconnect) {
		       	TipExpand.AddTipMsg (this, TipType.NetworkTips, new object[]{LanguageManager.GetText(LanguageKey.GAME_TIP_INTERNET_EXCEPTION) , 0 }, Reconnection);
                isOpenReconnect = true;
                NetSendToServer.Close();
                PhotonNetwork.Disconnect();
			}			
           	
			return;
		}
		
        // The stamp is taken just before sending, so the value PingOver derives spans from this
        // send to the reply.
        _networkPing = DateTime.UtcNow.Ticks;
		
        new NetSendHeartBeatToServer(PingValue);
    
    }



    private void ReLogin()
    {
		isOpenReconnect = false;
  		// int.Parse throws if PhonePlatformEvent.channel is not a decimal integer.
  		new NetSendLandGameServer((uint)PhonePlatformEvent.platform, PhonePlatformEvent.serveruid, int.Parse(PhonePlatformEvent.channel)); 
    }

    /// <summary>
    /// Reconnection this instance.
    /// 断线重连
    /// </summary>
    public void Reconnection(object param)
    {
   	        // Other connection types ignore this callback.
   	        if (_ServerType == ServerType.gameNetServer)
            {
		  	NetReceiveOperation.returndata = false;
            isOpenReconnect = false;
			GameStaticData.curServerState = 4;
            
            PhotonNetwork.Disconnect();
			// Close runs before the scene loads, so the heartbeat timer is disposed and cannot
			// raise another tip during the switch.
			Close ();
			GameRunningData.Instance.LoadLevelAsync("LoginScence");
			Application.LoadLevel ("LoginScence");
            
 
		}
    }

    private void ReconnectionChatServer(object state)
    {
		isOpenReconnect = false;
        Close();

        //InitChatServer()是耗时方法，为防止界面卡顿，使用线程执行
        thread = new System.Threading.Thread(InitChatServer);
        thread.Start();
    }

    private void InitChatServer()
    {
        // Without a stored chat server address, nothing is started.
        if (GameProData.Inst().chatServerIp != null)
        {
            NetSendToServer.Start(GameProData.Inst().chatServerIp, GameProData.Inst().chatServerPort, ServerType.chatNetServer);
            new NetSendChatServer();
        }
    }
    #region 计算ping值
    private long _networkPing;
    private int _prePing;
    private long _heartPing = -1;
    public void PingOver()
	{
		if(_ServerType == ServerType.gameNetServer)
		{
			// _prePing is derived from the send stamp, then both marks restart from now, so the
			// next timeout check counts from this reply.
			_prePing = (int)DateHandle.GetTimeStampMs(_networkPing);
			_networkPing = DateTime.UtcNow.Ticks;
			_heartPing = _networkPing;	
		}
	}
    #endregion
}
