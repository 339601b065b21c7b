/*
 * Single-player person-kill mode on CombatModeSingleMission, with bot opponents.
 * InitFirstPlayerData spawns the PersonKillManager prefab, gives it the PartolPoints object and
 * collects the BioRevivePoint spots. Each respawn draws a random spot and removes it, refilling
 * the list once it is empty. On the first respawn, the local player's fight data becomes
 * BOTManager's MainRoleData, and its hits are forwarded as PVE_DOCOMBAT mode events.
 */
using Combat.Controller;
using static Combat.Data.CombatForm;
using Combat.Enum;
using Fighting;
using UIFight.Part;
using UnityEngine;

namespace Combat.Game
{
    public class CombatModePersonKill_S : CombatModeSingleMission
    {
        /// <summary>
        /// Component added to the local player object on the first respawn.
        /// </summary>
        BOTBase_PersonKill _bot;
        Combat.Other.PlayerPoint bioRevivePoint;

        public override void InitFirstPlayerData()
        {
            base.InitFirstPlayerData();
           
            Object obj = Resources.Load("Prefabs/BOT/PersonKillManager");
            PersonKillManager _personKillManager = (Object.Instantiate(obj) as GameObject).GetComponent<PersonKillManager>();
            // Gets the scene object named PartolPoints, or null if the scene has none.
            _personKillManager.PartolPoints = GameObject.Find("PartolPoints");

            RebuildBorn();
        }

        public void RebuildBorn()
        {
            // Replaces the list with a fresh one holding every tagged spot, so spots already used
            // become available again.
            bioRevivePoint = new Other.PlayerPoint();
            GameObject[] spObjects = GameObject.FindGameObjectsWithTag("BioRevivePoint");
            if (spObjects != null)
            {
                for (int i = 0; i < spObjects.Length; i++)
                {
                    bioRevivePoint.teamb.Add(new Other.PlayerPoint.Point(spObjects[i].transform));
                }
            }
        }

        protected override void RoundStart(object[] data)
        {
            base.RoundStart(data);
            // Bots start at each round start unless the whole match has ended.
            if (PhotonTool.roundState != RoundState.TotalEnded)
            {
                BOTManager.Instance.StartGame();
            }
        }

        public override void Init()
        {
            base.Init();
            PhotonTool.lastRoomData.ModeType = FightModeType.Prs;
        }

        public Other.PlayerPoint.Point RandomBornPos()
        {
            int nIndex = Random.Range(0, bioRevivePoint.teamb.Count - 1);
            Other.PlayerPoint.Point pPoint = bioRevivePoint.teamb[nIndex];

            // The drawn spot is removed so the next respawn gets another one; when the list runs
            // out, it is rebuilt through the current mode instance.
            bioRevivePoint.teamb.Remove(pPoint);
            if (bioRevivePoint.teamb.Count <= 0)
            {
                ((CombatModePersonKill_S)CombatManager.Inst.mode).RebuildBorn();
            }

            return pPoint;
        }

        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            //重新复活需要把相关的状态改变
            if (ownerID == this.ownerID && ctrl != null)
            {
                ctrl.notify.broadcast((ushort)EventID.INPUT_ENABLED, true, true);
                ctrl.recoil.Clear();
                ctrl.skinMgr.lastSkin.Clear();  //上一次的不可移动的位置清空
                ctrl.ctrlMode = CtrlMode.First;
                ctrl.motor.inputMoveDirection = Vector3.zero;
            }

            // Drawn after the controller reset and before the base spawn.
            Other.PlayerPoint.Point pPoint = RandomBornPos();

            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect, pPoint, true);

            //重新复活需要把相关的状态改变
            zr = PhotonTool.roundState == RoundState.Playing;
            // Unlike the person mode, these steps run for any ownerID, not only the local one.
            EventNotify.Broadcastmsg(ModeEventDefine.RefreshBottomStatePanel);

            if (ctrl != null)
            {
                ctrl.recoil.Clear();
                ctrl.moveMgr.pause = curState != RoundState.Playing;
                ctrl.logicMgr.pause = curState != RoundState.Playing;
            }

            EventNotify.Broadcastmsg(ModeEventDefine.SwithCamera, Enum.ViewerType.None, -1, -1f);


            OnPlayerRebornOtherOption(ownerID, team);
        }

        protected override void OnPlayerRebornOtherOption(int ownerID, FightTeam team)
        {
            base.OnPlayerRebornOtherOption(ownerID, team);

            //the BOT
            if (BOTManager.Instance.MainRoleData == null)
            {
                // Runs once, while MainRoleData is still null. The local fight data gets team
                // None, layer 10, the current weapon and the profile icon, and joins the HP
                // manager. PLAYER_DOCOMBAT from the local player is then forwarded. The bot
                // component is added disabled.
                var controller = ctrl;
                _bot = CombatTool.first.gameObject.AddComponent<BOTBase_PersonKill>();
                _bot.enabled = false;
                _bot.IsInvincible = false;
                BOTManager.Instance.MainRoleData = FightPlayerDataManager.Inst.GetPlayer(controller.ID);
                _bot.FightData = BOTManager.Instance.MainRoleData;
                _bot.FightData.team = FightTeam.None;
                _bot.gameObject.layer = 10;
                _bot.FightData.wponID = CombatTool.firstCache.curWeaponItem.baseID;
                _bot.FightData.icon = GameProData.Inst().player.me.icon;
                CombatManager.Inst.other.hpMgr.Add(controller);
                CombatTool.first.notify.add<RaycastHit, CombatFormUnit>((ushort)EventID.PLAYER_DOCOMBAT, DoDamageByPlayer);
            }
        }

        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
            //队友攻击
            if (hurter.team != FightTeam.None && hurter.team == killer.team)
                return;

            //受击玩家死亡数加一
            var player = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
            if (player != null)
            {
                player.deaths++;
            }
            //攻击玩家连杀数加一
            player = FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);
            if (player != null)
            {
                // Only the streak rises for the killer; killNum is not incremented in this mode.
                player.keepKillNum++;
            }

            EventNotify.Broadcastmsg(EventIDOption.UI_COM, GetPlayerACERank());

            CalculateAthRoundData(hurter, killer);
        }

        void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
        {
            ModeNotify.Broadcastmsg(ModeEvent.PVE_DOCOMBAT, hit, unit);
        }
    }

}
