/*
 * Runs a single-player mission against bots: Init builds the local player record, feeds a locally
 * made round state into the shared round handling, and starts the wait countdown. When the wait
 * timer finishes, play begins and the round timer runs for the map's round time. When the round
 * timer finishes, each bot controller works out its result. GameOver reports completion, may grant
 * an unlock reward, picks the winner from team counts and pauses the game shortly afterwards
 * through a reused timer. Kill scoring adds headshot and kill-count bonuses and then hands off to
 * the shared round-data calculation.
 */
using System.Collections.Generic;
using Combat.Controller;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Drop.Wpon;
using Combat.Other;
using Fighting;
using UnityEngine;
using Combat.Enum;

namespace Combat.Game
{
    public class CombatModeSingleMission : CombatModeAth_S
    {
        public CombatModeSingleMission()
        {
        }
        /// <summary>
        /// Created at the end of Init and reused by GameOver, which removes and resets it before
        /// re-adding it; GameOver therefore needs Init to have run first.
        /// </summary>
        TimerSystem.Timer _finishTimer;
        public override void Init()
        {            
            // The music asset is loaded into the cache before Play asks for it by the same name.
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, CombatModeBOT.CurMap.music);
            CombatManager.Inst.audiolst.Play(SoundType.BG, CombatModeBOT.CurMap.music, false);
            // Stays paused until WaitTimerFinish clears it.
            Pause = true;
            this.BuffManager.Init();
            InitFirstPlayerData();
            InitModelEvent();
            CombatTool.firstAddition.Clear();

            _waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI4);
            // Passes null because the local override ignores its argument and builds the player
            // from the local profile.
            OnEnterBattleParsePlayerData(null);
            // Stands in for a server round-state message: ownerID -1 matches the player record
            // made just above. The timer counts are zero, and a wait time of 3 makes
            // OnPlayerFirstJoinGame start a 3000 ms wait timer.
            OnGameStateAndGameProgerss(new object[]
            {
                -1,
                false,
                //wait
                RoundState.InReady,
                //roundTime
                CombatModeBOT.CurMap.roundtime,
                //teamACount/teamBCount count it 0
                0,
                0,
                //waitTime
                3
            });

