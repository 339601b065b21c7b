/*
 * Turns server notification codes into room, match and fight reactions in the UI. Start subscribes
 * one handler per ProtoAction code through ReceiveNotify, and OnDestroy releases the same pairs.
 * Handlers mostly read state that other code has already stored in GameProData or GameRunningData.
 * They then open windows, forward to the WinMatch singleton, broadcast to the listeners that
 * WaitRoomManager registers, or queue tip text on InfoQueue. Some work is deferred: a match
 * failure only raises a flag that Update handles later, and fight entry runs through Invoke after
 * a delay.
 */
using UnityEngine;

using CSUI.Core;

public class RoomEventNotify : MonoBehaviour
{
	/// <summary>
	/// Raised by OnMatchOperateFailed and cleared by Update, so the failure text is built in Update
	/// rather than inside the notification callback.
	/// </summary>
	bool isShowErrorStr = false;
	/// <summary>
	/// Each code gets one handler. ROOM_INFO_CHANGE and ROOM_INFO_CHANGE_BYCAPACITY share
	/// OnRoomInfoChange, and MODE_SOURCE_UPDATE opens the GvG wait room through OnGvGCreateRoom.
	/// </summary>
	void Start()
	{
		//频道列表
		ReceiveNotify.Add((ushort)ProtoAction.UPDATE_CHANNEL_LIST, new Callback(OnUpdateChannelList));

		ReceiveNotify.Add((ushort)ProtoAction.CREATE_ROOM, new Callback(OnCreateRoom));
		ReceiveNotify.Add((ushort)ProtoAction.JOIN_ROOM, new Callback(OnJoinRoom));
		ReceiveNotify.Add((ushort)ProtoAction.USE_CHAT_MSG_ROOM, new Callback(OnAddChatMsg));
		ReceiveNotify.Add((ushort)ProtoAction.START_GAME_ROOM, new Callback(OnStartGame));
		ReceiveNotify.Add((ushort)ProtoAction.CANCEL_START_GAME_ROOM, new Callback(OnCancelGame));

		ReceiveNotify.Add((ushort)ProtoAction.START_GAME_ROOM_STATE, new Callback(OnStartGameState));
		ReceiveNotify.Add((ushort)ProtoAction.CANCEL_START_GAME_ROOM_STATE, new Callback(OnCancelGameState));

		ReceiveNotify.Add((ushort)ProtoAction.ENTER_FIGHT, new Callback(OnEnterFight));

		ReceiveNotify.Add((ushort)ProtoAction.ENTER_RAID_FIGHT, new Callback(OnEnterRaidFight));
		ReceiveNotify.Add((ushort)ProtoAction.UPDATE_RAID_FIGHT, new Callback(OnUpdateRaidFight));
		

		ReceiveNotify.Add((ushort)ProtoAction.MATCH_OPERATE_SUCCESS, new Callback(OnMatchOperateSuccess));
		ReceiveNotify.Add((ushort)ProtoAction.CANCEL_MATCH_OPERATE_SUCCESS, new Callback(OnCancleMatchOperateSuccess));

		ReceiveNotify.Add((ushort)ProtoAction.CHANGE_USER_BY_ROOM, new Callback(OnChangeUser));
		ReceiveNotify.Add((ushort)ProtoAction.DEL_USER_BY_ROOM, new Callback(OnDelUserByRoom));
		ReceiveNotify.Add((ushort)ProtoAction.ADD_USER_BY_ROOM, new Callback(OnAddUseByRoom));
		ReceiveNotify.Add((ushort)ProtoAction.RESET_ROOM_CLEAR, new Callback(OnClearRoom));

		ReceiveNotify.Add((ushort)ProtoAction.WINROOM_TIMEOUT, new Callback(OnRoomMatchTimeOut));

		ReceiveNotify.Add((ushort)ProtoAction.ROOM_INFO_CHANGE, new Callback(OnRoomInfoChange));
		ReceiveNotify.Add((ushort)ProtoAction.ROOM_INFO_CHANGE_BYCAPACITY, new Callback(OnRoomInfoChange));

		ReceiveNotify.Add((ushort)ProtoAction.MATCH_OPERATE_FAILED, new Callback(OnMatchOperateFailed));
		ReceiveNotify.Add((ushort)ProtoAction.CANCEL_MATCH_OPERATE_FAILED, new Callback(OnCancleMatchOperateFailed));

		ReceiveNotify.Add((ushort)ProtoAction.GROUP_START_GAME_OPERATE_SUCCESS, new Callback(OnGroupStartGameOperateSuccess));
		ReceiveNotify.Add((ushort)ProtoAction.GROUP_START_GAME_OPERATE_FAILED, new Callback(OnGroupStartGameOperateFailed));

		ReceiveNotify.Add((ushort)ProtoAction.CANCEL_GROUP_START_GAME_OPERATE_SUCCESS, new Callback(OnCancleGroupStartGameOperateSuccess));
		ReceiveNotify.Add((ushort)ProtoAction.CANCEL_GROUP_START_GAME_OPERATE_FAILED, new Callback(OnCancleGroupStartGameOperateFailed));

		ReceiveNotify.Add((ushort)ProtoAction.MODE_SOURCE_UPDATE, new Callback(OnGvGCreateRoom));
	}

