using System;
using System.Collections.Generic;
using Broadcast;

/// <summary>
/// Keeps the player's record from the server (the fight record by mode and the qualifying record
/// by mode) for the profile windows, and tells them when it changes.
/// </summary>
public class ProxyPlayerInfo : ProxyBase
{
	#region	 字段
	private static ProxyPlayerInfo _instance;

	/// <summary>
	/// Message ids as TcpReceive dispatches them.
	/// </summary>
	private const UInt16 MSG_PLAYER_FIGHT_INFO = 11004;
	private const UInt16 MSG_PLAYER_QUALIFYING_FIGHT_INFO = 11012;
	private const UInt16 MSG_CLEAR_PLAYER_QUALIFYING_TAOPAO = 11014;

	/// <summary>
	/// PVE records are kept under this mode id.
	/// </summary>
	public const int PVE_MODE_ID = 1;

	private List<PlayerShowData> _playerShowDatas = new List<PlayerShowData>();
	private List<PlayerQualifuingFightInfoData> _qualifyingDatas = new List<PlayerQualifuingFightInfoData>();

	public MsgClearPlayerQualifyingTaoPao MsgClearPlayerQualifyingTaoPao;
	#endregion

	public ProxyPlayerInfo()
		: base(ProxyType.ProxyPlayerInfo)
	{
	}

	public static ProxyPlayerInfo Instance
	{
		get
		{
			if (_instance == null)
				_instance = new ProxyPlayerInfo();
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
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_PLAYER_FIGHT_INFO.ToString(), OnPlayerFightInfo);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_PLAYER_QUALIFYING_FIGHT_INFO.ToString(), OnPlayerQualifyingFightInfo);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_CLEAR_PLAYER_QUALIFYING_TAOPAO.ToString(), OnClearPlayerQualifyingTaoPao);
	}

	public override void ReleaseListener()
	{
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_PLAYER_FIGHT_INFO.ToString(), OnPlayerFightInfo);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_PLAYER_QUALIFYING_FIGHT_INFO.ToString(), OnPlayerQualifyingFightInfo);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_CLEAR_PLAYER_QUALIFYING_TAOPAO.ToString(), OnClearPlayerQualifyingTaoPao);
	}

	void OnPlayerFightInfo(MsgBase msg)
	{
		MsgPlayerfightInfo info = msg as MsgPlayerfightInfo;
		if (info == null) return;
		_playerShowDatas = info.playerList ?? new List<PlayerShowData>();
		BroadcastMsg.Instance.Broadcast(WinPlayerInfoMsg.UpdatePlayerShowInfoData.ToString());
	}

	void OnPlayerQualifyingFightInfo(MsgBase msg)
	{
		MsgPlayerQualifyingFightInfo info = msg as MsgPlayerQualifyingFightInfo;
		if (info == null) return;
		_qualifyingDatas = info.QualifyingFightPlayerList ?? new List<PlayerQualifuingFightInfoData>();
		BroadcastMsg.Instance.Broadcast(WinPlayerInfoMsg.UpdateQualifyingInfoData.ToString());
	}

	void OnClearPlayerQualifyingTaoPao(MsgBase msg)
	{
		MsgClearPlayerQualifyingTaoPao = msg as MsgClearPlayerQualifyingTaoPao;
		BroadcastMsg.Instance.Broadcast(WinPlayerInfoMsg.UpdateQualifyingTaoPao.ToString());
	}

	/// <summary>
	/// The record of one mode, or null when the server sent none for it.
	/// </summary>
	public PlayerShowData FindPlayerShowData(int modeId)
	{
		for (int i = 0; i < _playerShowDatas.Count; i++)
		{
			if (_playerShowDatas[i].ModeId == modeId)
				return _playerShowDatas[i];
		}
		return null;
	}

	public PlayerQualifuingFightInfoData FindPlayerQualifuingData(int modeId)
	{
		for (int i = 0; i < _qualifyingDatas.Count; i++)
		{
			if (_qualifyingDatas[i].ModeId == modeId)
				return _qualifyingDatas[i];
		}
		return null;
	}

	/// <summary>
	/// The records of every PVP mode added up; null before any record came.
	/// </summary>
	public PlayerShowData PvpModeAllScoreData()
	{
		PlayerShowData all = null;
		for (int i = 0; i < _playerShowDatas.Count; i++)
		{
			PlayerShowData data = _playerShowDatas[i];
			if (data.ModeId == PVE_MODE_ID) continue;
			if (all == null) all = new PlayerShowData();
			all.KillCount += data.KillCount;
			all.HeadCount += data.HeadCount;
			all.KnifeCount += data.KnifeCount;
			all.ThrowCount += data.ThrowCount;
			all.DieCount += data.DieCount;
			all.WinCount += data.WinCount;
			all.TotalCount += data.TotalCount;
			all.Score += data.Score;
		}
		return all;
	}

	/// <summary>
	/// The qualifying records of every mode added up; null before any record came.
	/// </summary>
	public PlayerQualifuingFightInfoData QualifyingAllData()
	{
		PlayerQualifuingFightInfoData all = null;
		for (int i = 0; i < _qualifyingDatas.Count; i++)
		{
			PlayerQualifuingFightInfoData data = _qualifyingDatas[i];
			if (all == null) all = new PlayerQualifuingFightInfoData();
			all.KillCount += data.KillCount;
			all.HeadCount += data.HeadCount;
			all.DieCount += data.DieCount;
			all.WinCount += data.WinCount;
			all.TaoPaoCount += data.TaoPaoCount;
			all.TotalCount += data.TotalCount;
			all.Score += data.Score;
		}
		return all;
	}
}
