/*
 * Mission-based PvE mode on CombatModeAth_S. InitFirstPlayerData spawns the MissionManager prefab,
 * preloads audio, and sets up skills, the AI manager and the current mission before the base
 * setup. Each respawn places the player at the mission's spawn pose through a helper object. It
 * also resets the mission to MSBegin, the local additions and buffs, and the death flag. The first
 * respawn also wraps the player in a PveAIBase registered on team A. Incoming game state is forced
 * to Playing, and a win at game over sends the completion message.
 */
using System.Collections.Generic;
using Combat.Controller;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using Fighting;
using Photon;
using UI;
using UIFight.Part;
using UnityEngine;



namespace Combat.Game
{
    public class CombatModePve : CombatModeAth_S
    {
        bool isReStart;
        PveAIBase _aiBase;
        Transform _bornTrans;


        public override void InitFirstPlayerData()
        {
            GameObject missionManagerGo = Object.Instantiate(Resources.Load("Prefabs/MissionManager")) as GameObject;

            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_dog");        //提前加载僵尸叫声
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_man01");
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_woman");
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_fat");
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "man");

            ProxySkill.Instance.Init();
            PveMissionManager _pveMissionManager = missionManagerGo.GetComponent<PveMissionManager>();
            PveAIManager.Instance.Init();
            // The mission is set up from the static CurMissionId after the skill and AI managers
            // are initialised.
            _pveMissionManager.Init(PveMissionManager.CurMissionId);

            base.InitFirstPlayerData();
        }

        protected override void RoundStart(object[] data)
        {
            base.RoundStart(data);
        }


        protected override void RoundTimerFinish()
        {
            base.RoundTimerFinish();
        }

        protected override void GameOver(object[] data)
        {
            // Marks the match ended, zeroes the round time and removes both timers before the
            // result is shown.
            curState = RoundState.TotalEnded;
            PhotonTool.round.roundTime = 0;
            TimerSystem.Inst.Remove(this._waitTimer);
            TimerSystem.Inst.Remove(this._roundTimer);

            if (GameRunningData.Instance != null)
                GameRunningData.Instance.fightState = FightState.Finish;
            EventNotify.Broadcastmsg(EventIDOption.UI_CLEAN_FIGHT_UI);
            UIFightBattleResult.showWinLost = true;

            // A win means the winning team equals selfTeam; only a win sends NetSendPveComplete
            // with the current mode id.
            GameStaticData.PVPIsWin = PhotonTool.round.winTeam == PhotonTool.round.selfTeam;
            if (GameStaticData.PVPIsWin)//是否胜利
            {
                new NetSendPveComplete(PveMissionManager.CurModeId);
            }
            EventNotify.Broadcastmsg<System.Object[], bool>(ModeEventDefine.GameOverShowWinorLost, data, GameStaticData.PVPIsWin);
        }

        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            // Edits the incoming array in place before the base reads it: slot 2 becomes Playing
            // and slot 6 becomes 0. The caller's array changes too.
            data[2] = RoundState.Playing;
            data[6] = 0;
            base.OnGameStateAndGameProgerss(data);
        }

        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            //由于地图的坐标无法改变，所以这里再创建一个游戏物体为出生点
            //若出生点已被设置则无需再创建出生点物体
            if (_bornTrans == null || _bornTrans.position == Vector3.zero)
            {
                // A holder object is created when none exists or it sits at the origin, so a spawn
                // position of exactly Vector3.zero is recreated on every respawn.
                GameObject obj = new GameObject("PlayerBorn");
                obj.transform.position = PveMissionManager.Instance.PlayerBornPos;
                // The rotation is rebuilt from the stored Euler angles, in x, y, z order.
                obj.transform.rotation = Quaternion.Euler(PveMissionManager.Instance.PlayerBornRot.x, PveMissionManager.Instance.PlayerBornRot.y, PveMissionManager.Instance.PlayerBornRot.z);
                _bornTrans = obj.transform;
            }

            Other.PlayerPoint.Point pPoint = new Other.PlayerPoint.Point(_bornTrans.transform);

            //(1)默认初始化
            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect, pPoint, true);

            //（2）重新复活需要把相关的状态改变，启动驱动器相关更新
            zr = (PhotonTool.roundState == RoundState.Playing);
            EventNotify.Broadcastmsg(ModeEventDefine.RefreshBottomStatePanel);

            if (PveAIManager.Instance.MainRole == null)
            {
                // Runs once, while no main role is set. The local player gets a disabled
                // PveAIBase, listed under team A and All, with 1000 max and current HP, layer 17,
                // a buff manager, the current weapon and the icon.
                var controller = ctrl;
                PveAIBase aiBase = CombatTool.first.gameObject.AddComponent<PveAIBase>();
                PveAIManager.Instance.TeamDic[TeamName.A].Add(aiBase);
                PveAIManager.Instance.TeamDic[TeamName.All].Add(aiBase);

                aiBase.FightData = FightPlayerDataManager.Inst.GetPlayer(controller.ID);
                aiBase.FightData.team = FightTeam.TeamA;
                aiBase.FightData.maxHp = 1000;

                aiBase.FightData.curHp = 1000;
                aiBase.gameObject.layer = 17;
                PveAIManager.Instance.SetMainRole(aiBase);
                aiBase.enabled = false;
                aiBase.AddBuffManager();

                aiBase.FightData.wponID = CombatTool.firstCache.curWeaponItem.baseID;
                aiBase.FightData.icon = GameProData.Inst().player.me.icon;

                CombatTool.first.notify.add<RaycastHit, CombatFormUnit>((ushort)EventID.PLAYER_DOCOMBAT, DoDamageByPlayer);

                EventNotify.Broadcastmsg(ModeEventDefine.PLAYER_SKIN);
            }

            // Every respawn sets the mission back to MSBegin, clears the local additions, applies
            // buff 101001 and clears RoleDie.
            PveMissionManager.Instance.State = MissionState.MSBegin;

            CombatTool.firstAddition.Clear();
            BuffFactory.CreateBuff(101001, -1, 0);
            PveAIManager.Instance.RoleDie = false;
        }

        void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
        {
            ModeNotify.Broadcastmsg(ModeEvent.PVE_DOCOMBAT, hit, unit);
        }

        public override void Init()
        {
            base.Init();
            // Set after base.Init, so PVE is the final ModeType.
            PhotonTool.lastRoomData.ModeType = FightModeType.PVE;
        }
    }
}
