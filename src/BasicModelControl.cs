/*
 * Implements a battle mode's event-driven flow on top of BasicModel. Init resets round state,
 * prepares weapons, reads the map's background sound and sends the enter-battle request. The
 * server's enter reply fills player data and is answered with Ready; team setup then requests the
 * RPC cache. Fight events arrive through EventForLuaString. String codes for pickups, deaths,
 * countdowns, scoring and items are matched first, and the rest are parsed as bytes and move
 * roundState through WaitForPlayering, Playing, RoundEnd and TotalEnded. Handlers are virtual so
 * derived modes can replace single steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Interface;
using Interface.Fight;

using ExitGames.Client.Photon;
public class BasicModelControl : BasicModel, IBasicModel
{
    public string backgroundSoundName = string.Empty;

	public BasicModelControl () { }

	public virtual void Init()
	{
		FightDMGMgr.Inst.Clear();
		PhotonTool.roundState = RoundState.WaitForRoom;
		PhotonTool.round.c4Owner = -1;
		PhotonTool.round.readyWinClose = false;
		GameRunningData.Instance.fightState = FightState.None;
		// Attaches the handler only while none is attached, so repeated Init calls do not
		// subscribe it twice; OnClose detaches it.
		if (FightEventManager.Instance.OnFightEventForLua == null)
			FightEventManager.Instance.OnFightEventForLua += EventForLuaString;

		FightUseWeapon.InitializeWeapon ();
        
        Log("lastRoomData: ", PhotonTool.lastRoomData.mapName);
        // When the map has no entry, backgroundSoundName keeps its previous value, initially
        // empty.
        XmlMap mapData = XmlsManager.Inst.xmlMap.getDataByScenceName(PhotonTool.lastRoomData.mapName);
        if (mapData != null) {
            backgroundSoundName = mapData.mapsound;
        }
		// Sent after the reset above. Its reply is handled in Recevie_EnterBattle, which answers
		// with Send_Ready.
		Send_EnterBattle();
	}

	//---------

	public virtual void OnClose()
    {
		FightEventManager.Instance.OnFightEventForLua -= EventForLuaString;
	}

	public virtual void EventForLuaString(string key, object[] data) {
		// Keys listed here are handled directly. Any other key goes to CheckEventForLuaByte via
		// byte.Parse, which throws for keys that are not integers from 0 to 255.
		switch (key) {
		case "55":   //武器 EnterWeapon
			ItemOnTriggerEnter (data);
			break;
		case "56":   //武器 ExitWeapon
			ItemOnTriggerExit (data);
			break;
		case "57":   //玩家自己死亡 SelfDie
			OnSelfDie ();
			break;
		case "63":   //玩家自己死亡倒计时完毕
			OnSelfDieComplete ();
			break;
		case "66":   ////关闭出生点选择
			ChangeSpawnedLocking (false);
			break;
		case "59":    //敌人死亡 OtherDie
			OnOtherPlayerDie(data);
			break;
		case "53":  //准备倒计时完成  CountDownEnd
			// 53 is ignored once the game has fully ended, so no rebirth or fire change happens
			// after TotalEnded.
			if (PhotonTool.roundState != RoundState.TotalEnded) {
				OnShowReadyWinEnd ();
			}
			break;
		case "60": 	//准备玩家统计数据
			CheckSocre (data);
			break;
		case "52": 	//玩家重生
			PlayerSelfRebornComplete();
			break;
		case "84":	//玩家使用道具
			UserPropItem(data);
			break;
		default:
			CheckEventForLuaByte(byte.Parse(key), data);
			break;
		}
	}

	public virtual void CheckEventForLuaByte(byte key, object[] data) {
		switch (key) {
		case 6:
			// The ready window opens only when entering WaitForPlayering; a repeated 6 while
			// already in that state only keeps the state.
			if (PhotonTool.roundState != RoundState.WaitForPlayering) {
				OnShowReadyWin(data);
			}
			PhotonTool.roundState = RoundState.WaitForPlayering;
			break;
		case 27:
		case 7:
			OnSetTeam(data);
			break;
		////////////////
		case EventCode.OnRoundStart:
			PhotonTool.roundState = RoundState.Playing;
			OnGameStarFromServer(data);
			break;
		case EventCode.OnRoundEnd:
			PhotonTool.roundState = RoundState.RoundEnd;
			OnRoundEnd(data);
			// 53 is broadcast after the round-end handlers have run.
			EventNotify.Broadcastmsg(53);
			break;
		case EventCode.OnGameEnd:
			PhotonTool.roundState = RoundState.TotalEnded;
			OnTotalRoundEnd(data);
			Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.GAME_OVER.ToString());
			break;
		case EventCode.PlayerJoinRoom:
			OnPlayerJoinRoom(data);
			break;
		case EventCode.OnRecevieEnterRoom:
			Recevie_EnterBattle (data);
			EventNotify.Broadcastmsg(EventCode.OnMatchProcessAssist);
			break;
		case EventCode.RefershTeam:
			OnRefershTeam (data);
			break;
		case EventCode.SynchNpc:
			OnSyncNPC (data);
			break;
		}
	}

	public virtual void OnSyncNPC(object[] data) {}
    //--End

	public virtual void Update () {}
	
	//---- Send ---
	//
	public virtual void Send_EnterBattle()
	{
		Log("Send_EnterBattle ");
		// camp defaults to "0". Qualifying mode takes the camp from the enter-fight message if the
		// player is a qualifying team member. Team qualifying takes the team camp if the player is
		// a room member. Otherwise it is the troops value of the local player's entry in
		// playerDataList.
		string camp = "0";
		if (GameProData.Inst().FightMatchMode == FightMatchMode.QualifyingMode){
			MsgAddMatchQualifyingData data = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
			if (data != null){
				if (ProxyQualifying.Instance.MsgQualifyingEnterFight != null){
					camp = ProxyQualifying.Instance.MsgQualifyingEnterFight.CampId.ToString();
				}
			}
		}
		else if (GameProData.Inst().FightMatchMode == FightMatchMode.TeamQualifyingMode){
			QTeamRoomMemberData member = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);
			if (member != null){
				camp = ProxyQualifyingTeam.Instance.Camp.ToString();
			}
		}
		else{
			//普通阵营对战
            foreach (PlayerData item in GameProData.Inst().playerDataList)
            {
                if (item.id == GameProData.Inst().player.me.playerID)
                {
                    camp = item.troops.ToString();
                    break;
                }
            }
        }
        
		int stagescore = ProxyQualifying.Instance.GetCurStageScore();

        // Human and bio skins are cached before sending, with the human skin active at the start.
        Fighting.FightSkada.skin.human = NewRoom.RoomManager.Inst.GetMPlayerUsedSkinHuman();
        Fighting.FightSkada.skin.bio = NewRoom.RoomManager.Inst.GetMPlayerUsedSkinBio();
        Fighting.FightSkada.skin.curSkin = Fighting.FightSkada.skin.human;

        // 0 for normal mode, 1 for any VR mode.
        byte isVr = (VRManager._Mode == EVRMode.Normal ? (byte)0 : (byte)1);
		// Game modes whose name contains Person send three extra fields: the mode's current score,
		// the game id and the round. Other modes send only the first six.
		if (PhotonTool.lastRoomData.gameMode.Contains ("Person")) {
			CustomEventManager.SendToServer (
				EventCode.EnterBattle, 
				new object[]{
					camp, 
					GameProData.Inst ().player.me.playerName, 
					stagescore, 
					GameProData.Inst ().player.me.level, 
					isVr, 
					GameProData.Inst ().player.me.icon, 
					Combat.Game.CombatModePerson.mCurrMyScore,
					GameProData.Inst ().DataManagerES.fightData.gameId,
					GameProData.Inst ().DataManagerES.fightData.round
				});
		} else {
			CustomEventManager.SendToServer ( EventCode.EnterBattle, new object[] { camp, GameProData.Inst ().player.me.playerName, stagescore, GameProData.Inst ().player.me.level, isVr, GameProData.Inst ().player.me.icon });
		}
	}
	public virtual void Send_GetRpcCache() {
		CustomEventManager.SendToServer(120);
	}

	public virtual void Send_Ready()
	{
		CustomEventManager.SendToServer(121);
	}

	///==== Recevie ==== 
	public virtual void Recevie_EnterBattle(object[] data)
	{
		// data is a flat array of 11-field records: player id, team, name, photon id, kills,
		// deaths, score, current hp, rank, VR byte and icon. For 22 entries the loop reads records
		// at 0 and 11. A null id skips the record; other nulls fall back to the defaults shown
		// (team 1, -1 for counts and hp, 0 for rank, VR and icon).
		if (data == null) {return;}
		bool me = false;
		for (int i = 0; i < data.Length; i+=11) {
			int playerid = data[i] != null ? (int)data[i] : -1;
			if (playerid != -1) {
				int team = 	data[i+1] != null 	? (int)data[i+1] : 1;
				string name = 		data[i+2] != null 	? data[i+2].ToString() 	: null;
				int photonid =	data[i+3] == null 	? -1 	: (int)data[i+3];
				int kills = 	data[i+4] != null 	? (int)data[i+4] : -1;
				int deaths = 	data[i+5] != null 	? (int)data[i+5] : -1;
				int score = 	data[i+6] != null 	? (int)data[i+6] : -1;
				int curhp = 	data[i+7] != null 	? (int)data[i+7] : -1;
				int rank    =	data[i+8] != null 	? (int)data[i+8] : 0;
                byte vrmode =  data[i + 9] != null ? (byte)data[i + 9] : (byte)0;
                int icon = data[i + 10] != null ? (int)data[i + 10] : 0;
				FightTeam ftteam = (FightTeam)(byte)team;
				// Only the local player's record sets selfTeam and marks the reply as containing
				// this client.
				if (playerid == PhotonNetwork.player.ID) {
					Log ("Recevie_EnterBattle ", ftteam);
					PhotonTool.round.selfTeam = ftteam;
					me = true;
				}
				SetFightPlayerData(playerid, ftteam, name, photonid, icon);
				// These fields are written even when SetFightPlayerData skipped the id for not
				// being in the Photon list.
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).killNum = kills;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).deaths = deaths;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).survive = deaths;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).score = score;
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).curHp = curhp;
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).rank = rank;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).vrmode = (vrmode > 0) ? EVRMode.VRCardboard : EVRMode.Normal;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerid).icon = icon;

				// 布置血量特效数据
				FightEventManager.Instance.DispatchEvent(EventCode.EventArrangeALLFightHpStage, new object[] { playerid, curhp });	
			}
		}
        
		// Ready is sent only when the batch contained the local player.
		if (me)	{
			EventNotify.Broadcastmsg(EventCode.OnEnterBattleComplete);
			Send_Ready();//回复已经准备好
		}
    }

	/// <summary>
	/// Puts every known player on TeamA; data is not read.
	/// </summary>
	public virtual void OnRefershTeam(object[] data) {
        Dictionary<int, Fighting.FightPlayerData> players = Fighting.FightPlayerDataManager.Inst.AllPlayer;
        foreach (Fighting.FightPlayerData data_player in players.Values)
        {
            data_player.team = FightTeam.TeamA;
        }
	}

	///<summary>
	///玩家进入游戏时， 服务器发来的数据包。
	///</summary>
    public virtual void OnSetTeam(object[] data) {
        // Layout: player id, ready flag, round state byte, time left, then fields 4 and 5, stored
        // into aTeamNum and bTeamNum. Records for other players are ignored.
        Log ("OnSetTeam ", data.ToLog ());
		int playerid = (int)data [0];
		bool ready = (bool)data [1];
		byte rs = (byte)data [2];
		int timeLeft = (int)data[3];
		int readyCountDown = (int)data[4];
		int oldScore = (int)data [5];

		if (playerid == PhotonNetwork.player.ID) {
			PhotonTool.roundState = (RoundState)rs;
			PhotonTool.round.aTeamNum = readyCountDown;
			PhotonTool.round.bTeamNum =  oldScore;
			PhotonTool.round.roundTime =  timeLeft;
			PhotonTool.round.FirstKill = false;
			//上次未死亡. 不用再重生
			if (ready) {
				// With ready true, the player is put into teammate spectating and the pvp
				// self-death path runs.
				NewRoom.RoomManager.Inst.watch.pause = false;
				NewRoom.RoomManager.Inst.watch._Style = EWatchStyle.Teammate;
				PhotonTool.pvp.OnSelfDie ();
			}
			EventNotify.Broadcastmsg(53);
			// The RPC cache is requested only after the local player's team data is applied.
			Send_GetRpcCache();
		}
	}

    public virtual void OnShowReadyWin(object[] data) {
        // The label is hidden first, then the panel opens and the wait countdown starts from
        // data[0] seconds. The label text appears only after OnShowReadyWinEnd sets readyWinClose.
        waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI4);

        if (NewRoom.RoomManager.Inst.ctrl != null)
             NewRoom.RoomManager.Inst.watch.pause = true;
        int time = (int)data[0];
        PhotonTool.round.waitTime = time;
        SetWaitForTimeLabel(-1, null);
        room.OpenWinByName(HudType.winFightReadyPanel);
        StartWaitCountDownTime(PhotonTool.round.waitTime);
    }


    //游戏结束后， 倒计数结束走这里
    public virtual void OnShowReadyWinEnd() {
        // Setting readyWinClose lets later SetWaitForTimeLabel calls show text. Firing is enabled
        // only if the round is already Playing; otherwise the controller is stopped.
        PhotonTool.round.readyWinClose = true;
        OnSelfReborn();
        ChangeFireMove(PhotonTool.roundState == RoundState.Playing, true);
    }

    public virtual void OnGameStarFromServer(object[] data) {

        // isReceiveGameStart stays true until OnRoundEnd clears it. data[0] is the round length in
        // seconds, and StartCountDownRoundTime also ends the ready countdown.
        isReceiveGameStart = true;
        int time = (int)data[0];
        PhotonTool.round.roundTime = time;

        ChangeFireMove(true, true);
        StartCountDownRoundTime(time);
    }
    /// <summary>
    /// 客户端开启游戏。
    /// </summary>
    public virtual void OnGameStar()
    {
		// Client-side start: enables firing and broadcasts 53 without starting a round timer.
		ChangeFireMove(true, true);
		EventNotify.Broadcastmsg(53);
	}

    /// <summary>
    /// 自己死亡，一系列通知
    /// </summary>
    public virtual void OnSelfDie()
    {
		// Stops firing with active false, unlike RoundEnd, which stops with active true.
		ChangeFireMove (false, false);
		EventNotify.Broadcastmsg (EventCode.SelfDieChangeWeapon);
	}

	public virtual void OnSelfDieComplete() {
		NewRoom.RoomManager.Inst.watch._Style = EWatchStyle.Teammate;
	}


	public virtual void OnOtherPlayerDie(object[] data) {
	}
	///<summary>
	///回合结束
	///</summary>
	public virtual void OnRoundEnd(object[] data) {

		// score packs three bytes: winner in bits 16-23, team A in 8-15, team B in 0-7. For
		// 0x010302 this gives winner 1, A 3, B 2.
		int score = (int)data [0];

		int ascore = (score >> 8) & 0xFF;
		int bscore = score & 0xFF;
		int winner = (score >> 16) & 0xFF;

		PhotonTool.round.aTeamNum = ascore;
		PhotonTool.round.bTeamNum = bscore;
		PhotonTool.round.winTeam = (FightTeam)(byte)winner;
		isReceiveGameStart = false;

		// RoundEnd runs before the stop-move dispatch and the win report, so timers and HUD are
		// reset first.
		RoundEnd ();

        DispatchEvent(EventCode.PlayerStopMove.ToString(), new object[] { PhotonTool.round.winTeam });
        
		// Only clients on the winning team send the win report.
		if (PhotonTool.round.winTeam == PhotonTool.round.selfTeam) {
			SendToCPlusServerGameWin(PhotonTool.round.selfTeam);
		}
	}

	public virtual void RoundEnd() {
		RoundUI_Reset();
		ChangeFireMove (false, true);

		PhotonTool.pvp.uibase.whokill.Clear ();
	}

	public virtual void OnTotalRoundEnd(object[] data) {
		// The RoomManager steps are skipped when there is no instance; the remaining steps always
		// run.
		if (NewRoom.RoomManager.Inst != null)
		{
			NewRoom.RoomManager.Inst.audiolst.transform.parent = null;
			NewRoom.RoomManager.Inst.onSelfDie (true, -1);
		}
		OnSelfDie ();
		GameRunningData.Instance.fightState = FightState.Finish;
		RoundUI_Reset ();
		FightEventManager.Instance.DispatchEvent (EventCode.OnGameOver.ToString());
    }

	public virtual void RoundUI_Reset() {
		// Both timers are removed but not reset; a later countdown rearms them through Reset.
		PhotonTool.round.roundTime = 0;
		TimerSystem.Inst.Remove(waitTimer);
		TimerSystem.Inst.Remove(roundTimer);
		EventNotify.Broadcastmsg(54);
		EventNotify.Broadcastmsg(EventCode.SetBuffer, false, 0);
	}

	public virtual void OnPlayerJoinRoom(object[] data) {
		// Null data, empty data or a null first entry is ignored; data[0] must be a string id.
		if (data == null)
			return;
		if (data.Length < 1) return;
		if (data[0] == null) return;
		string id = (string)data[0];
		EventNotify.Broadcastmsg(58, id, true);
	}
	public virtual void OnPlayerLeaveRoom(object[] data) {
		// data[0] must be a PhotonPlayer. Players without custom properties, or a missing popup
		// manager, give no message. The name comes from the fight player data by Photon ID.
		PhotonPlayer pl = (PhotonPlayer)data[0];
		if (pl == null || pl.customProperties == null)
		{
			return;
		}
		if (TextInfoPopupManager.instance == null)
		{
			return;
		}
		TextInfoPopupManager.instance.AddTextInfo(string.Format("[ffffff]{0}[-][ffc000]{1}[-]", Fighting.FightPlayerDataManager.Inst.GetPlayerName(pl.ID), LanguageManager.GetText("FIGHT_TIP_LEAVETHEGAME")));
	}

	//板块： 玩家统计逻辑
    public virtual void CheckSocre(object[] data) {
        // data: headshot flag, deploy flag, killer id, victim id. Each side is updated only if it
        // is found both in the Photon list and in the data manager.
        bool isHead = (bool)data[0];
        bool isDelpoyer = (bool)data[1];
        int kill = (int)data[2];
        int death = (int)data[3];

        PhotonPlayer photonplayer = SearchPlayer(kill);

        if (photonplayer != null) {
            Fighting.FightPlayerData dataPlayer = Fighting.FightPlayerDataManager.Inst.GetPlayer(kill);
            if (dataPlayer != null) {
                // Example: a killer at score 30 with the deploy flag set ends at 30 + 25 + 15 =
                // 70, since killNum is at least 1 after the increment.
                dataPlayer.keepKillNum++;
                dataPlayer.killNum++;
                if (isDelpoyer)
                    dataPlayer.score += 25;
                if (dataPlayer.killNum >= 1)
                    dataPlayer.score += 15;

                // Only the local killer reports its new score to the server.
                if (kill == PhotonNetwork.player.ID) {
                    CustomEventManager.SendToServer(EventCode.OnNetUpdateSelfScore, new object[] { dataPlayer.score });
                }
            }
        }
        photonplayer = SearchPlayer(death);
        if (photonplayer != null) {
            Fighting.FightPlayerData dataPlayer = Fighting.FightPlayerDataManager.Inst.GetPlayer(death);
            if (dataPlayer != null) {
                dataPlayer.deaths++;
            }
        }

        //发送数据， 刷新计分板排名
        EventNotify.Broadcastmsg(EventCode.OnRankUpdate, NewRoom.RoomManager.Inst.GetPlayerACERank());
    }

	public virtual void UserPropItem(object[] data) {
		// RPG use is ignored while a Monster weapon is in hand or when no RPG is carried.
		// Otherwise the hand switches to the RPG by server id, in the weapon data and on the
		// controller.
		int code = (int)data[0];
		if (code == BattleNormalConst.RPGID)
        {
            if (Fighting.FightSkada.useWeapon.curWeaponItem.equipSoft == NormalEnumClass.WeaponSoft.Monster)
            {
                return;
            }
            Fighting.FightRunData wead = Fighting.FightSkada.useWeapon.GetWeaponAtHand(BattleNormalConst.RPGID);
			if (wead == null) {
				return;
			}
			Fighting.FightSkada.useWeapon.ChangeHandToWeapon(wead.serverID);
			NewRoom.RoomManager.Inst.ctrl.FPS_TransitionWeapon(wead.serverID);
		} 
		else if (code == BattleNormalConst.AddHPID) {
			// The HP item is skipped at full HP (curHp equal to AddMaxHp) or when no item data
			// exists. Otherwise one use is reported to the server, the local count drops by one,
			// the cooldown restarts at maxCD, and UpdateHp gets the negated addValue.
			if (BattleFightManager.Inst.curHp == BattleFightManager.Inst.FightItemTool.AddMaxHp)
            {
				return;
			}

            PvePropUseData propData = Fighting.FightPlayerDataManager.Inst.GetSpecData(BattleNormalConst.AddHPID);

			if (propData == null) {
				return;
			}
			ReqFightItemCount teachReq = new ReqFightItemCount();
			teachReq.UserId = GameProData.Inst().player.me.playerID;
			teachReq.ItemId = propData.id;
			teachReq.ItemCount = 1;
			teachReq.Index = 0;
			teachReq.length = 0;
			new NetSendFightItemCount(teachReq, null);
			
			propData.num--;
			propData.cd = propData.maxCD;
			Fighting.FightPlayerDataManager.Inst.UpdateHp (PhotonNetwork.player.ID, 0 - propData.addValue);
		}
	}

    public virtual void WaitSelfDie(float delay)
    {
        // The coroutine runs on RoomManager. After delay seconds it dispatches 63, which
        // EventForLuaString routes to OnSelfDieComplete.
        NewRoom.RoomManager.Inst.StartCoroutine(WaitSendForTime(delay));
    }
    IEnumerator WaitSendForTime(float delay)
    {
        yield return new WaitForSeconds(delay);
        FightEventManager.Instance.DispatchEvent("63"); 
    }




	//查询玩家
	public PhotonPlayer SearchPlayer(int ownerid) {
		// Same scan as BasicModel.SearchPlayer, which this declaration hides; calls through a
		// BasicModel reference use the base copy.
		PhotonPlayer[] players = PhotonNetwork.playerList;
		int length = players.Length;
		for (int i = 0; i < length; i++) {
			if(players[i].ID == ownerid) {
				return players[i];
			}
		}
		return null;
	}

	public virtual void OnPhotonRead(PhotonStream stream, PhotonMessageInfo info)
	{

	}

    //-------
}
