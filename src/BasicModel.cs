/*
 * Base layer of a battle mode. At construction it resumes the Photon message queue, creates fresh
 * battle data, sets the round state to WaitForRoom and registers the fight event codes the mode
 * listens to. Two timers drive the countdowns. The wait timer runs the ready phase and writes the
 * remaining seconds into PhotonTool.round.waitTime. The round timer writes roundTime and
 * broadcasts 54 on each tick. It also handles floor weapon pickup prompts, spawn locking, fire
 * control and player lookup for derived modes.
 */
using UnityEngine;
using System.Collections.Generic;
using ExitGames.Client.Photon;


/// <summary>
/// 以后的游戏模式需要派生自此类。  
/// </summary>
public class BasicModel : ObjDebug
{
	public TimerSystem.Timer roundTimer;
	public TimerSystem.Timer waitTimer;
	/// <summary>
	/// Text for the wait label, set by OnShowReadyWin before the wait countdown starts.
	/// </summary>
	protected string waitTimerContent;
	public Fighting.WatchView mainCamera;
	public FightData.DataBattleModel dataFightRoom;
	public bool isReceiveGameStart;

	/// <summary>
	/// InitData runs before AddEvent. Since AddEvent is virtual, an override runs here before the
	/// derived constructor body, so it cannot rely on fields that body sets.
	/// </summary>
	public BasicModel () {
		PhotonNetwork.isMessageQueueRunning = true;
        InitData();
		AddEvent();
    }
	
	public NewRoom.RoomManager room {
		get { return NewRoom.RoomManager.Inst;}
	}

	public void InitData () {
		dataFightRoom = new FightData.DataBattleModel();
		PhotonTool.roundState = RoundState.WaitForRoom;
	}

	//事件缓存
	public virtual void AddEvent() {
		// String keys registered below are matched directly in
		// BasicModelControl.EventForLuaString; every other registered code falls through to its
		// byte switch.
		FightEventManager.Instance.RegisterEventForLua(6);
		FightEventManager.Instance.RegisterEventForLua(27);
		FightEventManager.Instance.RegisterEventForLua(7);
		FightEventManager.Instance.RegisterEventForLua(EventCode.OnRoundStart);
		FightEventManager.Instance.RegisterEventForLua(EventCode.OnRoundEnd);
		FightEventManager.Instance.RegisterEventForLua(EventCode.OnGameEnd);
		FightEventManager.Instance.RegisterEventForLua(13);
		FightEventManager.Instance.RegisterEventForLua(8);
		FightEventManager.Instance.RegisterEventForLua(9);
		FightEventManager.Instance.RegisterEventForLua(10);
		FightEventManager.Instance.RegisterEventForLua(EventCode.PlayerJoinRoom);
		FightEventManager.Instance.RegisterEventForLua(EventCode.OnRecevieEnterRoom);
		FightEventManager.Instance.RegisterEventForLua(EventCode.RefershTeam);
		FightEventManager.Instance.RegisterEventForLua(29);
		FightEventManager.Instance.RegisterEventForLua(EventCode.SynchNpc);

		FightEventManager.Instance.RegisterEventForLua ("57");	//玩家自己死亡 SelfDie
		FightEventManager.Instance.RegisterEventForLua ("63");  //玩家自己死亡倒计时完毕
		FightEventManager.Instance.RegisterEventForLua ("66");	//关闭出生点选择
		FightEventManager.Instance.RegisterEventForLua ("59");	//敌人死亡 OtherDie
		FightEventManager.Instance.RegisterEventForLua ("53");   //准备倒计时完成  CountDownEnd
		FightEventManager.Instance.RegisterEventForLua ("54");   //战斗倒计时
		FightEventManager.Instance.RegisterEventForLua ("60"); 	//准备玩家统计数据
		FightEventManager.Instance.RegisterEventForLua ("52"); 	//玩家重生
		FightEventManager.Instance.RegisterEventForLua ("84");   //玩家使用道具
		FightEventManager.Instance.RegisterEventForLua ("55");   //武器 EnterWeapon
		FightEventManager.Instance.RegisterEventForLua ("56");   //武器 ExitWeapon
        // roundTimer is created only here, so an AddEvent override that skips the base call leaves
        // StartCountDownRoundTime with a null timer.
        roundTimer = new TimerSystem.Timer();
	}