	/// <summary>
	/// Each Add in Start has a matching Release here; keep the two lists in step when a code is
	/// added or removed. Release gets a new Callback built from the same method, which compares
	/// equal because C# delegates compare by target and method rather than by instance.
	/// </summary>
	void OnDestroy()
	{
		ReceiveNotify.Release((ushort)ProtoAction.UPDATE_CHANNEL_LIST, new Callback(OnUpdateChannelList));
		ReceiveNotify.Release((ushort)ProtoAction.CREATE_ROOM, new Callback(OnCreateRoom));
		ReceiveNotify.Release((ushort)ProtoAction.JOIN_ROOM, new Callback(OnJoinRoom));
		ReceiveNotify.Release((ushort)ProtoAction.USE_CHAT_MSG_ROOM, new Callback(OnAddChatMsg));
		ReceiveNotify.Release((ushort)ProtoAction.START_GAME_ROOM, new Callback(OnStartGame));
		ReceiveNotify.Release((ushort)ProtoAction.CANCEL_START_GAME_ROOM, new Callback(OnCancelGame));

		ReceiveNotify.Release((ushort)ProtoAction.START_GAME_ROOM_STATE, new Callback(OnStartGameState));
		ReceiveNotify.Release((ushort)ProtoAction.CANCEL_START_GAME_ROOM_STATE, new Callback(OnCancelGameState));

		ReceiveNotify.Release((ushort)ProtoAction.ENTER_FIGHT, new Callback(OnEnterFight));

		ReceiveNotify.Release((ushort)ProtoAction.ENTER_RAID_FIGHT, new Callback(OnEnterRaidFight));
		ReceiveNotify.Release((ushort)ProtoAction.UPDATE_RAID_FIGHT, new Callback(OnUpdateRaidFight));

		ReceiveNotify.Release((ushort)ProtoAction.MATCH_OPERATE_SUCCESS, new Callback(OnMatchOperateSuccess));
		ReceiveNotify.Release((ushort)ProtoAction.CANCEL_MATCH_OPERATE_SUCCESS, new Callback(OnCancleMatchOperateSuccess));

		ReceiveNotify.Release((ushort)ProtoAction.CHANGE_USER_BY_ROOM, new Callback(OnChangeUser));
		ReceiveNotify.Release((ushort)ProtoAction.DEL_USER_BY_ROOM, new Callback(OnDelUserByRoom));
		ReceiveNotify.Release((ushort)ProtoAction.ADD_USER_BY_ROOM, new Callback(OnAddUseByRoom));
		ReceiveNotify.Release((ushort)ProtoAction.RESET_ROOM_CLEAR, new Callback(OnClearRoom));

		ReceiveNotify.Release((ushort)ProtoAction.WINROOM_TIMEOUT, new Callback(OnRoomMatchTimeOut));

		
		ReceiveNotify.Release((ushort)ProtoAction.ROOM_INFO_CHANGE, new Callback(OnRoomInfoChange));
		ReceiveNotify.Release((ushort)ProtoAction.ROOM_INFO_CHANGE_BYCAPACITY, new Callback(OnRoomInfoChange));
		ReceiveNotify.Release((ushort)ProtoAction.MATCH_OPERATE_FAILED, new Callback(OnMatchOperateFailed));
		ReceiveNotify.Release((ushort)ProtoAction.CANCEL_MATCH_OPERATE_FAILED, new Callback(OnCancleMatchOperateFailed));

		ReceiveNotify.Release((ushort)ProtoAction.GROUP_START_GAME_OPERATE_SUCCESS, new Callback(OnGroupStartGameOperateSuccess));
		ReceiveNotify.Release((ushort)ProtoAction.GROUP_START_GAME_OPERATE_FAILED, new Callback(OnGroupStartGameOperateFailed));

		ReceiveNotify.Release((ushort)ProtoAction.CANCEL_GROUP_START_GAME_OPERATE_SUCCESS, new Callback(OnCancleGroupStartGameOperateSuccess));
		ReceiveNotify.Release((ushort)ProtoAction.CANCEL_GROUP_START_GAME_OPERATE_FAILED, new Callback(OnCancleGroupStartGameOperateFailed));
		
		ReceiveNotify.Release((ushort)ProtoAction.MODE_SOURCE_UPDATE, new Callback(OnGvGCreateRoom));
	}

