/*
 * ProxyLandingPrize keeps the login-day reward state and relays its server messages to the UI. A
 * "can claim" message stores DaysId and IsLanding and broadcasts LANDPRIZE. A claim result either
 * broadcasts REFRESH or queues a localized error tip. It also forwards the start-match broadcast
 * key to a network send.
 */
using System;
using UnityEngine;
using Broadcast;

public class ProxyLandingPrize : ProxyBase
{
	#region	 字段 
	private static ProxyLandingPrize _instance;

	/// <summary>
	/// 登入天数标记
	/// </summary>
	public int DaysId = 0;

	/// <summary>
	/// 登入天数是否领取
	/// </summary>
	public int IsLanding = 0;//0-没领取 1-已经领取
	#endregion

	public ProxyLandingPrize()
		: base(ProxyType.ProxyLandingPrize)
	{
	}

	public static ProxyLandingPrize Instance //实例化
	{
		get
		{
			if (_instance == null)
				_instance = new ProxyLandingPrize();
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
		BroadcastMsg.Instance.AddListener<object>(((UInt16)MessageDefine.CS_ES_START_MATCH).ToString(), OnEsStartMatchGoGame);  
		BroadcastMsg.Instance.AddListener<MsgBase>((((UInt16)MessageDefine.SC_TRUN_ON_LOGIN_PALYER_ACTIVTY)).ToString(), CanGetLanding); //可领奖
		BroadcastMsg.Instance.AddListener<MsgBase>((((UInt16)MessageDefine.SC_RECEIVE_LOGIN_PALYER_ACTIVTY)).ToString(), GetRefresh); //领取成功
	}
 
	public override void ReleaseListener()
	{
		BroadcastMsg.Instance.ReleaseListener<object>(((UInt16)MessageDefine.CS_ES_START_MATCH).ToString(), OnEsStartMatchGoGame);  
		BroadcastMsg.Instance.ReleaseListener<MsgBase>((((UInt16)MessageDefine.SC_TRUN_ON_LOGIN_PALYER_ACTIVTY)).ToString(), CanGetLanding);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>((((UInt16)MessageDefine.SC_RECEIVE_LOGIN_PALYER_ACTIVTY)).ToString(), GetRefresh);
	}
 
	//可以领取登入天数奖励
	void CanGetLanding(MsgBase msg)
	{
		// If the message is not a MsgLandingPrize, the "as" cast gives null and reading DaysId
		// throws a NullReferenceException.
		MsgLandingPrize msgLandingPrize = msg as MsgLandingPrize;
		DaysId = msgLandingPrize.DaysId;
		IsLanding = msgLandingPrize.IsLanding;
		// Listeners receive no payload, so they read DaysId and IsLanding from this proxy after
		// the broadcast.
		BroadcastMsg.Instance.Broadcast(LandingPrizeMsg.LANDPRIZE.ToString());
	}

	//领取结果返回
	void GetRefresh(MsgBase msg)
	{
		MsgGetLandingPrize msgGetLandingPrize = msg as MsgGetLandingPrize;
		// Only ErrorId values 0 to 3 are handled. Any other value produces neither a broadcast nor
		// a tip.
		if (msgGetLandingPrize.ErrorId == 0)//成功
		{
			BroadcastMsg.Instance.Broadcast(LandingPrizeMsg.REFRESH.ToString());
		}
		else if (msgGetLandingPrize.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText("PROXYLANDINGPRIZE_TIP_1"));
		}
		else if (msgGetLandingPrize.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText("PROXYLANDINGPRIZE_TIP_2"));
		}
		else if (msgGetLandingPrize.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText("PROXYLANDINGPRIZE_TIP_3"));
		}
	}

	void OnEsStartMatchGoGame(object key)
	{
		// The broadcast key object is turned into a string and handed to the network send object;
		// no state is kept here.
		new NetSendEsStartMatchGoGame(key.ToString());
	}
}
