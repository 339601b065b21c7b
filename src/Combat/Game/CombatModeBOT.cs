/*
 * Adds bots to the single-mission mode. After base player setup it instantiates the BOTManager
 * prefab and gives it the scene's PartolPoints object, and each round start tells BOTManager to
 * start unless the match has ended. On a reborn with no main role set, it attaches a disabled
 * BOTBase to the local player and binds it to that player's fight data. It also forwards the
 * player's damage events as ModeDamageCallBack and registers the player with the HP manager.
 * CurMap must be set before InitFirstPlayerData runs.
 */
using System;
using Combat.Data;
using Combat.Other;
using UnityEngine;
using Combat.Controller;

namespace Combat.Game
{
    public class CombatModeBOT : CombatModeSingleMission
    {
        private BOTBase _bot;

        /// <summary>
        /// Static, so it is shared by every mode instance and keeps the last map assigned.
        /// </summary>
        public static Aimap CurMap = null;

        public override void InitFirstPlayerData()
        {
            base.InitFirstPlayerData();

            //加载汤姆组件
            UnityEngine.Object res = Resources.Load("Prefabs/BOT/BOTManager");
            GameObject go = UnityEngine.Object.Instantiate(res) as GameObject;
            BOTManager bot = go.GetComponent<BOTManager>();
            bot.PartolPoints = GameObject.Find("PartolPoints");

            // Map 10101 also gets an arrow effect at a fixed world position.
            if (CurMap.id == 10101)
            {
                GameObject arrow = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/effect/singlemission_jiantou")) as GameObject);
                arrow.transform.position = new Vector3(-13.64f,-0.48f,17.15f);
            }
        }

        protected override void RoundStart(object[] data)
        {
            base.RoundStart(data);

            if (PhotonTool.roundState != RoundState.TotalEnded)
            {
                BOTManager.Instance.StartGame();
            }
        }

        protected override void RoundTimerFinish()
        {
            base.RoundTimerFinish();
        }

        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect);

            // MainRoleData acts as a once-only guard, so this setup runs on the first reborn and
            // is skipped while it stays non-null.
            if (BOTManager.Instance.MainRoleData == null)
            {
                var ctl = ctrl;
                _bot = CombatTool.first.gameObject.AddComponent<BOTBase>();
                _bot.enabled = false;
                _bot.IsInvincible = false;
                BOTManager.Instance.MainRoleData = Fighting.FightPlayerDataManager.Inst.GetPlayer(ctl.ID);

                _bot.FightData = BOTManager.Instance.MainRoleData;
                _bot.FightData.team = FightTeam.TeamA;
                _bot.gameObject.layer = 17;
                _bot.FightData.icon = BOTManager.Instance.MainRoleData.icon;
                _bot.FightData.wponID = CombatTool.firstCache.curWeaponItem.baseID;
                _bot.FightData.icon = GameProData.Inst().player.me.icon;
                EventNotify.Broadcastmsg((ushort)GameCombatEventDefine.HUD_PLAYER_ENTER_COMPLETE);

                // Damage the player deals is forwarded to the bots as ModeDamageCallBack.
                CombatTool.first.notify.add<RaycastHit, Combat.Data.CombatForm.CombatFormUnit>((ushort)CbtEvent.ON_DAMAGE,DoDamageByPlayer);

                CombatManager.Inst.other.hpMgr.Add(ctl);
            }

            // _bot is assigned only inside the guarded block above, so this line relies on that
            // block having run on this call or an earlier one.
            if (ownerID == this.ownerID)
            {
                this._bot.ShowSpawnedLocking(true);
            }
        }

        void DoDamageByPlayer(RaycastHit hit, Combat.Data.CombatForm.CombatFormUnit unit)
        {
            ModeNotify.Broadcastmsg(ModeEvent.ModeDamageCallBack, hit, unit);
        }

        public override void Init()
        {
            base.Init();
            PhotonTool.lastRoomData.ModeType = FightModeType.Ath;
        }
    }
}
