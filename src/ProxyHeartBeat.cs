/*
 * ProxyHeartBeat watches the lobby connection by sending a heartbeat once per interval and
 * treating a missing reply as a dropout. HeartBeatLogic must be called every frame from outside,
 * because Update is empty. When the socket is gone or the last heartbeat was never answered, it
 * shows a reconnect popup. While that popup is open it stops checking, until Reconnection clears
 * the flag and logs out.
 */
using System;
using UnityEngine;
using Broadcast;
using ExitGames.Client.Photon;

public class ProxyHeartBeat : ProxyBase
{
	#region	 字段 
	private static ProxyHeartBeat _instance;
	private bool _popTip = false;//弹窗后，不认为掉线，回去频繁发连接提示
	private bool _sending = false;
	private float _sendHeartBeatInterval = 10.0f;//连接心跳包发送间隔时间，单位s
	private float _sendHeartBeatTiming;//连接心跳包发送阶段，单位s
	private bool  _heartBeatTimeOut = false;//心跳包（即发即返）没有返回，标记为一次异常
	private int   _autoConnectAllCount = 3;//掉线后尝试重连次数
	private int   _curAutoConnectCount = 0;//掉线后当前尝试重连次数
	#endregion

	public ProxyHeartBeat()
		: base(ProxyType.ProxyHeartBeat)
	{
		// Starting the timer at the full interval makes the first HeartBeatLogic tick, once the
		// main menu is ready, send a heartbeat right away.
		this._sendHeartBeatTiming = _sendHeartBeatInterval;
		_sending = false;
	}

	public static ProxyHeartBeat Instance //实例化
	{
		get
		{
			if (_instance == null)
				_instance = new ProxyHeartBeat();
			return _instance;
		}
		set { _instance = value; }
	}

	public override void End()
	{
		base.End();
		Instance = null;
	}

	public override void AddListener()
	{
		BroadcastMsg.Instance.AddListener<MsgBase>((((UInt16)(MessageDefine.SERVER_HAERT_BEATRETURN))).ToString(), OnHeartBeat);
	}

	public override void ReleaseListener()
	{
		BroadcastMsg.Instance.ReleaseListener<MsgBase>((((UInt16)(MessageDefine.SERVER_HAERT_BEATRETURN))).ToString(), OnHeartBeat);
	}

	public override void Update()
	{
	}

	/// <summary>
	/// 发送心跳包到服务器
	/// </summary>
	void SendHeartBeat()
	{
		if (!GameRunningData.Instance.InitMainMenu)
		{
			return;
		}
		// The TCP client's current ping value goes into the outgoing heartbeat; _sending then
		// stays true until OnHeartBeat sees the reply.
		new NetSendHeartBeatToServer(PhotonTool.clinet.TCP.ping);
		_sending = true;
	}

	/// <summary>
	/// 弹框后由用户选择掉线后不主动判定为掉线
	/// </summary>
	public void HeartBeatLogic()
	{
		if(_popTip)
		{
			return;
		}
		if (!GameRunningData.Instance.InitMainMenu)
		{
			return;
		}
		this._sendHeartBeatTiming += UnityEngine.Time.deltaTime;
		// With the 10 s interval, a beat is sent at 10 s. If no reply has cleared _sending by the
		// check 10 s later, _heartBeatTimeOut is set and NeedReconnect returns true.
		if (this._sendHeartBeatTiming >= this._sendHeartBeatInterval)
		{
			if (this._sending)//发送心跳包后，到下次发送时心跳包仍未从服务器返回
			{
				this._heartBeatTimeOut = true;//服务器没有即发即返心跳包--作为网络异常与否的判断条件
			}else{
				this._heartBeatTimeOut = false;
			}
			// A dropout opens the popup instead of sending. The timer is only reset to 0 after a
			// send or inside PopReconnection.
			if(NeedReconnect())
			{
			  PopReconnection();			
			}else{
			SendHeartBeat();
			this._sendHeartBeatTiming = 0;
			}
		}
	}

	/// <summary>
	/// 检测到掉线，就弹框，由用户选择后重连
	/// </summary>
	public void PopReconnection()
	{
		TipExpand.AddTipMsg(this,TipType.NetworkTips, new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_INTERNET_EXCEPTION), 0 },Reconnection,null);
		// Setting _popTip makes HeartBeatLogic return at once, so the popup is not raised again
		// while it is showing.
		_popTip = true;
		this._sendHeartBeatTiming = 0;
	}

	//点了重连后（手让断线）其实是回到选服界面，注意断线前状态数据清空
	public void Reconnection(object param)
	{
		// Clearing _popTip before Logout lets heartbeat checks run again once InitMainMenu is true
		// again.
		PhotonTool.clinet.TcpReceive.ReconnectionCallback(null);
		_popTip = false;
		GameRunningData.Instance.Logout();
	}

	/// <summary>
	/// 接受到服务器的大厅心跳包回复
	/// </summary>
	void OnHeartBeat(MsgBase msg)
	{
		// Any reply clears both flags, so the next interval check counts the connection as healthy
		// unless the socket itself is down.
		this._heartBeatTimeOut = false;
		this._sending = false;
	}

	/// <summary>
	/// 掉线的标准
	/// </summary>
	bool NeedReconnect()
	{
		// Any one of three conditions means a dropout: no socket, a socket that reports it is not
		// connected, or an unanswered heartbeat.
		if (PhotonTool.clinet.TCP.socket == null ||
			!PhotonTool.clinet.TCP.socket.Connected ||
			this._heartBeatTimeOut)
		{
			return true;
		}else{
			return false;
		}
	}

}