    public virtual void OnDestroy()
    {
        BattleFightManager.Inst.dispose();
        FightEventManager.Instance.CleanUp();
    }


	/// <summary>
	/// Dispatches 51 before resetting speed buffs. Reached from OnShowReadyWinEnd and from
	/// ModeGuide's round start.
	/// </summary>
	public virtual void OnSelfReborn () {
		//清理玩家数据
		FightEventManager.Instance.DispatchEvent("51");
		NewRoom.RoomManager.Inst.ctrl.controller.movement.ReSetSpeedBuff();
	}

	// 倒计时准备
	public void StartWaitCountDownTime(int time) {
		// The wait timer is created lazily and reused: Reset, isComplete false and fresh callbacks
		// rearm it. time is in seconds and lifeTime in milliseconds, so time 5 gives lifeTime
		// 5000.
		if (waitTimer == null) {
			waitTimer = new TimerSystem.Timer();
		}
		PhotonTool.round.waitTime = time;
		waitTimer.Reset();
		waitTimer.isComplete = false;
		waitTimer.callback = WaitCountTimeFinish;
		waitTimer.intervalCallback = WaitCountTimeInterval;
		waitTimer.lifeTime = time*1000;
		TimerSystem.Inst.AddTimer(waitTimer);
	}
	
    /// <summary>
    /// Clears the interval callback before removal so no further tick rewrites waitTime, then hides
    /// the label by passing -1. Also called at the start of every round countdown, even if no wait
    /// timer exists yet.
    /// </summary>
    protected virtual void WaitCountTimeFinish() {
        Log("OnShowReadyWin->WaitCountTimeFinish");
		if (waitTimer != null) {
			waitTimer.intervalCallback = null;
			TimerSystem.Inst.Remove(waitTimer);
		}
        SetWaitForTimeLabel(-1, waitTimerContent);
	}

    /// <summary>
    /// surplusTime is in milliseconds and integer division truncates, so 4500 remaining gives 4.
    /// The label only shows once readyWinClose is true; SetWaitForTimeLabel hides it otherwise.
    /// </summary>
    protected virtual void WaitCountTimeInterval(int delta) {
		PhotonTool.round.waitTime = waitTimer.surplusTime/1000;
        SetWaitForTimeLabel(1, waitTimerContent);
    }

	//清理任务
	public virtual void Clear() {
		// Removes both timers without clearing their callbacks. waitTimer is still null if no wait
		// countdown was ever started.
		TimerSystem.Inst.Remove (roundTimer);
		TimerSystem.Inst.Remove (waitTimer);
	}


	//启动倒计时任务
    protected virtual void StartCountDownRoundTime(int time) {
		// Ends any ready countdown first. A time of zero or less skips the timer and runs the
		// finish handler at once, which still broadcasts 54.
		WaitCountTimeFinish();
        if (time <= 0){
            CountDownRoundTimeFinish();
            return;
        }

        roundTimer.Reset();
        roundTimer.isComplete = false;
        roundTimer.callback = CountDownRoundTimeFinish;
        roundTimer.intervalCallback = CountDownRoundTimeInterval;
        // Seconds to milliseconds, as in StartWaitCountDownTime.
        roundTimer.lifeTime = time * 1000;

        TimerSystem.Inst.AddTimer(roundTimer);
    }
	

    /// <summary>
    /// Broadcasts 54, the same code sent on each tick, then removes the round timer.
    /// </summary>
    protected virtual void CountDownRoundTimeFinish() {

		EventNotify.Broadcastmsg(54);
		TimerSystem.Inst.Remove(roundTimer);
	}

    protected virtual void CountDownRoundTimeInterval(int delta) 
    {
		// Whole seconds left, e.g. 61999 ms gives 61. It is written before the broadcast so
		// listeners read the new value.
		PhotonTool.round.roundTime = roundTimer.surplusTime/1000;
        EventNotify.Broadcastmsg(54);
	}

	public virtual void PlayerSelfRebornComplete() {
		EventNotify.Broadcastmsg(EventCode.PlayerRebornComplete);
	}		


