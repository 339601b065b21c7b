/*
 * Runs a single-player variant of the Ath mode. Init builds the local player record and feeds a
 * locally made game-state array through the same handler that server data uses, so the local
 * player joins and respawns without a network round. The player is spawned from an FPS prefab
 * chosen by VR mode and scored with headshot and kill bonuses. GameOver reports mission completion
 * for CombatModeBOT.CurMap, sets an exp reward, stops the timers and broadcasts the round result.
 */
using System.Collections.Generic;
using Combat.Other;
using CSUI.Core;
using Fighting;
using UnityEngine;
using Combat.Controller;
using static Combat.Other.PlayerPoint;
using Combat.Data;

namespace Combat.Game
{

    /// <summary>
    /// 雇佣战
    /// </summary>
    public class CombatModeAth_S : CombatModeAth
    {

        /// <summary>
        /// Set true in Init and again in GameOver.
        /// </summary>
        public bool Pause;

        public override void Init()
        {
            Pause = true;
            InitFirstPlayerData();
            InitModelEvent();
            CombatTool.firstAddition.Clear();
            _waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI4);
            // Passes null because the override ignores its argument and builds the local player's
            // record itself.
            OnEnterBattleParsePlayerData(null);
            // The values are, in order, ownerID, isObserver, roundState, roundTime, aTeamNum,
            // bTeamNum and waitTime. Owner -1 is the same ID given to the local FightPlayerData,
            // and a waitTime of 0 means no wait timer starts.
            OnGameStateAndGameProgerss(new object[]{
                    -1,                    
                    false,
                    RoundState.InReady,
                    0,
                    0, 
                    0,
                    0
                });
        }

        protected override void GameOver(object[] data)
        {
            {
                //单场战斗完成通关
                new NetSendSingleMissionComplete(CombatModeBOT.CurMap.id);

                //通过本关
                RewardPropData rewardlist = new RewardPropData();
                // The reward is prop 4, with the current map's exp as its amount. The list is
                // replaced, so it holds only this entry.
                rewardlist.propId = 4;
                rewardlist.num = CombatModeBOT.CurMap.exp;
                GameProData.Inst().rewardPropDatalist = new List<RewardPropData>();
                GameProData.Inst().rewardPropDatalist.Add(rewardlist);
            }
            UIFight.Part.UIFightBattleResult.showWinLost = true;
            curState = RoundState.TotalEnded;

            Pause = true;

            PhotonTool.round.roundTime = 0;
            // Removes the wait, round and zs timers so none of them fires after the match is over.
            TimerSystem.Inst.Remove(_waitTimer);
            TimerSystem.Inst.Remove(_roundTimer);
            TimerSystem.Inst.Remove(zs);

            if (GameRunningData.Instance != null)
                GameRunningData.Instance.fightState = FightState.Finish;

            //防止在积分榜关卡返回时抛异常
            CombatManager.Inst.other.hpMgr.Remove(CombatTool.first);
            EventNotify.Broadcastmsg((ushort)GameCombatEventDefine.ON_ROUND_OVER);

            // The comparison is strict, so ties go to TeamB; for example, 3 vs 3 gives TeamB.
            PhotonTool.round.winTeam = PhotonTool.round.aTeamNum > PhotonTool.round.bTeamNum ? FightTeam.TeamA : FightTeam.TeamB;
            GameStaticData.PVPIsWin = PhotonTool.round.winTeam == PhotonTool.round.selfTeam;
            EventNotify.Broadcastmsg<object[], bool>((ushort)ModeEvent.ON_ROUND_OVER, data, GameStaticData.PVPIsWin);
        }

        //server - client
        protected override void OnGameStateAndGameProgerss(object[] data)
        {         
            // The array must hold seven entries of exactly these types, or the unboxing casts
            // throw.
            int ownerID = (int)data[0];
            bool isObserver = (bool)data[1];
            RoundState roundState = (RoundState)(data[2]);
            int roundTime = (int)data[3];
            int aTeamNum = (int)data[4];
            int bTeamNum = (int)data[5];
            int waitTime = (int)data[6];

            PhotonTool.roundState = roundState;
            PhotonTool.round.aTeamNum = aTeamNum;
            PhotonTool.round.bTeamNum = bTeamNum;
            PhotonTool.round.roundTime = roundTime;
            PhotonTool.round.waitTime = waitTime;
            PhotonTool.round.FirstKill = false;
            OnPlayerFirstJoinGame(ownerID, isObserver, ref data);

            //二级重生
            OnPlayerRebornByOwnerID(ownerID, PhotonTool.round.selfTeam, true);

            //第二级死亡需要亚默认选人
            EventNotify.Broadcastmsg((ushort)GameCombatEventDefine.HUD_HERO_DROP_WPON_COMPLETE);
        }