	/// <summary>
	/// WinMatch is told first; the tip itself is chosen later in Update from GameProData.errorID.
	/// </summary>
	public void OnMatchOperateFailed()
	{
		WinMatch.Instance.OnMatchOperateFailed();
		isShowErrorStr = true;
	}
	
	void OnCancleMatchOperateFailed()
	{
		WinMatch.Instance.OnCancleMatchOperateFailed();
	}

	void OnGroupStartGameOperateSuccess()
	{
		WinMatch.Instance.OnGroupStartGameOperateSuccess();
	}

	void OnGroupStartGameOperateFailed()
	{
		WinMatch.Instance.OnGroupStartGameOperateFailed();
	}

	void OnCancleGroupStartGameOperateSuccess()
	{
		WinMatch.Instance.OnCancleGroupStartGameOperateSuccess();
	}

	void OnCancleGroupStartGameOperateFailed()
	{
		WinMatch.Instance.OnCancleGroupStartGameOperateFailed();
	}

	void OnRoomInfoChange()
	{
		WinMatch.Instance.OnRoomInfoChange();
	}

	void OnUpdateChannelList()
	{
		UIManager.GetInstance().ShowWindow(HudType.winChannelChange, null);
	}

	void OnCreateRoom()
	{
		// Creating and joining a room both lead to the same wait room window with the same second
		// argument.
		UIManager.GetInstance().ShowWindow(HudType.winWaitRoom_v1, HudType.winCreateRoom_v1);
	}

	void OnCreateESRoom()
	{
		UIManager.GetInstance().ShowWindow(HudType.WinESChallenge);
	}

	void OnJoinRoom()
	{
		UIManager.GetInstance().ShowWindow(HudType.winWaitRoom_v1, HudType.winCreateRoom_v1);
	}

	#region 创建GVG房间回应
	void OnGvGCreateRoom()
    {
		UIManager.GetInstance().ShowWindow(HudType.winWaitRoomGvG, HudType.WinGVG);
	}
	#endregion

	void OnChangeUser()
	{
		// The int payload is GameRunningData.ChangeRoomItemId, which
		// WaitRoomManager.OnChangeMemberData receives as its playerId parameter.
		Broadcast.BroadcastMsg.Instance.Broadcast<int>(WIN_ROOM_DATA.ROOM_CHANGE_MEMBER_DATA.ToString(), GameRunningData.Instance.ChangeRoomItemId);
	}

	void OnAddUseByRoom()
	{
		Broadcast.BroadcastMsg.Instance.Broadcast<int>(WIN_ROOM_DATA.ROOM_ADD_MEMBER_DATA.ToString(), GameRunningData.Instance.ChangeRoomItemId);
	}

	void OnClearRoom()
	{
		Broadcast.BroadcastMsg.Instance.Broadcast(WIN_ROOM_DATA.CLEAR_ROOM.ToString());
	}

