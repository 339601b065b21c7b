/*
 * Implements the BKO mode on top of CombatModeAth. Init creates a fresh DataManagerBKO, collects
 * the tagged out points and doors from the scene into it, and subscribes to the
 * player-entered-out-point event. A TeamB player reaching an out point during play sends a request
 * to the server. Replies arrive through OnEventCall and OnHandlerOtherEvent and update counts,
 * out-point states, door HP and the team. Clear drops the data manager, so the handlers that read
 * it depend on Init having run without a Clear since.
 */
using Combat;
using Combat.Data;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Game;
using Combat.Other;
using CSUI.Core;
using Fighting;
using UnityEngine;

public class CombatModeBKO : Combat.Game.CombatModeAth
{

	/// <summary>
	/// Ensures the BKO UI init event is broadcast once, on the first local reborn that has a fight
	/// controller.
	/// </summary>
	private bool hasInitPointFlag = false;

	public override void Init()
	{
		base.Init();
		PhotonTool.lastRoomData.ModeType = FightModeType.BKO;
		
		GameProData.Inst().bkoDataManager = new DataManagerBKO();
		InitEvent();
		
		var outpointGOs = UnityEngine.GameObject.FindGameObjectsWithTag("BKOOutPoint");
		// FindGameObjectsWithTag returns an empty array when nothing is tagged, which gives
		// zero-length arrays here.
		if(outpointGOs != null)
		{
			GameProData.Inst().bkoDataManager.outPoints = new BKOOutPoint[outpointGOs.Length];
			for(int i = 0; i < outpointGOs.Length; ++i)
			{
				// A slot stays null if its tagged object lacks the component.
				GameProData.Inst().bkoDataManager.outPoints[i] = outpointGOs[i].GetComponent<BKOOutPoint>();
			}
		}
		var doorGOs = UnityEngine.GameObject.FindGameObjectsWithTag("BKODoor");
		if(doorGOs != null)
		{
			GameProData.Inst().bkoDataManager.doors = new BKODoor[doorGOs.Length];
			for(int i = 0; i < doorGOs.Length; ++i)
			{
				GameProData.Inst().bkoDataManager.doors[i] = doorGOs[i].GetComponent<BKODoor>();
			}
		}
	}
	
	public override void Clear()
	{
		base.Clear();
		GameProData.Inst().bkoDataManager = null;
	}

	private void InitEvent()
	{
		//  玩家舔出口，发送给server
		EventNotify.Add<BasicController, BKOOutPoint>((ushort)GameCombatEventDefine.ON_PLAYER_INTO_OUTPOINT,new Callback<BasicController, BKOOutPoint>(OnPlayerIntoOutPoint));
	}

	private void OnPlayerIntoOutPoint(BasicController bcPalyer, BKOOutPoint outPoint)
	{
	    // Treats the controller as a FightController. Only TeamB players in the Playing state send
	    // a request, and it carries the point's ID.
	    FightController ctrl = bcPalyer as FightController;

		if(ctrl.player.team == FightTeam.TeamB && curState == RoundState.Playing)
		{
			PhotonEventCall.SendToServer((byte)PhotonCallMsg.BKO_REQUEST_OUTMAP, new object[]{outPoint.pointID});
		}
	}

	protected override void OnEventCall(PhotonNetR code, object[] data)
	{
		switch(code)
		{
		case PhotonNetR.BKOPlayerOutSuccess:
			NetReceivePlayerOutSuccess(data);
			break;
		case PhotonNetR.RefreshTeam:
			RefreshTeam(data);
			break;		
		default:
			base.OnEventCall(code, data);
			break;
		}
	}

	protected override void RefreshTeam(object[] data)
	{
		// The team arrives as an int, is narrowed through byte to FightTeam, and is applied only
		// to the local player's record.
		int team = (int)data[0];
		FightPlayerData fpd = CombatTool.playerCache.GetPlayer(ownerID);
	
		if(fpd != null)
		{
			fpd.team = (FightTeam)(byte)team;
		}
	}
	
	private void NetReceivePlayerOutSuccess(object[] data)
	{
	    // The payload is playerID, num1 and num2, and num2 is passed on with the hero-out event.
	    int playerID = (int)data[0];
		int num1 = (int)data[1];
		int num2 = (int)data[2];
		FightPlayerData fpd = FightPlayerDataManager.Inst.GetPlayer(playerID);
		
        UIFight.Part.KillInfo killInfo = UIFight.Part.KillInfo.GenBKOKillInfo(fpd);
		EventNotify.Broadcastmsg<UIFight.Part.KillInfo>((ushort)ModeEvent.ON_TALUOSI_GETONE, killInfo);
		// Increments the local count at once; a later BKOPushData overwrites it with the server's
		// value.
		GameProData.Inst().bkoDataManager.curCount++;
		EventNotify.Broadcastmsg((ushort)ModeEvent.ON_BKO_REFRESH_BK_UI);
		
		// Only the local player is respawned here.
		if(playerID == ownerID)
		{
			OnPlayerRebornByOwnerID(ownerID, PhotonTool.round.selfTeam, true);
		}
		
		EventNotify.Broadcastmsg<FightPlayerData, int>((ushort)ModeEvent.ON_BKO_HERO_OUT_TARGET_POINT, fpd, num2);
	}

	protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
	{
	    base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect);
		
