/*
 * Runs gun-king offline against bots. InitFirstPlayerData spawns the GunKingManager prefab and
 * hands it the PartolPoints object, RoundStart starts the bots unless the game has ended, and each
 * rebirth rearms the local player through OnUpDownGun. On the first rebirth, with no main role
 * registered yet, the local controller gets a disabled BOTBase_GunKing. Its FightData puts the
 * player on TeamA at level 0 with a random starting weapon, and the player's raycast hits are
 * forwarded to the bots. _bot and _curWponId carry this state between rebirths.
 */
using Combat.Controller;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Fighting;
using UnityEngine;

/// <summary>
/// 枪王模式（单机BOT模式）
/// </summary>
namespace Combat.Game
{
    public class CombatModeGunKing_S : CombatModeSingleMission
    {
        private BOTBase_GunKing _bot;
        private int _curWponId;
        public static Aimap CurMap = null;

        /// <summary>
        /// 上下位移
        /// </summary>
        /// <param name="data"></param>
        public void OnUpDownGun(object[] data)
        {
            if (CombatTool.first == null)
                return;

            PlayerWponCache lCache = CombatTool.firstCache;

            // The layout is byte up/down flag, owner id, weapon id, level. Slot 0 must be a boxed
            // byte, or the unboxing cast fails.
            int lUpOrDown = (byte)data[0];
            int lOwnerId = (int)data[1];
            int lWponId = (int)data[2];
            int lLevel = (int)data[3];

            _curWponId = lWponId;
            int reWeaponId = lWponId;

            EventNotify.Broadcastmsg<int>((ushort)NotifyEvent.CUSTORM_SET_GLOBALLEVEL, lLevel);

            //1.清除玩家当前武器;
            lCache.RemoveWponAtHand(lCache.GetWponByWponSoft(Combat.Enum.WponSoft.Main));

            //2.播放相应特效  以及投出武器;
            var wponRunData = new FightRunData(lWponId);
            lCache.AddWeaponAtHandAndThrow(wponRunData);

            // Only flag 1 changes the atmosphere level; the global level is broadcast either way.
            if (lUpOrDown == 1)
            {
                EventNotify.Broadcastmsg<int>((ushort)NotifyEvent.ChangeAtmosphereLevel, lLevel);
            }
        }

        public override void InitFirstPlayerData()
        {
            base.InitFirstPlayerData();

            //单机用管理BOT的脚本
            var managerObject = Resources.Load("Prefabs/BOT/GunKingManager");
            var managerScript = (GameObject.Instantiate(managerObject) as GameObject).GetComponent<GunKingManager>();
            managerScript.PartolPoints = GameObject.Find("PartolPoints");
        }

        protected override void RoundStart(object[] data)
        {
            base.RoundStart(data);

            if (PhotonTool.roundState != RoundState.TotalEnded)
            {
                BOTManager.Instance.StartGame();
            }
        }

        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect);

            if (ownerID == this.ownerID)
            {
                // Relies on _bot having been created in OnPlayerRebornOtherOption before this is
                // reached for the local player.
                _bot.ShowSpawnedLocking(true);
            }
        }

        protected override void OnPlayerRebornOtherOption(int ownerID, FightTeam team)
        {
            base.OnPlayerRebornOtherOption(ownerID, team);

            object[] obj = new object[4];

            // One-time setup. MainRoleData stays set afterwards, so later rebirths skip straight
            // to rearming with the stored weapon and level.
            if (BOTManager.Instance.MainRoleData == null)
            {
                var ctrl = this.ctrl;
                _bot = CombatTool.first.gameObject.AddComponent<BOTBase_GunKing>();
                _bot.enabled = false;
                _bot.IsInvincible = false;
                BOTManager.Instance.MainRoleData = FightPlayerDataManager.Inst.GetPlayer(ctrl.ID);
                _bot.FightData = BOTManager.Instance.MainRoleData;
                _bot.FightData.team = FightTeam.TeamA;
                _bot.gameObject.layer = 17;
                _bot.FightData.wponID = CombatTool.firstCache.curWeaponItem.baseID;
                _bot.FightData.icon = GameProData.Inst().player.me.icon;
                _bot.Level = 0;
                CombatManager.Inst.other.hpMgr.Add(ctrl);
                //拥有射击计算逻辑
                CombatTool.first.notify.add<RaycastHit, Combat.Data.CombatForm.CombatFormUnit>(
                    key: (ushort)NotifyEvent.RaycastShootDamageEnemy,
                    callback: this.DoDamageByPlayer);
                var lIndexArray = XmlsManager.Inst.weaponup.getDataById(_bot.Level).randomweapon;
                // Random.Range with int bounds excludes the upper bound, so an array of 3 ids
                // gives an index from 0 to 2.
                int lIndex = Random.Range(0, lIndexArray.Length);
                int lWeaponId = lIndexArray[lIndex];
                _curWponId = lWeaponId;
            }

            // Flag 1 makes every rebirth also broadcast the atmosphere level; the owner is passed
            // as -1.
            obj[0] = (byte)1;
            obj[1] = -1;
            obj[2] = _curWponId;
            obj[3] = _bot.Level;
            this.OnUpDownGun(obj);
        }

        private void DoDamageByPlayer(RaycastHit hit, Combat.Data.CombatForm.CombatFormUnit unit)
        {
            // Re-broadcasts each hit the local player lands as a SendBulletToBot mode event.
            ModeNotify.Broadcastmsg<RaycastHit, Combat.Data.CombatForm.CombatFormUnit>(ModeEvent.SendBulletToBot, hit, unit);
        }

        public override void Init()
        {
            base.Init();
            PhotonTool.lastRoomData.ModeType = FightModeType.Gun;
        }
    }
}