            _finishTimer = new TimerSystem.Timer();
            CreateSuperGun();
        }

        /// <summary>
        /// Drops a spinning super weapon at the scene object "SuperGunBorn". It only does this for
        /// maps whose id is at most 10105 and only when that object exists.
        /// </summary>
        protected void CreateSuperGun()
        {
            if (ProxyPlayer.Instance.CurAiMap.id > 10105)
                return;
            GameObject bornPos = GameObject.Find("SuperGunBorn");
            if (bornPos == null)
                return;
            // The map's configured weapon id picks the weapon; if it has no current form, no drop
            // is made.
            int wpid = ProxyPlayer.Instance.CurAiMap.mapweapons;
            FightRunData fpd = new FightRunData(wpid, null);
            if (fpd.curForm != null)
            {
                string prefabPath = fpd.curForm.ui.thirdform;
                int iconSprite = fpd.curForm.ui.icon;
                var data = CombatTool.RPC_ThrowWpon(fpd, bornPos.transform.position, false);
                DropWpon.Drop infoWpDrop = CombatManager.Inst.dropMgr.wpon.AddDropWpon(data, prefabPath, iconSprite, -1);
                if (infoWpDrop != null && infoWpDrop.go != null)
                {
                    var item = infoWpDrop.item;
                    // Marks the drop as already grounded, so it rests at the spawn point.
                    item.Parabola.ground = true;
                    GameObject go = infoWpDrop.go;

                    SuperWeaponItem weaponItem = go.AddComponent<SuperWeaponItem>();
                    weaponItem.mFightRunData = fpd;
                    weaponItem.mDrop = infoWpDrop;

                    ///tween
                    GameObject effgo = Resources.Load("Prefabs/effect/danyaobuji_gun") as GameObject;
                    GameObject eff = (GameObject)UnityEngine.Object.Instantiate(effgo.gameObject);
                    eff.transform.parent = go.transform;
                    // The effect is parented to the weapon so it follows the rotation, placed 0.6
                    // units below its origin.
                    eff.transform.localPosition = new Vector3(0, -0.6f, 0);

                    // Spins a full 360 degrees around Y over 8 seconds and loops forever.
                    TweenRotation tweenRotation = go.AddComponent<TweenRotation>();
                    tweenRotation.from = new Vector3(0, 0, 0);
                    tweenRotation.to = new Vector3(0, 360, 0);
                    tweenRotation.duration = 8;
                    tweenRotation.style = UITweener.Style.Loop;
                }
            }
        }
        protected override void WaitForRoundStart(object[] data)
        {
            base.WaitForRoundStart(data);
        }

        protected override void RoundTimerFinish()
        {
            base.RoundTimerFinish();
            // Every bot controller computes its own result once the base round-end handling is
            // done.
            foreach (var v in BOTManager.Instance.ConList)
            {
                v.CalculateResult();
            }
        }

        /// <summary>
        /// Ends the pre-round wait. It unpauses, switches to Playing, starts the round timer at
        /// roundtime × 1000, and unpauses the local controller's movement and logic.
        /// </summary>
        protected override void WaitTimerFinish()
        {
            base.WaitTimerFinish();
            Pause = false;

            _curState = RoundState.Playing;
            PhotonTool.roundState = _curState;
            if (ctrl != null)
            {
                ctrl.moveMgr.pause = curState != RoundState.Playing;
                ctrl.logicMgr.pause = curState != RoundState.Playing;
            }
            RoundTimerStart(CombatModeBOT.CurMap.roundtime * 1000);
            EventNotify.Broadcastmsg(36, false);
            // zr is only false on the first call, so the god-time state is switched on once per
            // mission, not on every wait.
            if (!zr)
            {
                SetGodTimeState(true);
            }
            if (ctrl != null)
            {
                ctrl.moveMgr.pause = false;
                ctrl.logicMgr.pause = false;
            }
            zr = true;
        }

        /// <summary>
        /// Timer callback set up by GameOver so the game pauses after the finish timer's lifetime
        /// of 1000.
        /// </summary>
        void LaterPause()
        {
            Pause = true;
        }
        protected override void GameOver(object[] data)
        {
            ///
            ///本局结束
            ///

            CombatManager.Inst.audiolst.Stop(SoundType.BG);

            //发送副本完成消息
            new NetSendSingleMissionComplete(CombatModeBOT.CurMap.id);

            RewardPropData rewarddata = new RewardPropData();
            // Only clearing the newly unlocked map gives a reward. The list is replaced, so it
            // holds just this entry: prop 4 with the map's exp as the amount.
            if (CombatModeBOT.CurMap.id == ProxyPlayer.Instance.NewUnLockId)
            {
                rewarddata.propId = 4;
                rewarddata.num = CombatModeBOT.CurMap.exp;
                GameProData.Inst().rewardPropDatalist = new List<RewardPropData>();
                GameProData.Inst().rewardPropDatalist.Add(rewarddata);
            }

            UIFight.Part.UIFightBattleResult.showWinLost = true;
            curState = RoundState.TotalEnded;

            // The finish timer is taken off the scheduler and reset before being re-added, so a
            // repeated GameOver does not register it twice.
            TimerSystem.Inst.Remove(_finishTimer);
            _finishTimer.Reset();
            _finishTimer.lifeTime = 1000;
            _finishTimer.callback = LaterPause;
            TimerSystem.Inst.AddTimer(_finishTimer);
            PhotonTool.round.roundTime = 0;
            // Cancels the wait, round and zs timers so none can fire after the game ends.
            TimerSystem.Inst.Remove(_waitTimer);
            TimerSystem.Inst.Remove(_roundTimer);
            TimerSystem.Inst.Remove(zs);
            if (GameRunningData.Instance != null) { GameRunningData.Instance.fightState = FightState.Finish; }
            CombatManager.Inst.other.hpMgr.Remove(CombatTool.first);

            EventNotify.Broadcastmsg(54);
            // Ties go to TeamB: with 0 against 0 the winner is TeamB, and PVPIsWin is then true
            // only if the local team is TeamB.
            PhotonTool.round.winTeam = PhotonTool.round.aTeamNum > PhotonTool.round.bTeamNum ? FightTeam.TeamA : FightTeam.TeamB;
            GameStaticData.PVPIsWin = PhotonTool.round.winTeam == PhotonTool.round.selfTeam;
            EventNotify.Broadcastmsg(69, data, GameStaticData.PVPIsWin);
        }

        /// <summary>
        /// Unpacks a seven-slot state array by position: owner, observer flag, round state, round
        /// time, both team counts and wait time. It stores these on PhotonTool.round and then runs
        /// the join and reborn handling.
        /// </summary>
        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            int ownerID = (int)data[0];
            bool isObserver = (bool)data[1];

            // Unboxing to byte only works if RoundState has byte as its underlying type; otherwise
            // this cast throws.
            byte curState = (byte)data[2];
            int roundTime = (int)data[3];
            int teamACount = (int)data[4];
            int teamBCount = (int)data[5];
            int waitTime = (int)data[6];
            PhotonTool.roundState = (RoundState)curState;
            PhotonTool.round.aTeamNum = teamACount;
            PhotonTool.round.bTeamNum = teamBCount;
            PhotonTool.round.roundTime = roundTime;
            PhotonTool.round.waitTime = waitTime;
            PhotonTool.round.FirstKill = false;
            OnPlayerFirstJoinGame(ownerID, isObserver, ref data);
            OnPlayerRebornByOwnerID(ownerID, PhotonTool.round.selfTeam, true);
            EventNotify.Broadcastmsg(63);
        }

        /// <summary>
        /// Returns null whenever a judge mode is active. It reuses an existing controller for the
        /// owner, or instantiates the offline prefab for the current VR mode.
        /// </summary>
        protected override Controller.BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, PlayerPoint.Point point)
        {
            if (JudgePlayer.Inst.mode != Combat.Enum.Judge.None)
            {
                return null;
            }

            BasicController playerCtrl = BasicController.Get(ownerID);
            GameObject go = null;
 
            int fov = 60;
            if (playerCtrl == null)
            {
                if (VRManager._Mode == EVRMode.Normal)
                {
                    go = UnityEngine.Object.Instantiate(Resources.Load("FPSOffline"), point.point, point.rotation) as GameObject;
                }
                else if (VRManager._Mode == EVRMode.VRCardboard)
                {
                    go = UnityEngine.Object.Instantiate(Resources.Load("FPSOfflineCardboard"), point.point, point.rotation) as GameObject;
                }
            }


            if (go != null)
            {
                playerCtrl = go.GetComponent<BasicController>();
            }

            // The look parameters are fetched by broadcasting on the controller, and their scene
            // camera gets the mode's field of view.
            LookParameter look = playerCtrl.notify.broadcastFun<LookParameter>((ushort)ControllerEvent.CEBroad_LookParameter);

            if (VRManager._Mode == EVRMode.Normal)
            {
                look.scenecamera.fieldOfView = fov;
            }
            else if (VRManager._Mode == EVRMode.VRCardboard)
            {
                look.scenecamera.fieldOfView = VRManager._FOV;
            }

            // Lifts the player 0.34 units above the spawn point while keeping its rotation.
            playerCtrl.transform.position = point.point + new Vector3(0f, 0.34f, 0f);
            playerCtrl.transform.rotation = point.rotation;

            ModeNotify.Broadcastmsg(ModeEvent.ChangeCamera, look.scenecamera);

            return playerCtrl;
        }

        protected override void OnEnterBattleParsePlayerData(object[] data)
        {
            // Builds the local player with ownerID -1, 1000 of 1000 HP and team A; the name, flag,
            // id and skin are copied from the stored profile.
            FightPlayerData player = new FightPlayerData();
            player.ownerID = -1;
            player.curHp = 1000;
            player.maxHp = 1000;
            player.playerName = GameProData.Inst().player.me.playerName;
            player.score = 0;
            player.team = FightTeam.TeamA;
            player.countryflag = GameProData.Inst().player.me.CountryFlagId;
            player.playerID = GameProData.Inst().player.me.playerID;
            player.skinID = GameProData.Inst().player.me.modelId;
            Fighting.FightPlayerDataManager.Inst.AddPlayerData(player);
        }

        protected override void OnPlayerFirstJoinGame(int ownerID, bool isObserver, ref object[] data)
        {
            // The wait timer starts before the owner check, so it runs for any ownerID as long as
            // the wait time is positive.
            if (PhotonTool.round.waitTime > 0)
            {
                WaitTimerStart(PhotonTool.round.waitTime * 1000);
            }

            // Only the local owner adopts the shared round state and triggers the join broadcast.
            if (ownerID != this.ownerID)
                return;

            _curState = PhotonTool.roundState;

            EventNotify.Broadcastmsg(53);
        }

        /// <summary>
        /// Counts deaths and kill bonuses. Kills between two players on the same team are ignored
        /// unless the victim is on TeamA.
        /// </summary>
        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
            if (hurter.team != FightTeam.TeamA)
            {
                if (hurter.team == killer.team)
                {
                    return;
                }
            }
            FightPlayerData player = Fighting.FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
            if (player != null)
            {
                player.deaths++;
            }
            player = Fighting.FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);
            if (player != null)
            {
                player.keepKillNum += 1;
                // A headshot kill by a player whose killNum is 2 earns 25 + 15 = 40; killNum is
                // not raised here.
                if (hurter.ishead)
                {
                    player.score += 25;
                }
                if (player.killNum >= 1)
                {
                    player.score += 15;
                }                
            }

            // The rank broadcast goes out before the shared round data is updated.
            EventNotify.Broadcastmsg(71, GetPlayerACERank());
            CalculateAthRoundData(hurter, killer);
        }
    }
}
