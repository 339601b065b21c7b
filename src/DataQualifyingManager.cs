/*
 * Holds qualifying entries keyed by player id, plus the player's personal match data. Each add or
 * remove updates the dictionary and then raises _onRefreshQualifyingData through RefreshData, even
 * when nothing changed. PersonalData copies a match message into _personaData and resolves the
 * scene name from map config and the mode string and time limit from mode config. It then asks the
 * ConnectMenu on the "__Lobby" object to join. The MsgBase overload of AddQualifyingData has an
 * empty body.
 */
using System.Collections.Generic;


public class DataQualifyingManager
{
	public delegate void OnRefreshQualifyingData ();
	
	public OnRefreshQualifyingData _onRefreshQualifyingData;
	
	private Dictionary<int, DataQualifying> _list = new Dictionary<int, DataQualifying> ();

	~DataQualifyingManager ()
	{
	}

	/// <summary>
	/// 获取或设置c列表
	/// </summary>
	public Dictionary<int, DataQualifying> AllQualifyingList
	{
		get
		{
			return _list;
		}
		set
		{
			_list = value;
		}
	}
	
	/// <summary>
	/// 个人信息
	/// </summary>
	private DataPersonalQualifying _personaData = new DataPersonalQualifying ();
	public DataPersonalQualifying getPersonalData
	{
		get
		{
			return _personaData;
		}
		set
		{
			_personaData = value;
		}
	}
	/// <param name="msgBase">Message base.</param>
	private void PersonalData (MsgBase msgBase)
	{
		MsgSuccessMatchQualifyingPersonalData msg = msgBase as MsgSuccessMatchQualifyingPersonalData;
		_personaData.UserId = msg.UserId;
		_personaData.RoomId = msg.RoomId;
		_personaData.ModeId = msg.ModeId;
		_personaData.MapId = msg.MapId;
		_personaData.MaxPlayerCount = msg.MaxPlayerCount;
		_personaData.isRoomCommand = msg.IsRoomCommand;
		string tScenceName = ""; 
		// Map and mode are looked up by their ids as strings; if either lookup fails, the method
		// logs an error and returns before any join is attempted.
		if (XmlsManager.Inst.xmlMap.getDataById (_personaData.MapId.ToString ()) == null)
		{
			UnityEngine.Debug.LogError ("PersonalData-- map");
			return;
		}
		tScenceName = XmlsManager.Inst.xmlMap.getDataById (_personaData.MapId.ToString ()).ScenceName;

		string tModeStr = "";
		int tLimitTime = 0;
		
		if (XmlsManager.Inst.modes.getDataById (_personaData.ModeId.ToString ()) == null)
		{
			UnityEngine.Debug.LogError ("PersonalData-- mode");
			return;
		}
		tModeStr = XmlsManager.Inst.modes.getDataById (_personaData.ModeId.ToString ()).modeStr;
		tLimitTime = XmlsManager.Inst.modes.getDataById (_personaData.ModeId.ToString ()).limitTime;
		
		// If no "__Lobby" object exists in the scene, the personal data is still stored but no
		// join happens.
		UnityEngine.GameObject obj = UnityEngine.GameObject.Find ("__Lobby");
		
		if (obj != null)
		{
			// Passes the room id, player limit, scene name, map id, room-command flag and the
			// mode's time limit from config.
			obj.GetComponent<ConnectMenu> ().Invoke_QualifyingBeginJoinGame (
			_personaData.RoomId,
			_personaData.MaxPlayerCount,
			tScenceName,
			_personaData.MapId.ToString (),
			_personaData.isRoomCommand,
			tLimitTime,
			string.Empty,
			GameProData.Inst().FightMatchMode, // 竞技赛
			0,0);
		}
	}
	
	/// <summary>
	/// 添加活动数据
	/// </summary>
	/// <param name="msgBase"></param>
	public void AddQualifyingData (MsgBase msg)
	{
	}
	
	/// <summary>
	/// 删除活动数据
	/// </summary>
	/// <param name="id"></param>
	public void RemoveActivityDataById (MsgBase msg)
	{
		// Recreates the dictionary in case the public setter assigned null.
		if (_list == null)
		{
			_list = new Dictionary<int, DataQualifying> ();
		}
		
		MsgRemoveMatchQualifyingData m = msg as MsgRemoveMatchQualifyingData;
		// Removing an id that is not present changes nothing, but listeners are still notified
		// below.
		if (_list.ContainsKey (m.playerID))
		{
			_list.Remove (m.playerID);
		}
		RefreshData ();
	}
	
	private void RefreshData ()
	{
		if (_onRefreshQualifyingData != null)
		{
			_onRefreshQualifyingData ();
		}
	}
	
	public void AddQualifyingData (DataQualifying vData)
	{
		// A duplicate player id replaces the earlier entry instead of throwing.
		if (_list.ContainsKey (vData.PlayerId))
		{
			_list [vData.PlayerId] = vData;
		} else
		{
			_list.Add (vData.PlayerId, vData);
		}
		RefreshData ();
	}
	
	public void RemoveActivityDataById (int vId)
	{
		if (_list.ContainsKey (vId))
		{
			_list.Remove (vId);
		}
		RefreshData ();
	}
}