	/////--- 玩家数据
    protected virtual void SetFightPlayerData(int ownerid, FightTeam team, string name, int playerid, int icon)
    {
        // Only players present in PhotonNetwork.playerList get data; unknown ids are ignored. The
        // record is fetched from FightPlayerDataManager, filled, then passed back to
        // AddPlayerData.
        PhotonPlayer p = SearchPlayer(ownerid);
		if (p != null) {
            Fighting.FightPlayerData dataplayer = Fighting.FightPlayerDataManager.Inst.GetPlayer(ownerid);
            //初始化时可能会解析多次
            dataplayer.ownerID = p.ID;
            dataplayer.playerID = playerid;
            dataplayer.playerName = name;
			dataplayer.team = team;
            dataplayer.icon = icon;
            Fighting.FightPlayerDataManager.Inst.AddPlayerData(dataplayer);
        }
    }
	
	/// <summary>
	/// 发送给CPlusplus服务器统计， 玩家胜利通知.
	/// </summary>
    protected virtual void SendToCPlusServerGameWin(FightTeam team)
    {
        // Constructing NetSendGameWin is the whole call. It carries the room's game mode, the team
        // as a byte and the value 1.
        new NetSendGameWin(PhotonTool.lastRoomData.gameMode, (byte)team, 1);
    }

	/// <summary>
	/// 检查武器特性在游戏中的某些特性。
	/// </summary>
	protected void CheckWeaponState() {
		// throws equal to 1 turns weapon throwing on for the room. Any other value, or a game mode
		// with no entry, turns it off.
		Modes moddata = XmlsManager.Inst.modes.getDataByModeStr(PhotonTool.lastRoomData.gameMode);
		if(moddata != null)  {
			GameStaticData.InitRoomCustom(NormalConstRoom.WeaponThrowState, moddata.throws == 1);
		} else {
			GameStaticData.InitRoomCustom(NormalConstRoom.WeaponThrowState, false);
		}
	}

	/// <summary>
	/// 摇杆控制是否开火
	/// true:射击开始.
	/// false: 射击停止.
	/// </summary>
	protected void ChangeFireMove(bool eFlag, bool active) {
		this.Log ("ChangeFireMove -> " + eFlag + " ; " + active);
		// Does nothing without a room or controller. true opens the controller with active and
		// hides the third-person view; false stops it with active.
		if (room == null || room.ctrl == null) {return;}
		if (eFlag)
        {
			room.ctrl.Open (active);
            room.ctrl.lookat.OnThirePersonHide(true);
		}
		else
        {
			room.ctrl.Stop (active);
		}
	}

	/// <summary>
	/// 切换出生点的开启关闭功能，会影响别人
	/// </summary>
	public virtual void ChangeSpawnedLocking(bool eFlag) {
		// Locking sets the local custom flag and dispatches the map-key event; unlocking only
		// clears the flag. Either way, the change goes to other clients by RPC when ctrl and rpc
		// exist, then into the local player data.
		if (eFlag) {
			GameStaticData.InitPlayerCustom (NormalConstCustom.IsSpawnedLocking, true);
            FightEventManager.Instance.DispatchEvent(EventCode.PlayerMapKeyDown, null);
		} else {
			GameStaticData.InitPlayerCustom (NormalConstCustom.IsSpawnedLocking, false);
		}
        
		if (NewRoom.RoomManager.Inst.ctrl != null && NewRoom.RoomManager.Inst.ctrl.rpc != null)
        {
			NewRoom.RoomManager.Inst.ctrl.rpc.RPC_ReplaceEvent(new object[] { PhotonNetwork.player.ID, eFlag });
		}
		Fighting.FightPlayerDataManager.Inst.UpdateSpawnedLocking (PhotonNetwork.player.ID, eFlag);
	}

	//查询玩家
	public PhotonPlayer SearchPlayer(int ownerid) {
		// Linear scan of the current Photon player list; returns the first player with a matching
		// ID, or null.
		PhotonPlayer[] players = PhotonNetwork.playerList;
		int length = players.Length;
		for (int i = 0; i < length; i++) {
			if(players[i].ID == ownerid) {
				return players[i];
			}
		}
		return null;
	}