		if(ownerID == this.ownerID && CombatTool.firstFightCtrl != null && !hasInitPointFlag)
		{		
			Camera sceneCamera = CombatTool.firstFightCtrl.look.scenecamera;
			Camera uiCamera = UIManager.GetInstance().UICamera;
			EventNotify.Broadcastmsg<Camera, Camera>((ushort)ModeEvent.ON_BKO_INIT_UI, sceneCamera, uiCamera);
			hasInitPointFlag = true;
		}
	}

	protected override void OnGameStateAndGameProgerss(object[] data)
	{
	    base.OnGameStateAndGameProgerss(data);
	}

	protected override void OnHandlerOtherEvent(object[] dataObj, byte dataType)
	{
		// Element 0 is not read, so the fields start at index 1.
		if((PhotonNetR)dataType == PhotonNetR.BKOPushData)
		{
			int targetCount = (int)dataObj[1];
			int maxCount = (int)dataObj[2];
			int curCount = (int)dataObj[3];
			GameProData.Inst().bkoDataManager.curCount = curCount;
			GameProData.Inst().bkoDataManager.targetCount = targetCount;
			GameProData.Inst().bkoDataManager.maxCount = maxCount;
			EventNotify.Broadcastmsg((ushort)ModeEvent.ON_BKO_REFRESH_BK_UI);
		}
		else if((PhotonNetR)dataType == PhotonNetR.BKOPushChangeOutPointState)
		{
			int pointID = (int)dataObj[1];
			byte state = (byte)dataObj[2];
			int leftCDTime = (int)dataObj[3];
			OnReceiveOutPointState(pointID, state, leftCDTime);
		}
		else if((PhotonNetR)dataType == PhotonNetR.BKOSetDoorData)
		{
			int unitCount = 3;
			// Door data comes in triples after the leading element. For example, a length of 7
			// gives (7-1)/3 = 2 doors at indexes 1-3 and 4-6, and integer division drops any
			// partial triple.
			int totalCount = (dataObj.Length - 1) / unitCount;

			for(int i = 0; i < totalCount; ++i)
			{
				int doorID = (int)dataObj[i * unitCount + 1];
				int curHP = (int)dataObj[i * unitCount + 2];
				int maxHP = (int)dataObj[i * unitCount + 3];
				OnReceiveSetDoorData(doorID, curHP, maxHP);
			}
		}
	}

	private void OnReceiveSetDoorData(int id, int curHP, int maxHP)
	{
		BKODoor bkoDoor = GameProData.Inst().bkoDataManager.GetDoorByID(id);
		// Unknown door IDs are ignored.
		if(bkoDoor != null)
		{
			bkoDoor.GetCtl().mHPMax = maxHP;
			bkoDoor.GetCtl().mHPCur = curHP;
			bkoDoor.Refresh();
		}
	}

	private void OnReceiveOutPointState(int pointID, byte state, int leftCDTime)
	{
		// The CD event is broadcast even when no out point matches the ID, and a state above 0
		// maps to SetState(true).
		EventNotify.Broadcastmsg<int, byte, int>((ushort)ModeEvent.ON_BKO_START_CD_OUTPOINT, pointID, state, leftCDTime);
		BKOOutPoint bkoOutPoint = GameProData.Inst().bkoDataManager.GetOutPointByID(pointID);
		if(bkoOutPoint != null)
		{
			bkoOutPoint.SetState(state > 0);
		}
	}

	protected override void RoundEnd(object[] data)
	{
        CombatAudio.Inst.Stop(SoundType.BG);
		base.RoundEnd(data);
		var playersData = CombatTool.playerCache.AllPlayer;
		// Clears the viewer flag on every cached player at round end.
		foreach (var playerData in playersData.Values)
		{
			playerData.isViewer = false;
		}
		ModeNotify.Broadcastmsg<object[]>(ModeEvent.ON_BKO_REFRESH_RANK, data);
		Combat.CombatManager.Inst.dropMgr.wpon.Cleanup();
		PhotonTool.round.serverReborn = false;

		int num = (int)data[0];
		// Bits 8-15 of the first value carry a status. For example, 0x0105 gives status 1, which
		// shows the spawn reason on the HUD.
		int status = (num >> 8) & 0xFF;
		if(status == 1)
		{
			EventNotify.Broadcastmsg((ushort)GameCombatEventDefine.HUD_SHOW_SPAWN_REASON, true);
		}
	}

	protected override void WaitForRoundStart(object[] data)
	{
        _waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI4);
		FightDMGMgr.Inst.Clear();
		// When _notInitWaiting is set, recoil is cleared and the local player respawns before the
		// base handler runs.
		if(_notInitWaiting)
		{
			if(ctrl != null)
			{
				ctrl.recoil.Clear();
			}
			OnPlayerRebornByOwnerID(PhotonNetwork.player.ID, PhotonTool.round.selfTeam, true);
		}
		base.WaitForRoundStart(data);
		Combat.CombatManager.Inst.other.hpMgr.Refresh();
		// Every door gathered in Init is reset for the new round.
		if(GameProData.Inst().bkoDataManager.doors != null)
		{
			for(int i = 0; i < GameProData.Inst().bkoDataManager.doors.Length; ++i)
			{
				var door = GameProData.Inst().bkoDataManager.doors[i];
				door.ReSet();
			}
		}
	}
}