	/// <summary>
	/// Static mapper from a room error id to a queued tip. Ids 0 and any id not listed queue
	/// nothing.
	/// </summary>
	public static void OnRoomErrorTip(int errorId)
	{
		switch (errorId)
		{
			case 0:
				break;
            case 1:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_1));
				break;
			case 2:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_2));
				break;
			case 3:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_3));
				break;
			case 4:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_4));
				break;
			case 5:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_5));
				break;
			case 6:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_6));
				break;
			case 7:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_7));
				break;
			case 14:
				// Unlike the other cases, this text is looked up by a string key and formatted
				// with GameProData.GvGOpenLevel as argument 0.
				InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText("FIGHT_TIP_RAID_EnterTeam_14"),GameProData.Inst().GvGOpenLevel));
				break;
			default:
				break;
		}
	}

	void OnDelUserByRoom()
	{
		// If the removed player is the local player, the wait room is closed and the create room
		// window is shown instead. The null check guards the case where no deletion data was
		// stored.
		if (null != GameProData.Inst().delPlayerData && GameProData.Inst().delPlayerData.id == GameProData.Inst().player.me.playerID)
		{
			UIManager.GetInstance().HideWindow(HudType.winWaitRoom_v1);
			UIManager.GetInstance().ShowWindow(HudType.winCreateRoom_v1);
		}
		else
		{
			// For any other player the removal is broadcast, and
			// WaitRoomManager.OnDeleteMemberData reacts to it.
			Broadcast.BroadcastMsg.Instance.Broadcast<int>(WIN_ROOM_DATA.ROOM_DELETE_MEMBER_DATA.ToString(), GameRunningData.Instance.ChangeRoomItemId);
		}
	}

	void OnAddChatMsg()
	{

	}

	void OnStartGame()
	{
      
	}

    void OnCancelGame()
	{
		
	}

    /// <summary>
    /// Acts only while the wait room window is the current normal window. The server's
    /// startGameError string is mapped to a localized tip, and several codes share a text; for
    /// example, "1", "4" and "7" all give GAME_TIP_KICKUNKNOWERROR.
    /// </summary>
    void OnStartGameState()
	{
		if (null != GetWaitRoomManager())
		{
			string getStr = GameProData.Inst().startGameError;
			string errorStr = string.Empty;
			switch (getStr)
			{
				case "1":
					errorStr = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
					break;
				case "2":
					errorStr = LanguageManager.GetText(LanguageKey.NO_HOST_NO_PERMISSIONS);
					break;
				case "3":
					errorStr = LanguageManager.GetText(LanguageKey.NO_IN_ROOM);
					break;
				case "4":
					errorStr = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
					break;
				case "5":
					errorStr = LanguageManager.GetText(LanguageKey.CAN_NOT_REPLACE);
					break;
				case "6":
					errorStr = LanguageManager.GetText(LanguageKey.NO_IN_ROOM);
					break;
				case "7":
					errorStr = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
					break;
				case "8":
					errorStr = LanguageManager.GetText(LanguageKey.NO_HOST_NO_PERMISSIONS);
					break;
				case "9":
					errorStr = LanguageManager.GetText(LanguageKey.NO_IN_ROOM);
					break;
				case "10":
					errorStr = LanguageManager.GetText(LanguageKey.JOIN_ROOM_ERROR_2);
					break;
			}
			// For a value outside "1" to "10", errorStr stays string.Empty, and that is what gets
			// queued.
			InfoQueue.I.Enqueue(errorStr);
		}
	}

	/// <summary>
	/// Unlike OnStartGameState, this queues startGameError as it is, with no lookup.
	/// </summary>
	void OnCancelGameState()
	{
		if (null != GetWaitRoomManager())
		{
			string getStr = GameProData.Inst().startGameError;
			InfoQueue.I.Enqueue(getStr);
		}
	}

    /// <summary>
    /// Returns null unless the current normal window is winWaitRoom_v1. The component is searched
    /// in children, while GetWaitGvGRoomManager only checks the window's root object.
    /// </summary>
    WaitRoomManager GetWaitRoomManager()
	{
		WaitRoomManager comManager = null;
		if (UIManager.GetInstance().curShownNormalWindow != null && UIManager.GetInstance().curShownNormalWindow.GetID == HudType.winWaitRoom_v1)
		{
			comManager = UIManager.GetInstance().curShownNormalWindow.gameObject.GetComponentInChildren<WaitRoomManager>();
		}
		return comManager;
	}

    WaitGvGRoomManager GetWaitGvGRoomManager()
	{
		WaitGvGRoomManager comManager = null;
		if (UIManager.GetInstance().curShownNormalWindow != null && UIManager.GetInstance().curShownNormalWindow.GetID == HudType.winWaitRoomGvG)
		{
			comManager = UIManager.GetInstance().curShownNormalWindow.gameObject.GetComponent<WaitGvGRoomManager>();
		}
		return comManager;
	}
	//匹配成功
	void OnMatchOperateSuccess()
	{
		WinMatch.Instance.OnMatchOperateSuccess();
	}

	//取消匹配成功
	void OnCancleMatchOperateSuccess()
	{
		// This is the only WinMatch forwarder here that checks for a missing instance first.
		if (WinMatch.Instance != null)
		{
			WinMatch.Instance.OnCancleMatchOperateSuccess();
		}
	}

	/// <summary>
	/// Opens the PVE match window only when no WinMatchPve instance exists, so repeated updates do
	/// not reopen it.
	/// </summary>
	void OnUpdateRaidFight()
	{
		//当PVE界面没有开时，开启之
		if (WinMatchPve.Inst == null)
		{
			UIManager.GetInstance().ShowWindow(HudType.WinMatchPve);
		}

	}

	//被邀请进入战斗
	void OnEnterRaidFight()
	{
		//PVE
		Invoke("EnterRaidFight", 0);
	}

	/// <summary>
	/// Called by name through Invoke with a zero delay, so Unity runs it on a later frame rather
	/// than inside the notification; renaming the method breaks that string. It returns silently if
	/// the room data or map is missing, and it shows a tip if no raid level is selected.
	/// </summary>
	void EnterRaidFight()
	{
		RoomData roomData = GameProData.Inst().enterFifhtByRoomData;
		if (roomData == null)
		{
			return;
		}

		// The map is looked up by the room's mapId converted to a string, and its ScenceName is
		// the scene to load.
		var pveMap = XmlsManager.Inst.xmlMap.getDataById(roomData.mapId.ToString());

		if (pveMap == null)
		{
			return;
		}
		string mapName = pveMap.ScenceName;

		int raidId = roomData.raidId;
		// The raid name and difficulty come from the static selection in WinCreateRoomRaid, not
		// from roomData.
		if (WinCreateRoomRaid.currRaidLevelDetails == null)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText("ROOM_TIP_NOLEVELDATA"));
			return;
		}
		string raidName = WinCreateRoomRaid.currRaidLevelDetails.name;
		int hardType = WinCreateRoomRaid.currRaidLevelDetails.hardid;
		// The join call goes through the ConnectMenu on the object named "__Lobby"; if that object
		// is absent, nothing happens.
		GameObject lobby = GameObject.Find("__Lobby");
		if (null != lobby)
		{
			lobby.GetComponent<ConnectMenu>().Invoke_BeginRaidJoinGame(roomData.photonId, raidId, raidName, hardType, 10, mapName, roomData.mapId.ToString(), roomData.gameMode, roomData.gameModeId);
		}
	}


	/// <summary>
	/// Proceeds only in judge mode or when a room is selected. It shows the match success panel and
	/// then schedules EnterFight by name.
	/// </summary>
	void OnEnterFight()
	{
		Debug.LogError("打开匹配vs界面");
		if (Combat.Data.JudgePlayer.Inst.mode==Combat.Enum.Judge.Judge||GameProData.Inst().curSelectRoom!=null)
		{
			WinMatch.Instance.OpenMatchSuccessPanel();
			// When FightMatchMode casts to 0 the delay is 2.5 seconds; every other mode waits 3
			// seconds.
			if ((int)GameProData.Inst().FightMatchMode == 0)
			{
				Invoke("EnterFight", 2.5f);
			}
			else
			{
				Invoke("EnterFight", 3f);
			}
		}
	}
	/// <summary>
	/// Collects the fight parameters from the stored room data, the mode table (whose limitTime
	/// becomes the game time) and the map table. If any lookup is missing, it returns without
	/// joining.
	/// </summary>
	void EnterFight()
	{
		RoomData roomData = GameProData.Inst().enterFifhtByRoomData;
		if (roomData == null) { return; }

		Modes modes = XmlsManager.Inst.modes.getDataById(roomData.gameModeId.ToString());
		if (modes == null) { return; }

		int gameTime = modes.limitTime;

		var map = XmlsManager.Inst.xmlMap.getDataById(roomData.mapId.ToString());
		if (map == null) { return; }

		// CreateAndFastJoinManager.ModeName is cleared before the join starts.
		CreateAndFastJoinManager.ModeName = string.Empty;
		string mapName = map.ScenceName;

		GameObject lobby = GameObject.Find("__Lobby");
		if (null != lobby)
		{
			lobby.GetComponent<ConnectMenu>().Invoke_QualifyingBeginJoinGame(roomData.photonId, roomData.maxNum, mapName, roomData.mapId.ToString(), roomData.isMaster, gameTime,
				  modes.modeStr, GameProData.Inst().FightMatchMode, modes.id, roomData.succedCount);

		}



	}

	void OnRoomMatchTimeOut()
	{
		OnMatchTimeOut();
	}

	/// <summary>
	/// In GroupMode the retry dialog appears only for the room owner, meaning isHomeowners is 1,
	/// and only while the wait room is shown. PersonMode and GvGMode always show it. Confirming the
	/// dialog calls OnCallBack.
	/// </summary>
	void OnMatchTimeOut()
	{
		if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
		{
			if (null != GetWaitRoomManager() && GetWaitRoomManager().OwnPlayerData.isHomeowners == 1)
			{
				TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText("ROOM_TIP_MATCHPLAYER") }, OnCallBack, null);
			}
		}
		else if (GameProData.Inst().FightMatchMode == FightMatchMode.PersonMode)
		{
			TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText("ROOM_TIP_MATCHPLAYER") }, OnCallBack, null);
		}
		else if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
		{
			TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText("ROOM_TIP_MATCHPLAYER") }, OnCallBack, null);
		}

		// Runs for every mode: the match panel closes once GameProData reports that matching is no
		// longer under way.
		if (!GameProData.Inst().IsMatching)
		{
			WinMatch.Instance.ClosePanel();
		}
	}

	/// <summary>
	/// Dialog confirmation restarts matching with StartMatch(false).
	/// </summary>
	void OnCallBack(object obj)
	{
		WinMatch.Instance.StartMatch(false);
	}

	/// <summary>
	/// Handles the flag once. errorID is read and reset to 0 before mapping, so a stale id is not
	/// shown again. For example, errorID 4 queues NOT_WEAPON_KNIFE and leaves errorID at 0.
	/// </summary>
	void Update()
	{
		if (isShowErrorStr)
		{
			isShowErrorStr = false;

            int errorId = GameProData.Inst().errorID;
			GameProData.Inst().errorID = 0;

            string errStr = string.Empty;

            if (errorId == 1)
			{
				errStr = LanguageManager.GetText(LanguageKey.MATCH_FAILY);
			}
            else if (errorId == 2)
            {
				errStr = LanguageManager.GetText(LanguageKey.NOT_WEAPON_SNIPER);
			}
			else if (errorId == 3)
			{
				errStr = LanguageManager.GetText(LanguageKey.NOT_WEAPON_GRENADES);
			}
			else if (errorId == 4)
			{
				errStr = LanguageManager.GetText(LanguageKey.NOT_WEAPON_KNIFE);
			}
			else if (errorId == 5)
			{
				errStr = LanguageManager.GetText(LanguageKey.NOT_WEAPON_PISTOL);
			}
			else if (errorId == 6)
			{
				errStr = LanguageManager.GetText(LanguageKey.NOT_WEAPON_EQUIP);
			}

			// Id 7 is tested separately from the else-if chain for ids 1 to 6, but since the ids
			// do not overlap, the result is the same.
			if (errorId == 7)
			{
				errStr = LanguageManager.GetText(LanguageKey.INTERNATIONAL_SERVER_MAINTENANCE);
			}
			
			// Ids with no mapping leave errStr empty, so nothing is queued.
			if (errStr != string.Empty)
			{
				InfoQueue.I.Enqueue(errStr);
			}
		}
	}
}
