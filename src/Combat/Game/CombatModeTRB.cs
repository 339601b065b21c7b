/*
 * Implements a bomb-plant round mode on top of CombatModeAth. Server events reach OnEventCall,
 * which routes carrier assignment, plant or defuse results, explosions, explosion kills and team
 * swaps to handlers that update PhotonTool.round, GameStaticData and the UI. The local player's
 * own plant or defuse runs through ModeNotify messages into CheckFixingBomb, which drives the
 * _bombinstall timer whose callback reports success to the server. Two fields share the bomb
 * state: roundC4state covers the round's bomb (None, CountDown, Finish) and selfc4state covers the
 * local player's action, and the success callbacks check roundC4state before acting. After a
 * plant, _roundTimer is restarted as the bomb countdown, and two helper timers shorten their
 * intervals as it runs down; RoundEnd stops them and resets the per-round flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using ExitGames.Client.Photon;

using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Fighting;
using Combat.Controller.Behaviour;
using Combat.Enum;

namespace Combat.Game
{
	/// <summary>
	/// 安装炸弹模式
	/// </summary>
	public class CombatModeTRB:CombatModeAth
	{
		public CombatModeTRB() {}
		
		#region 初始化
		/// <summary>
		/// Runs the base setup first, then records Trb as the mode type on the last room data.
		/// </summary>
		public override void Init()
		{
			base.Init();
			PhotonTool.lastRoomData.ModeType = FightModeType.Trb;
		}
		/// <summary>
		/// Cleans up after the base mode, then unregisters SaveSmokeEffectObj so smoke objects
		/// created later are no longer collected.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			//删除所有Timer
			ResetTimer(zs);
			//清除烟雾弹消息监听
			ModeNotify.Release<GameObject>(ModeEvent.SmokeEffectCreated, SaveSmokeEffectObj);
		}
		//自定义消息事件
		public override void InitModelEvent()
		{
			// Base listeners are added first. The three added here carry plant-area entry, the
			// local player's plant or defuse state changes, and forced interruption.
			base.InitModelEvent();
			//是否在安装区域
			ModeNotify.Add<object[]>(ModeEvent.IsInActionArea, IsInActionArea);
			//自身安装和拆除炸弹
			ModeNotify.Add<object[]>(ModeEvent.SelfFixingBomb, CheckFixingBomb);
			// The bool goes to ForceInterruptC4 as quick, which decides whether a held throwable
			// has its hand reset.
			ModeNotify.Add<bool>(ModeEvent.InterruptFixingBomb, ForceInterruptC4);
			//监听烟雾弹生成消息
			ModeNotify.Add<GameObject>(ModeEvent.SmokeEffectCreated, SaveSmokeEffectObj);
		}
		
		/// <summary>
		/// Smoke objects are kept so that RoundEnd can destroy them through ClearSmokeEffect; the
		/// same object added twice is simply stored twice.
		/// </summary>
		protected void SaveSmokeEffectObj(GameObject obj) 
		{
			smokeEffects.Add(obj);
		}
			
		protected void ClearSmokeEffect()
		{
			if(smokeEffects.Count > 0)
			{
				int len = smokeEffects.Count;
				// The count is read once before the loop, and the list is cleared afterwards so
				// the next round starts with no stored objects.
				for(int i = 0 ; i < len; i++)
				{
					GameObject SmokeEffect = smokeEffects[i];
					// Unity's null comparison is also true for objects already destroyed
					// elsewhere, so those are skipped rather than destroyed again.
					if(SmokeEffect != null) 
					{
						GameObject.Destroy(SmokeEffect);
					}
				}
				smokeEffects.Clear();
			}
		}
		#endregion
		
		#region 发送和接受消息
		/// <summary>
		/// 进入进攻方入口的检查
		/// </summary>
		public override void InitFirstPlayerData()
		{
			// After the base entry check, a room id is formed by appending the team name to the
			// room's id, so id 12 with TeamA gives "12TeamA". Nothing is sent when there is no
			// entry room data.
			base.InitFirstPlayerData();
			RoomData roomdata = GameProData.Inst().enterFifhtByRoomData;
			if(roomdata != null)
				PhonePlatform.Inst.PlatformYYEnterRoom(roomdata.id+PhotonTool.round.selfTeam.ToString());
			
		}
		/// <summary>
		/// 发送 炸弹安装成功
		/// </summary>
		protected virtual void SendBombInstall() {
			// Without a controller there is no position to report, so nothing is sent. The payload
			// carries the planted state, the player's position, the recoil target rotation and the
			// area index that IsInActionArea stored in C4IsInArea. NetSendC4Install is constructed
			// only for its constructor's effect; the instance is not kept.
			if(ctrl == null) return;
            Vector3 position = ctrl.self.position;
            Quaternion rotation = ctrl.recoil.rotate.targQua;
			//1为 BS_SETTED
			PhotonEventCall.SendToServer(PhotonSendCode.SetBoomState, new object[] { (byte)NormalEnumClass.BoomState.BS_SETTED,position,rotation,PhotonTool.round.C4IsInArea });
			new NetSendC4Install();
		}
		/// <summary>
		/// 发送 炸弹拆除成功
		/// </summary>
		protected virtual void SendBombDemolition() {
			// Unlike the plant message, the defuse message carries only the state byte.
			if(ctrl == null) return;
            //3为成功拆除
            PhotonEventCall.SendToServer(PhotonSendCode.SetBoomState,(byte)NormalEnumClass.BoomState.BS_REMOVED);
			new NetSendC4Demolition();
		}
		/// <summary>
		/// 接受消息
		/// </summary>
		/// <param name = "code"></param>
		/// <param name = "data"></param>
		protected override void OnEventCall(PhotonNetR code, object[] data)
		{
			// Codes this mode does not handle fall through to the base, so the Ath handling still
			// applies to them.
			switch(code)
			{
				//设置C4 携带者
				case PhotonNetR.SetBombCarrier:
                    OnSetBombCarrier(data);
					break;
                //炸弹爆炸
                case PhotonNetR.BombExplode:
                    OnBombExplode();
					break;
				//爆炸杀人
				case PhotonNetR.ExplodeKill:
					OnExplodeKill(data);
					break;
				
				//炸弹被 安装 或 拆除 
				case PhotonNetR.SetBoomState_R:
					RecevieBombInstallAndDis(data);
					break;
				//刷新队伍
				case PhotonNetR.RefreshTeam:
					RefreshTeam(data);
					break;
				//转发给其他人
				case PhotonNetR.ForwardToOtherPerson:
					ForwardToOtherPerson(data);
					break;
				default:
					base.OnEventCall(code, data);
					break;
			}
		}
		/// <summary>
		/// 刷新队伍
		/// </summary>
		protected override void RefreshTeam(object[] data)//1队伍(1A 2B)
		{
			//自身被切换后队伍ID
			int team = (int)data[0];
			//切换前队伍成员数量
			int old_aTeamNum = PhotonTool.round.aTeamNum;
			int old_bTeamNum = PhotonTool.round.bTeamNum;
			//交换 切换前队伍成员数量
			PhotonTool.round.aTeamNum = old_bTeamNum;
			// The two counts are exchanged, not recomputed: with aTeamNum 3 and bTeamNum 5, A
			// becomes 5 and B becomes 3.
			PhotonTool.round.bTeamNum = old_aTeamNum;
			
			// Broadcast after the swap so the camp HP display reads the exchanged counts.
			EventNotify.Broadcastmsg (EventKeyS.SHOW_TWO_CAMP_HP);
			// 更新 存储的 自身队伍信息
			FightPlayerData fightPlayerData = CombatTool.playerCache.GetPlayer(ownerID);
			if(fightPlayerData != null)
			{
				// data[0] must be a boxed int; it passes through byte to become a FightTeam. The
				// cached record is updated only when the local player is found.
				fightPlayerData.team = (FightTeam)(byte)team;
			}
			string teamName = UIFightGlobalBroadcast.GetColoredTeamName((FightTeam)(byte)team);
			string text = string.Format( LanguageManager.GetText(LanguageKey.FIGHT_TRB_CHANGETEAM), teamName );
			// The localized message, with the coloured name of the new team filled in, is
			// dispatched under event id "92".
			FightEventManager.Instance.DispatchEvent("92", text);
		}
		#region override
		/// <summary>
		/// 进入战斗的数据初始化
		/// 改写成海外的
		/// </summary>
		/// <param name = "ownerID"></param>
		/// <param name = "data"></param>
		/// <param name = "index"></param>
		protected override bool EnterBattleInitPlayerData( int ownerID, object[] data, ref int index )
		{
            // The base reads its entries from data and advances index. This mode owns the single
            // entry that follows. index is advanced even when ownerID is -1 or the player is
            // missing, which keeps later readers aligned with the stream.
            bool flag = base.EnterBattleInitPlayerData(ownerID, data, ref index);//这个Ath继承的方法会使用index
			int dataIndex = index;
			index+=1;
			if(ownerID == -1) return flag;
			FightPlayerData fightPlayerData = CombatTool.playerCache.GetPlayer( ownerID );
			if( fightPlayerData != null )
			{
				// A null entry means the player is not a viewer; otherwise only the value 1 marks
				// a viewer.
				fightPlayerData.isViewer = data[dataIndex] != null ? (int)data[dataIndex] == 1 : false;
				if(fightPlayerData.ownerID == PhotonNetwork.player.ID)
				{
					// For the local player, the viewer flag is mirrored into serverReborn, which
					// RoundEnd sets back to false.
					PhotonTool.round.serverReborn = fightPlayerData.isViewer;
				}
			}
			return flag;
		}
		#endregion
		
		
		/// <summary>
		/// 设置C4 携带者
		/// </summary>
		private void OnSetBombCarrier(object[] data)
		{
			// data[0] is the carrier's id. Every client stores it and marks the bomb as carried.
			int ownerId = (int)data[0];
			
			PhotonTool.round.c4Owner =  ownerId;
			GameStaticData._C4State =  EC4State.OnPlayer;
			//自身持炸弹者
			if(ownerId == ownerID)
			{
				// Only the carrier's own client adds a C4 weapon record. The ContainsKey check
				// prevents a second record when the event repeats.
				if(!CombatTool.firstCache.tempDic.ContainsKey(BattleNormalConst.C4BurstID))
				{
					FightRunData wponData = new FightRunData(BattleNormalConst.C4BurstID, null);
					CombatTool.firstCache.AddWeaponAtHandAndThrow(wponData);
				}
				FightPlayerData carrierDate = CombatTool.playerCache.GetPlayer(ownerId);
				if(carrierDate != null)
				{
					// If the carrier is already dead, SELF_HPCHANGE is broadcast with the C4 id.
					if(carrierDate.isDead)
					{
						EventNotify.Broadcastmsg<int>(EventKeyS.SELF_HPCHANGE, BattleNormalConst.C4BurstID);
					}
				}
			}
		}
		
		/// <summary>
		/// 炸弹爆炸
		/// </summary>
		public void OnBombExplode()
		{
			// Plays the explosion sound and marks the round bomb Finish, so a later plant or
			// defuse completion reports Finish instead of success. It then stops the background
			// music, ends any local plant or defuse through OnFixingBombOther, and stops the round
			// timer and alarms through CountDownRoundTimeFinish.
			CombatAudio.Inst.Play(SoundType.FIGHT_AUDIO_SCENE,C4Explode);
			roundC4state = C4State.Finish;
			CombatAudio.Inst.Stop(SoundType.BG);
			ResetTrbMusic();
			OnFixingBombOther(C4State.Finish);
			CountDownRoundTimeFinish();

		}

        /// <summary>
        /// 爆炸杀人
        /// </summary>
		public void OnExplodeKill(object[] data)
		{
			// Data layout: [0] kill type byte, [1] killer id, [2] weapon id, and for type 2 only,
			// [3] an int array of targets. The effect object is created once; after that it is
			// reused, and toggling its active state restarts it at _C4Position.
			byte type = (byte)data[0];
			int killid = (int)data[1];
			int wponID = (int)data[2];
			if(BombEffect == null)
			{
				BombEffect = GameObject.Instantiate(Resources.Load("Prefabs/effect/c4_baozha")) as GameObject;
			}
			else
			{
				BombEffect.gameObject.SetActive(false);
				BombEffect.gameObject.SetActive(true);
			}
			BombEffect.transform.position = _C4Position;
			//直接杀
			if(type == 2)
			{
				int[] deads = (int[])data[3];
				// The array holds (player id, value) pairs, so its length must be even. For
				// example {7,40,9,25} applies value 40 to player 7 and value 25 to player 9.
				for (int i = 0; i < deads.Length; i+=2)
				{
					int id = deads[i];
					int value = deads[i+1];
					BasicController bc = BasicController.Get(id);
					FightPlayerData pdata = Fighting.FightPlayerDataManager.Inst.GetPlayer(id);
					Equipform form = EquipTool.GetEquipformDataByID(wponID);
					Equipattribute attribute = EquipTool.GetEquipattributeDataByID(form.attributeid[0]);
					object[] objs = CombatTool.Rpc_Grenade(bc, attribute.damage, wponID, 30f, value, false, DeadType.C4Kill);
					// objs[0] is replaced by the target's current HP minus the int it held, so 100
					// and 40 give 60. objs[6] is set to the killer id before DAMAGE is broadcast
					// on the target's controller.
					objs[0] = pdata.curHp - (int)objs[0];
					objs[6] = killid;
					bc.notify.broadcast(EventKeyC.DAMAGE, objs);
				}
			}
			
		}

		/// <summary>
		/// 操作炸弹安装和拆除都会用到
		/// 1 address 在哪个区域[1 安装区域A 2 安装区域B] 其他可拓展(Install 使用)
		/// 2 state   状态[1 未安装 3 成功拆除 5 Boom 模式 安装成功] (Demolition | Install 都会使用)
		/// 3 相对重生点数组(Install 使用)
		///</summary>
		public void RecevieBombInstallAndDis(object[] data)
		{
			// data[0] is the state byte. The carrier is cleared whatever the state.
			NormalEnumClass.BoomState state = (NormalEnumClass.BoomState)(byte)data[0];
			
			PhotonTool.round.c4Owner = -1;
			if(state == NormalEnumClass.BoomState.BS_SETTED)//炸弹被安装
			{
				NGUITools.PlaySound (CombatAudio.Inst.LoadAudio (C4InstallSuccess));
				//炸弹安装成功
				GameStaticData._C4State =  EC4State.HasBury;
				// data[3] is the area index. It is stored here, and InstallBombSuccess reads it
				// again as C4InstallArea.
				GameStaticData.BombPointHasBury = (int)data[3];					
				InstallBombSuccess(data);
				//重置
				lastDIDI = -1;
				PhotonTool.round.c4Owner = -1;
				// CountDown makes RoundTimerInterval raise the alarm and lets
				// BombCountDownRoundTimeInterval push countdown seconds to the UI.
				roundC4state = C4State.CountDown;
				//开启定时器
				RoundTimerStart(40000);
				// Each helper timer is reset before its fields are reassigned and it is added to
				// the timer system.
				ResetTimer(_bombIconTimer);
				_bombIconTimer.interval = 400;
				_bombIconTimer.callback = BombCountDownFinish;
				_bombIconTimer.intervalCallback = BombCountDownRoundTimeInterval;
				_bombIconTimer.lifeTime = 40000;
				ResetTimer(_bombSoundTimer);
				_bombSoundTimer.callback = BombCountDownFinish;
				_bombSoundTimer.intervalCallback = BombSoundCountDownTimeInterval;
				_bombSoundTimer.lifeTime = 40000;
				
				TimerSystem.Inst.AddTimer(_bombIconTimer);
				TimerSystem.Inst.AddTimer(_bombSoundTimer);
			}
			else if(state == NormalEnumClass.BoomState.BS_REMOVED)//炸弹被拆除
			{
				// A defuse stops only the icon and sound timers and shows the finish UI; the round
				// timer is left running.
				BombCountDownFinish();  
			}
		}
		#endregion
		
		#region  重写父类 进入战斗消息等
		/// <summary>
		/// _notInitWaiting becomes true after the local first join or any RoundStart. Only then is
		/// recoil cleared and the local player reborn, and both happen before the base wait
		/// handling runs.
		/// </summary>
		protected override void WaitForRoundStart(object[] data)//开打前等待阶段
		{
			_waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI4);
			
			FightDMGMgr.Inst.Clear();
			
			if(_notInitWaiting) //再main中默认为false
			{
				if(ctrl != null)
				{
					ctrl.recoil.Clear();
				}
				//在这里整理CS玩家的复活数据
	            OnPlayerRebornByOwnerID(PhotonNetwork.player.ID, PhotonTool.round.selfTeam, true);
				EventNotify.Broadcastmsg (EventKeyS.INIT_FRIENDSHIP_PLAYER);
			}
			base.WaitForRoundStart(data);
			// The HP manager is refreshed after the base has handled the wait phase.
			CombatManager.Inst.other.hpMgr.Refresh ();
		}
		
		
		/// <summary>
		/// 用于区分 StartProgress
		/// RoundProgress
		/// 进入战斗时初始化信息
		/// </summary>
		/// <param name = "data"></param>
		protected override void OnGameStateAndGameProgerss(object[] data)
		{
			// Data layout: [0] owner id, [1] first-entry flag, [2] round state byte, [3] round
			// time, [4] and [5] previous A and B member counts, [6] wait time. Round values are
			// applied only when the message concerns the local player.
			int ownerID = (int)data[0];
			bool first = (bool)data[1];
			byte roundState = (byte)data[2];
			int roundtime = (int)data[3];
			int aTeamNum = (int)data[4];//队伍1 旧有成员数量
			int bTeamNum = (int)data[5];//队伍2 旧有成员数量
			int waitTime = (int)data[6];
			
			if(ownerID == PhotonNetwork.player.ID)
			{
				PhotonTool.roundState = (RoundState)roundState;
				PhotonTool.round.aTeamNum = aTeamNum;
				PhotonTool.round.bTeamNum = bTeamNum;
				PhotonTool.round.roundTime = roundtime;
				PhotonTool.round.waitTime = waitTime;
				// FirstKill is true only when both previous counts are 0.
				PhotonTool.round.FirstKill = aTeamNum == 0 && bTeamNum == 0;
			}
			OnPlayerFirstJoinGame(ownerID, first, ref data);
			
			// On a first entry of the local player, waiting is marked initialised, loading is
			// finished and the player is switched into first viewer mode. Any other entry reborns
			// ownerID with the local player's selfTeam.
			if(first)//第一次进入
			{
				if(ownerID == PhotonNetwork.player.ID)
				{
					_notInitWaiting = true;
					//只有自己第一次进进行以下操作
					LoadingScenceProgressManager.FinishLoadingScence();
					//自身为观看者
					EventNotify.Broadcastmsg<ViewerType,int,float> (EventKeyS.VIEWER_CHANGE, ViewerType.First, -1, -1f);
					EventNotify.Broadcastmsg (EventKeyS.Action_PlayerFirstJoin);
				}
			}
			else//非第一次进入
			{
				//在这里整理CS玩家的复活数据
				OnPlayerRebornByOwnerID(ownerID,PhotonTool.round.selfTeam, true);
			}
			//更新 成员信息表
			EventNotify.Broadcastmsg (EventKeyS.INIT_FRIENDSHIP_PLAYER);//更新UI 玩家信息和队伍信息
			EventNotify.Broadcastmsg ( EventKeyS.SHOW_TWO_CAMP_HP);
		}
		
		protected override void RoundStart(object[] data)
		{
			// Bomb state, carrier and area are cleared before the base round start, so the base
			// handling sees no carrier.
			_notInitWaiting = true;
			roundC4state = C4State.None;
			selfc4state = C4State.None;
			PhotonTool.round.c4Owner = -1;	//默认没有炸弹拥有者
			PhotonTool.round.C4InstallArea = -1;
			base.RoundStart(data);
		}
		
		//一回合结束
		protected override void RoundEnd(object[] data)
		{
			// Area, carrier and background music are cleared before the base round end. After it,
			// every viewer flag is cleared and MU_ROUND_END is broadcast.
			PhotonTool.round.C4InstallArea = -1;
			PhotonTool.round.c4Owner = -1;	//默认没有炸弹拥有者
			lastDIDI = -1;
			CombatAudio.Inst.Stop(SoundType.BG);
			base.RoundEnd(data);
			
			//清空观察者角色
			Dictionary<int, FightPlayerData> allPlayer = CombatTool.playerCache.AllPlayer;
			foreach (var item in allPlayer.Values)
			{
				item.isViewer = false;
			}
			ModeNotify.Broadcastmsg<object[]> (ModeEvent.MU_ROUND_END, data);
			
			CombatManager.Inst.dropMgr.wpon.Cleanup();
			// The bomb is marked Finish and the local action None. The install timer and progress
			// are then reset, the round timer and alarms stopped, the music stopped and the helper
			// timers removed. serverReborn, the buried point and the stored smoke objects are
			// reset last.
			roundC4state = C4State.Finish;
			selfc4state = C4State.None;
			InterruptC4();
			CountDownRoundTimeFinish();
			ResetTrbMusic();
			BombCountDownFinish();
			PhotonTool.round.serverReborn = false;
			GameStaticData.BombPointHasBury = -1;
			ClearSmokeEffect();
		}
		
		/// <summary>
		/// The alarm flag is true only during the bomb countdown; the remaining round time is sent
		/// either way.
		/// </summary>
		protected override void RoundTimerInterval(int time)
		{
			base.RoundTimerInterval(time);
			int surplusTime = _roundTimer.surplusTime;
			if(roundC4state == C4State.CountDown)
			{
				EventNotify.Broadcastmsg<bool, int>(EventKeyS.DTDS_ALARM, true, surplusTime);
			}
			else
			{
				EventNotify.Broadcastmsg<bool, int>(EventKeyS.DTDS_ALARM, false, surplusTime);
			}
		}
		
		/// <summary>
		/// After the base game over, the round time is zeroed and the wait and round timers are
		/// removed. The fight state is set only if GameRunningData exists, and the end broadcast
		/// carries PVPIsWin.
		/// </summary>
		protected override void GameOver(object[] data)
		{
			base.GameOver(data);
			PhotonTool.round.roundTime = 0;
			TimerSystem.Inst.Remove(_waitTimer);
			TimerSystem.Inst.Remove(_roundTimer);
			if(GameRunningData.Instance!=null)
				GameRunningData.Instance.fightState = FightState.Finish;
			EventNotify.Broadcastmsg (EventKeyS.PVPCommontData);
			EventNotify.Broadcastmsg<object[], bool> (EventKeyS.PVP_END, data, GameStaticData.PVPIsWin);
		}
		#endregion
		
		//////trb独有的方法////////
		#region 用于安装炸弹
		/// <summary>
		/// 炸弹安装成功
		///[0] carrierID 携带者
		///[1] vector3 
		/// 0 1 byte[] 长度和数据
		///  byte[0]数据
		///[1] 相对重生点数组
		/// </summary>
        public void InstallBombSuccess(object[] data)
        {
            // data[1] is either a Vector3 or a byte array with three serialized floats. data[3] is
            // the area index. The C4 is then spawned as a dropped weapon at the position.
            Combat.Data.PlayerWponCache player = Combat.Data.PlayerWponManager.Inst.Get(PhotonTool.round.c4Owner);
            if (data[1].GetType() == typeof(Vector3))
            {
                _C4Position = (Vector3)data[1];
            }
            else
            {
                Vector3 v3 = new Vector3();
                byte[] bt = (byte[])data[1];
                int n = 0;
                // The shared offset n advances after each read, so x, y and z are read one after
                // another from the same array.
                ExitGames.Client.Photon.Protocol.Deserialize(out v3.x, bt, ref n);
                ExitGames.Client.Photon.Protocol.Deserialize(out v3.y, bt, ref n);
                ExitGames.Client.Photon.Protocol.Deserialize(out v3.z, bt, ref n);
                _C4Position = v3;
            }

            int address = (int)data[3];
            PhotonTool.round.C4InstallArea = address;
            Combat.Data.FightRunData wponData = new Combat.Data.FightRunData(BattleNormalConst.C4BurstID, null);
            object[] drop_data = CombatTool.RPC_ThrowWpon(wponData, _C4Position, false);

            // In an advanced guide scene the drop goes to the guide combat manager; otherwise it
            // goes to the normal combat manager.
            if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
                GuideCombatManager.Inst.dropMgr.wpon.AddDropC4(drop_data, "c4", 2, true);
            else
                CombatManager.Inst.dropMgr.wpon.AddDropC4(drop_data, "c4", 2, true);
        }
		
		/// <summary>
		/// Maps the local action to a failure state: Dismantle becomes DismantleFailed, Install
		/// becomes InstallFailed, and anything else becomes None. Effect audio, which carries the
		/// plant and defuse sounds, is stopped before the state is handed to OnFixingBombOther.
		/// </summary>
		private void ForceInterruptC4(bool quick)
		{
			C4State state = C4State.None;
			if(selfc4state == C4State.Dismantle)
			{
				state = C4State.DismantleFailed;
			}
			else if(selfc4state == C4State.Install)
			{
				state = C4State.InstallFailed;
			}
			CombatAudio.Inst.Stop(SoundType.FIGHT_EFF);
			OnFixingBombOther(state, quick);
		}
		
		/// <summary>
		/// Resets the install timer and sets the progress bar to 0. If the local action had just
		/// completed, IsInActionArea receives false with area 1, and with these states it only
		/// hides the area UI.
		/// </summary>
		private void InterruptC4()
		{
			ResetTimer(_bombinstall);
			IntervalCallback(-1);
			if(selfc4state == C4State.Installed || selfc4state == C4State.Dismantled)
			{
				ModeNotify.Broadcastmsg<object[]>(ModeEvent.IsInActionArea, new object[]{false, 1});
			}
		}
		
		/// <summary>
		/// 安装 拆除相同位置的炸弹区域
		/// </summary>
		public void IsInActionArea(object[] data)
		{
			//是否结束
			if(PhotonTool.roundState == RoundState.RoundEnd)
				return;
			
			// data[0] is the inside-area flag and data[1] the area index. Messages that arrive
			// after RoundEnd are ignored.
			bool bool1 = (bool)data[0];
			int addr = (int)data[1];
			// The area is stored only for a TeamB player whose current weapon is the C4;
			// SendBombInstall later sends it.
			if(bool1)
			{
				//如果有持C4的
				if(PhotonTool.round.selfTeam == FightTeam.TeamB)
				{
					if(CombatTool.firstCache.curWeaponItem.baseID > 0)
					{
						if(CombatTool.firstCache.curWeaponItem.baseID == BattleNormalConst.C4BurstID)
						{
							PhotonTool.round.C4IsInArea = addr;
						}
					}
				}
			}
			else if(selfc4state == C4State.Install)
			{
				ModeNotify.Broadcastmsg<object[]>(ModeEvent.SelfFixingBomb, new object[]{C4State.InstallFailed});
			}
			else if(selfc4state == C4State.Dismantle)
			{
				ModeNotify.Broadcastmsg<object[]>(ModeEvent.SelfFixingBomb, new object[]{C4State.DismantleFailed});
			}
			
			// The area UI is updated on every accepted message, whichever branch ran.
			EventNotify.Broadcastmsg<bool, int>(EventKeyS.UI_TRB_C4INSTALL_AREA, bool1, addr);
		}
		
		
		/// <summary>
		/// 炸弹安装成功
		/// </summary>
		private void OnBombInstallSuccess()
		{

			// Called when the plant timer ends. If the bomb has already exploded, it reports
			// Finish and stops. Otherwise, broadcasting Installed goes through CheckFixingBomb,
			// which records Installed through OnFixingBombOther and forwards the state to the
			// server.
			if(GuideManager.Inst != null)
			{
				GuideManager.Inst.isHaveC4 = false;
				Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
			}
			//炸弹是否已经爆了
			if(roundC4state == C4State.Finish)
			{
				ModeNotify.Broadcastmsg<object[]>(ModeEvent.SelfFixingBomb, new object[]{C4State.Finish});
				return;
			}
			ModeNotify.Broadcastmsg<object[]>(ModeEvent.SelfFixingBomb, new object[]{C4State.Installed});
			PhotonTool.round.c4Owner = -1;
			// A dead or missing local player keeps the C4 record and sends no plant message.
			if(FightPlayerDataManager.Inst.GetIsDead(PhotonNetwork.player.ID)) return;
			BasicController bc = BasicController.Get(PhotonNetwork.player.ID);
			if(bc == null) return;
			// The C4 leaves the hand and the previous weapon is restored before SendBombInstall
			// reads the controller's position.
			CombatTool.firstCache.RemoveWponAtHand(BattleNormalConst.C4BurstID);
			CombatTool.firstCache.ChangeHandToWeapon();
			EventNotify.Broadcastmsg<int>(EventKeyS.WPON_CHANGE_HAND, CombatTool.firstCache.curWponSID);
			ResetTimer(_bombinstall);
			SendBombInstall();
		}
		/// <summary>
		/// 拆除炸弹
		/// </summary>
		private void OnRemoveFixingBomb()
		{
			// Called when the defuse timer ends. It mirrors OnBombInstallSuccess: it reports
			// Finish if the bomb has exploded, otherwise it reports Dismantled, and it sends the
			// defuse only while the local player is alive.
			Log("OnRemoveFixingBomb", _roundTimer.surplusTime);
			PhotonTool.round.c4Owner = -1;
			if(roundC4state == C4State.Finish)
			{
				ModeNotify.Broadcastmsg<object[]>(ModeEvent.SelfFixingBomb, new object[]{C4State.Finish});
				return;
			}
			
			ModeNotify.Broadcastmsg<object[]>(ModeEvent.SelfFixingBomb, new object[]{C4State.Dismantled});
			selfc4state = C4State.Dismantled;
			if(FightPlayerDataManager.Inst.GetIsDead(PhotonNetwork.player.ID)) return;
			
			SendBombDemolition();
		}
		/// <summary>
		/// Records the state and runs InterruptC4. With quick set and a throwable in hand, the
		/// throw hand is reset as well.
		/// </summary>
		private void OnFixingBombOther(C4State state, bool quick = true)
		{
			selfc4state = state;
			InterruptC4();
			if(quick)
			{
				Combat.Data.FightRunData wpon = CombatTool.firstCache.curWeaponItem;
				if(wpon != null && wpon.curForm.ui.subclass == (byte)Combat.Enum.WponType.Throw)
				{
					EventNotify.Broadcastmsg(EventKeyC.HAND_RESET_THROW);
				}
			}
		}
		
		/// <summary>
		/// 自身 安装 拆除 状态改变回调的事件
		/// </summary>
		private void CheckFixingBomb(object[] data)
		{
			// data[0] must be a boxed int. None means the player cancelled. After a total end
			// nothing is done. Install and Dismantle arm _bombinstall with the configured seconds,
			// so a value of 3 gives a lifetime of 3000. The progress callback runs every 3. Every
			// state that passes the TotalEnded check is sent to the server.
			C4State endType = (C4State)(int)data[0];
			
			if(endType == C4State.None)//主动打断
			{
				ForceInterruptC4(true);
				return;  
			}
			else 
			{
				//角色是否已经死亡或者携带炸弹已经自动爆炸
				if(PhotonTool.roundState == RoundState.TotalEnded) return;
				//开始计时
				if(endType == C4State.Install)//安置
				{
					selfc4state = C4State.Install;
					ResetTimer(_bombinstall);
					_bombinstall.lifeTime = BattleNormalConst.TimeInstallBomb * 1000;
					_bombinstall.interval = 3;
					_bombinstall.intervalCallback = IntervalCallback;
					_bombinstall.callback = OnBombInstallSuccess;
					TimerSystem.Inst.AddTimer(_bombinstall);
					CombatAudio.Inst.Play(SoundType.FIGHT_EFF, "C4_plant");
					((UIFightModeTRB)PhotonTool.pvp.uimode).TakeInC4();
					ModeNotify.Broadcastmsg(ModeEvent.CancelSelectWpon);
				}						
				else if(endType == C4State.Dismantle)//拆
				{
					selfc4state = C4State.Dismantle;
					ResetTimer(_bombinstall);
					_bombinstall.lifeTime = BattleNormalConst.TimeRemoveBomb * 1000;
					_bombinstall.interval = 3;
					_bombinstall.intervalCallback = IntervalCallback;
					_bombinstall.callback = OnRemoveFixingBomb;
					CombatAudio.Inst.Play(SoundType.FIGHT_EFF, "C4_disarmed");
					TimerSystem.Inst.AddTimer(_bombinstall);
				}
				else
				{
					//手动被中断
					OnFixingBombOther(endType);
				}
				// Failure and completion states reach this send as well, after OnFixingBombOther
				// has handled them.
				PhotonEventCall.SendToServer(PhotonSendCode.C4PlantRemoveType, (int)endType);
			}
			
		}
		#endregion
		#region 死亡重生
		
		/// <summary>
		/// Nothing happens after a total end. When the local player dies, any plant or defuse is
		/// cancelled and a carried C4 is thrown down unless the round has ended. For any non-bot
		/// victim with a controller, god is set on its player after scoring. The local player also
		/// has its inputs cleared, its hand put away, the area UI hidden and observer view opened,
		/// and non-bot victims receive the DIE_BORN events.
		/// </summary>
		protected override void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
		{
			if(curState == RoundState.TotalEnded) return;
			if(hurter.ownerID == PhotonNetwork.player.ID)
			{
				ForceInterruptC4(true);
				LimitManager.Instace.Clear();
				EventNotify.Broadcastmsg(EventKeyC.HAND_CANCEL_INJECT);
				//死了需要释放雷达
				
				if(PhotonNetwork.player.ID == PhotonTool.round.c4Owner && curState != RoundState.RoundEnd && ctrl != null)
				{
					Combat.Data.FightRunData wponData = CombatTool.firstCache.GetWeaponAtHand(BattleNormalConst.C4BurstID);
					if(wponData != null)
					{
						(ctrl.current as Combat.Controller.Behaviour.CombatBehaviourFirst).ThrowdownWpon(wponData, false);
					}
				}
			}
			//自身计算积分
			CalculatePlayerSocre(hurter, killer);
			FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer( hurter.ownerID );
			if(player != null && !player.IsBot)
			{
				BasicController hurterCtrl = BasicController.Get(hurter.ownerID);
				if(hurterCtrl != null) 
				{
					FightController pc = hurterCtrl as FightController;
					pc.player.god = true;					
				}
			}
			
			//是自己的ID
			if(ownerID == hurter.ownerID)
			{
				if(ctrl!=null && ctrl.motor != null){
					ctrl.motor.inputCrouch = false;
					ctrl.motor.inputSlowWalk = false;
				}
				InterruptC4();
				
				EventNotify.Broadcastmsg (EventKeyC.HAND_OFF);
				EventNotify.Broadcastmsg<bool, int>(EventKeyS.UI_TRB_C4INSTALL_AREA, false, -1);
				OpenDieObserverPerspective(hurter.ownerID, killer.ownerID);
			}
			playDieEff(hurter,killer);
			//杀掉了
			EventNotify.Broadcastmsg (EventKeyS.INIT_FRIENDSHIP_PLAYER);
			if(curState != RoundState.TotalEnded)
			{
				if(player != null && !player.IsBot)
				{
					BasicController deadctrl = BasicController.Get(hurter.ownerID);
					if(deadctrl != null) 
					{
						deadctrl.notify.broadcast(EventKeyC.DIE_BORN_BEGIN);
						deadctrl.notify.broadcast(EventKeyC.DIE_BORN_END, false, true);
					}
				}
			}
			if(CombatViewerManager.Instance.HandlerOnCurTargetKilledInFirstView(hurter.ownerID))
			{
				return;
			}
		}
		
		/// <summary>
		/// The base is always called with autoSelect true, whatever is passed in. In "Gost" mode,
		/// TeamB players have every Ghost component under their object recoloured.
		/// </summary>
		protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
		{
			base.OnPlayerRebornByOwnerID(ownerID, team, true);
			if(PhotonTool.lastRoomData.gameMode == "Gost" 
			     && team == FightTeam.TeamB)
			{
				BasicController ctrl = BasicController.Get(ownerID);
				if(ctrl != null)
				{	
					//初始鬼魂
					Ghost[] arr_ghost = ctrl.gameObject.GetComponentsInChildren<Ghost>();
					foreach(Ghost item in arr_ghost)
					{
						item.InitColor();
					}
				}
			}
		}
		
		//离开战斗界面重新进入游戏,将在此之前获取到data内的各种数据 一般使用方法时
		protected override void OnPlayerFirstJoinGame(int ownerID, bool isObserver, ref object[] data)
		{
			base.OnPlayerFirstJoinGame(ownerID, isObserver, ref data);
		}
		
		/// <summary>
		/// In "Gost" mode on TeamB, the current package must contain a melee or glove weapon. If it
		/// has none, packages are scanned in index order and the first that has one is selected.
		/// The result lists the equip ids of the current package, restricted to melee and glove in
		/// that case. The C4 is appended if the local player carries it and it is not already
		/// listed.
		/// </summary>
		protected override List<int> GetWponPackgeByCustom()
		{
			if(PhotonTool.lastRoomData.gameMode == "Gost" 
			     && PhotonTool.round.selfTeam == FightTeam.TeamB)
			{
				bool isHave = false;
				List<int> toShow1 = PlayerWponPackge.GetWponPackgeByIndex();
				for(int i = 0; i < toShow1.Count; i++)
				{
					if(toShow1[i] > 0)
					{
						CSEquipData cs = EquipTool.GetCSEquipDataByServerID(toShow1[i]);
						if(cs != null)
						{
							if(cs.type == CUSTOMTYPE.EQUIP)//武器 
							{
								Equipui equipui = EquipTool.GetEquipuiDataByEquip(cs.vXmlId);
								
								WponType thisEquipType = (WponType)(equipui.subclass);
								if(thisEquipType == WponType.Melee || thisEquipType == WponType.Glovevs)//如果是 装备了刀具
								{
									isHave = true;
								}
							}
						}
					}
				}
				if(!isHave)
				{
					Dictionary<int, List<int>> temp = PlayerWponPackge.GetPlayerWponPackge();
					// The dictionary is read by position, so its keys must be exactly 0 to
					// Count-1.
					for(int i = 0, arrLen = temp.Count; i < arrLen; i++)
					{
						List<int> toShow = temp[i];
						for(int j = 0; j < toShow.Count; j++)
						{
							if(toShow[j] > 0)
							{
								CSEquipData cs = EquipTool.GetCSEquipDataByServerID(toShow[j]);
								if(cs != null)
								{
									if(cs.type == CUSTOMTYPE.EQUIP)//武器 
									{
										Equipui equipui = EquipTool.GetEquipuiDataByEquip(cs.vXmlId);
										
										WponType thisEquipType = (WponType)(equipui.subclass);
										if(thisEquipType == WponType.Melee || thisEquipType == WponType.Glovevs)//如果是 装备了刀具
										{
											isHave = true;
										}
									}
								}
							}
						}
						if(isHave)
						{
							// The selection is changed before the current package is read again
							// below.
							GameProData.Inst().equipList.Select = i;
							break;
						}
					}
				}
				
			}
			
			List<int> ret = new List<int>();
			
			List<int> curPackge = PlayerWponPackge.GetWponPackgeByIndex();
			for(int i = 0; i < curPackge.Count; i++)
			{
				if(curPackge[i] > 0)
				{
					CSEquipData cs = EquipTool.GetCSEquipDataByServerID(curPackge[i]);
					if(cs != null)
					{
						if(cs.type == CUSTOMTYPE.EQUIP)//武器 
						{
							Equipui equipui = EquipTool.GetEquipuiDataByEquip(cs.vXmlId);
							
							WponType thisEquipType = (WponType)(equipui.subclass);
							if(PhotonTool.lastRoomData.gameMode == "Gost" 
							   && PhotonTool.round.selfTeam == FightTeam.TeamB)
							{
								if(thisEquipType == WponType.Melee || thisEquipType == WponType.Glovevs)//如果是 装备了刀具
								{
									ret.Add(cs.vXmlId);
								}
							}
							else
							{
								ret.Add(cs.vXmlId);
							}
						}
					}
				}
			}
			//如果自己持有炸弹
			if(PhotonTool.round.c4Owner == PhotonNetwork.player.ID
			  && !ret.Contains(BattleNormalConst.C4BurstID))
			{
				ret.Add(BattleNormalConst.C4BurstID);
			}
			return ret;
		}
		/// <summary>
		/// Selecting a weapon of the TBoomb sort cancels weapon selection; the base method is not
		/// called.
		/// </summary>
		protected override void OnPlayerSelectWponComplete(FightRunData wpon)
		{
			if(wpon.curForm.ui.weaponsoft == (byte)WponSort.TBoomb)
			{
				ModeNotify.Broadcastmsg(ModeEvent.CancelSelectWpon);
			}
		}
		#endregion
		
		
		/// <summary>
		/// 炸弹倒计时完成了 关闭 可能也会接受到对方关闭后的信息 然后又调一遍方法 算了  加判断吧 省事
		/// </summary>
		protected void CountDownRoundTimeFinish()
		{
			// Called on explosion and at RoundEnd. It resets the round timer, zeroes the progress
			// bar, hides the area UI and turns the alarm off with 0 seconds.
			ResetTimer(_roundTimer);
			IntervalCallback (-1);
			
			EventNotify.Broadcastmsg<bool, int>(EventKeyS.UI_TRB_C4INSTALL_AREA, false, -1);
			EventNotify.Broadcastmsg<bool, int>(EventKeyS.DTDS_ALARM, false, 0);
		}
		//专属间隔方法
		//获取剩余 时间
		protected void BombCountDownRoundTimeInterval(int delta)
		{
			
			// Whole seconds come from integer division: 15500 gives 15, which falls in the 11 to
			// 16 band and sets 500. At 0 or above 40 the interval stays as it was. The countdown
			// UI is updated only while the bomb is counting down.
			int surplusTime = _roundTimer.surplusTime/1000;
			// incremental sound and interval
			if (surplusTime >= 32 && surplusTime <= 40 ) {
				_bombIconTimer.interval = 800;
			} else if (surplusTime >= 23 && surplusTime <= 31 ) {
				_bombIconTimer.interval = 800;
			} else if (surplusTime >= 17 && surplusTime <= 22 ) {
				_bombIconTimer.interval = 600;
			} else if (surplusTime >= 11 && surplusTime <= 16 ) {
				_bombIconTimer.interval = 500;
			} else if (surplusTime >=  6 && surplusTime <= 10 ) {
				_bombIconTimer.interval = 400;
			} else if (surplusTime >   0 && surplusTime <=  5 ) {
				_bombIconTimer.interval = 200;
			}
			if(roundC4state == C4State.CountDown)
			{
				EventNotify.Broadcastmsg<int>(EventKeyS.UI_TRB_C4_COUNTDOWN,surplusTime);
			}

		}
		
		protected void BombSoundCountDownTimeInterval(int delta)
		{
			// Uses the same bands as the icon timer but with longer intervals at the start and
			// shorter ones near the end. The beep plays on every tick, whatever the bomb state.
			int surplusTime = _roundTimer.surplusTime/1000;
			if (surplusTime >= 32 && surplusTime <= 40 ) {
				_bombSoundTimer.interval = 1400;
			} else if (surplusTime >= 23 && surplusTime <= 31 ) {
				_bombSoundTimer.interval = 1200;
			} else if (surplusTime >= 17 && surplusTime <= 22 ) {
				_bombSoundTimer.interval = 1000;
			} else if (surplusTime >= 11 && surplusTime <= 16 ) {
				_bombSoundTimer.interval = 700;
			} else if (surplusTime >=  6 && surplusTime <= 10 ) {
				_bombSoundTimer.interval = 300;
			} else if (surplusTime >   0 && surplusTime <=  5 ) {
				_bombSoundTimer.interval = 150;
			}
			CombatAudio.Inst.Play(SoundType.FIGHT_AUDIO_SCENE, "blastmode_beep_1");
		}
		
		/// <summary>
		/// Used as the end callback of both helper timers, on defuse and at RoundEnd. It shows the
		/// finish UI and then removes both timers.
		/// </summary>
		private void BombCountDownFinish(){
			EventNotify.Broadcastmsg(EventKeyS.UI_TRB_C4_FINISH);
			TimerSystem.Inst.Remove(_bombIconTimer);
			TimerSystem.Inst.Remove(_bombSoundTimer);
		}
		
		
		
		/// <summary>
		/// 进度条循环回调
		/// </summary>
		/// <param name = "delta"></param>
		private void IntervalCallback(int delta)
		{
			// -1 is the reset signal and sets the progress to 0. Otherwise the progress is the
			// remaining fraction, so 1500 left of 3000 gives 0.5. The float multiplication avoids
			// integer division.
			if(delta == -1)
				EventNotify.Broadcastmsg<float>(EventKeyS.UI_TRB_C4_PROGRESS,0f);
			else EventNotify.Broadcastmsg<float>(EventKeyS.UI_TRB_C4_PROGRESS,(_bombinstall.surplusTime*1f)/_bombinstall.lifeTime);
		}
		
		private void ResetTrbMusic()
		{

			// The clip is cleared and the background sound stopped only when a room manager
			// exists.
			if(NewRoom.RoomManager.Inst != null)
			{
				NewRoom.RoomManager.Inst.audiolst.bgsound.clip = null;
				NewRoom.RoomManager.Inst.audiolst.bgsound.Stop();
			}
		}
		private void CheckPlaySound(int time)
		{
			ModeNotify.Broadcastmsg<object[]>(ModeEvent.PlayAudio, new object[]{"blastmode_beep_1", "0"});
		}
		
		private void ForwardToOtherPerson(object[] data)
		{
			// data[0] must be a boxed int. Install and Dismantle leave the audio as it is; any
			// other state stops the effect audio.
			C4State state = (C4State)(int)data[0];
			switch (state) {
			case C4State.Install:
				
				break;
			case C4State.Dismantle:
				
				break;
			default:
				CombatAudio.Inst.Stop(SoundType.FIGHT_EFF);
				break;
			}
		}
		
		#region 属性
		/// <summary>
		/// Round-wide bomb state: None at RoundStart, CountDown after a plant, Finish after an
		/// explosion or at RoundEnd.
		/// </summary>
		public C4State roundC4state;
		/// <summary>
		/// The local player's plant or defuse progress. It is set by CheckFixingBomb,
		/// OnFixingBombOther and the round handlers, and read when an action is interrupted.
		/// </summary>
		public C4State selfc4state;
		/// <summary>
		/// Created on the first explosion kill and reused afterwards.
		/// </summary>
		public GameObject BombEffect;
		/// <summary>
		/// 炸弹爆炸声音
		/// </summary>
		public string C4Explode = "c4_explode1";
		
		/// <summary>
		/// 炸弹安装成功声音
		/// </summary>
		public string C4InstallSuccess = "blastmode_install";

		///炸弹滴滴的检测声音
		public string[] C4Aduio = {  "blastmode_beep_1","blastmode_beep_2","blastmode_beep_3",
			"blastmode_beep_4","blastmode_beep_5"};
		#region 变量
		/// <summary>
		/// Set when a plant is received and used to place the explosion effect.
		/// </summary>
		private Vector3 _C4Position;
		/// <summary>
		/// 安装炸弹的定时器
		/// </summary>
		protected TimerSystem.Timer _bombinstall = new TimerSystem.Timer();
		/// <summary>
		/// 间隔时间定时器 用来变化UI图标
		/// </summary>
		protected TimerSystem.Timer _bombIconTimer = new TimerSystem.Timer();
		/// <summary>
		/// 间隔时间定时器 用来伴随UI图标的变化声音
		/// </summary>
		protected TimerSystem.Timer _bombSoundTimer = new TimerSystem.Timer();
		/// <summary>
		/// Filled by SaveSmokeEffectObj and emptied by ClearSmokeEffect at RoundEnd.
		/// </summary>
		private List<GameObject> smokeEffects = new List<GameObject>();
		int lastDIDI = -1;
		#endregion
		#endregion
	}
}