        protected override BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, Point point)
        {
			// No player is spawned while a judge mode is active; the caller gets null.
			if(Data.JudgePlayer.Inst.mode != Combat.Enum.Judge.None)
				return null;

			BasicController ctrl = BasicController.Get(ownerID);
			GameObject playerGo = null;

			int fov = 60;
			
			// A prefab is instantiated only when no controller exists yet for ownerID. Otherwise
			// the existing one is reused and repositioned.
			if (ctrl == null)
			{
				if(VRManager._Mode == EVRMode.Normal)
				{
					playerGo = UnityEngine.Object.Instantiate(Resources.Load("FPSOffline"), point.point, point.rotation) as GameObject;
				}
				else if(VRManager._Mode == EVRMode.VRCardboard)
				{
					playerGo = UnityEngine.Object.Instantiate(Resources.Load("FPSOfflineCardboard"), point.point, point.rotation) as GameObject;
				}
			}

			if (playerGo != null)
				ctrl = playerGo.GetComponent<BasicController>();

			LookParameter lookParam = ctrl.notify.broadcastFun<LookParameter>((ushort)CombatEven.LOOK_REQUEST_LOOK);

			// Normal mode uses a fixed FOV of 60, and Cardboard uses VRManager._FOV.
			if(VRManager._Mode == EVRMode.Normal)
			{
				lookParam.scenecamera.fieldOfView = fov;
			}
			else if(VRManager._Mode == EVRMode.VRCardboard)
			{
				lookParam.scenecamera.fieldOfView = VRManager._FOV;
			}
            // The controller is placed 0.34 units above the spawn point.
            ctrl.transform.position = point.point + new Vector3(0, 0.34f, 0);
			ctrl.transform.rotation = point.rotation;
			// The camera is announced only after its FOV and the controller's pose are set.
			ModeNotify.Broadcastmsg<Camera>(ModeEvent.ON_FIRST_VIEW_CAMERA_READY, lookParam.scenecamera);
			return ctrl;			
        }

        protected override void OnEnterBattleParsePlayerData(object[] data)
        {
            // Builds the single local record with owner -1, 1000/1000 HP and TeamA, taking the
            // name, ID, level and skin from GameProData's player.me.
            FightPlayerData fightData = new FightPlayerData();
            fightData.ownerID = -1;
            fightData.curHp = 1000;
            fightData.maxHp = 1000;
            fightData.playerName = GameProData.Inst().player.me.playerName;
            fightData.score = 0;
            fightData.team = FightTeam.TeamA;
            fightData.playerID = GameProData.Inst().player.me.playerID;
            fightData.rank = GameProData.Inst().player.me.level;
            fightData.skinID = GameProData.Inst().player.me.modelId;
            Fighting.FightPlayerDataManager.Inst.AddPlayerData(fightData);
        }

        protected override void OnPlayerFirstJoinGame(int ownerID, bool isObserver, ref object[] data)
        {
            // The wait timer starts for any ownerID and takes milliseconds, so a waitTime of 5
            // gives 5000. The owner check below only gates the state update and the HUD event.
            if (PhotonTool.round.waitTime > 0)
            {
                WaitTimerStart(PhotonTool.round.waitTime * 1000);
            }

            if (ownerID != this.ownerID)
                return;

            _curState = PhotonTool.roundState;
            EventNotify.Broadcastmsg((ushort)GameCombatEventDefine.HUD_PLAYER_ENTER_COMPLETE);
        }

        //计算武器榜排名
        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
            // Kills within one team are ignored. Team None is excluded from the check, so players
            // without a team still score.
            if (hurter.team != FightTeam.None && hurter.team == killer.team) //friend fire
                return;

            //计算死亡玩家死亡数
            FightPlayerData deadPlayer = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
            if (deadPlayer != null) deadPlayer.deaths += 1;
            //计算击杀玩家  连杀数 积分
            FightPlayerData killPlayer = FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);
            if (killPlayer != null)
            {
                // A headshot adds 25, and a killer whose killNum is at least 1 gets another 15.
                // For example, a headshot by a player with 2 kills adds 40.
                killPlayer.keepKillNum += 1;
                if (hurter.ishead)
                {
                    killPlayer.score += 25;
                }
                if (killPlayer.killNum >= 1)
                {
                    killPlayer.score += 15;
                }
            }

            // The rank is broadcast after the scores change, and then both players are passed to
            // CalculateAthRoundData.
            EventNotify.Broadcastmsg<int>((ushort)GameCombatEventDefine.UI_UPDATE_MYPLAYER_ACE_RANK, GetPlayerACERank());
            CalculateAthRoundData(hurter, killer);
        }
    }
}