    public void SetWaitForTimeLabel(int id, string content) 
    {
		// An id of -1 always hides the label, and so does any id while readyWinClose is false.
		// Both cases send -1 with null content.
		if (id == -1 || PhotonTool.round.readyWinClose == false ) {
			EventNotify.Broadcastmsg<int, string>(EventCode.SetWaitForTimeLabel, -1, null);
			return;
		}
		EventNotify.Broadcastmsg<int, string>(EventCode.SetWaitForTimeLabel, id, content);
	}

	/// <summary>
	/// data[0] is the floor item's photon id. A Monster weapon in hand, or one whose name contains
	/// bio_, blocks pickup. An unknown floor item clears the prompt, and a satchel charge is only
	/// offered to TeamB. With no weapon of the same kind in hand, the item is picked up at once
	/// (through FightTools in Bot mode, otherwise FPS_PickUpWeapon). Otherwise the Pick prompt is
	/// broadcast with the floor item data.
	/// </summary>
	public void ItemOnTriggerEnter(object[] data)
	{
		Fighting.FightController fight = NewRoom.RoomManager.Inst.ctrl;
		Fighting.WeaponAtFloorManager floor = NewRoom.RoomManager.Inst.weaponAtFloor;
		int photonid = (int)data[0];
		if (fight.WeaponManager.curWpon.weaponSoft == NormalEnumClass.WeaponSoft.Monster)
		{
			return;
		}
		//如果是生化武器
		if (fight.WeaponManager.curWpon.name.IndexOf("bio_") >= 0)
		{
			return;
		}
		if (NewRoom.RoomManager.Inst.weaponAtFloor == null)
		{
			return;
		}

		Fighting.FightRunData floorData = floor.floorWeaponData.GetWeaponAtFloorData(photonid);

		if (floorData == null)
		{
			ItemOnTriggerExit(data);
			return;
		}

		//炸药包特殊处理， 非B队伍则不处理.
		if (floorData.equipSoft == NormalEnumClass.WeaponSoft.SatchelCharge && PhotonTool.round.selfTeam != FightTeam.TeamB
			)
		{
			return;
		}
		// Recorded before the hand check, so the ItemOnTriggerExit call below, given the same id,
		// clears it and broadcasts None before the direct pickup.
		floor.floorWeaponData.pickupPhotonID = photonid;
		Fighting.FightRunData handData = fight.WeaponManager.useWeapon.GetWeaponAtHand(floorData.equipSoft);

		if (handData == null)
		{
			Log ("ItemOnTriggerEnter", photonid);
			ItemOnTriggerExit(data);
            if (GameProData.Inst().LastGameMode == "Bot")
            {
                FightTools.PickUpWeapon(NewRoom.RoomManager.Inst.ctrl, photonid);
            }
            else
            {
                fight.FPS_PickUpWeapon(photonid, null);
            }
			return;

		} else {

			//榴弹炮和铁锹时， 不需要交换
			if (handData.equipSoft != handData.equipSoft) {
				ItemOnTriggerExit(data);
				return;
			}
		}

		EventNotify.Broadcastmsg(EventCode.PickAndThrow, PickAndThrow.Pick, floorData.BaseData);
	}

	/// <summary>
	/// Clears the prompt only when leaving the item recorded as the pickup target, so leaving
	/// another item's trigger keeps the current prompt. -1 means no target.
	/// </summary>
	public void ItemOnTriggerExit(object[] data) {
		int photonid = (int) data[0];
		
		Fighting.FightController fight = NewRoom.RoomManager.Inst.ctrl;
		Fighting.WeaponAtFloorManager floor = NewRoom.RoomManager.Inst.weaponAtFloor;
		
		if (fight == null) {return;}
		if (floor == null) {return;}

		if (photonid == floor.floorWeaponData.pickupPhotonID) {
			floor.floorWeaponData.pickupPhotonID = -1;
			EventNotify.Broadcastmsg<PickAndThrow, DataItemBase>(EventCode.PickAndThrow, PickAndThrow.None, null);
		}
	}


	void OnPhotonPlayerDisconnected (PhotonPlayer player) {

    }

	/// <summary>
	/// Thin wrappers over FightEventManager dispatch for derived modes.
	/// </summary>
	protected void DispatchEvent(string eventcode, object[] data)
		{
		FightEventManager.Instance.DispatchEvent (eventcode, data);
	}
	protected void DispatchEvent(string eventcode)
		{
		FightEventManager.Instance.DispatchEvent (eventcode);
		}

}
